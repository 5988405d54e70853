#pragma warning disable 1591
namespace Newtonsoft.Json.Utilities
{
  internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);

  internal delegate T Creator<T>();
}
