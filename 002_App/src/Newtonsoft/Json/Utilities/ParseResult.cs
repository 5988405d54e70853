#pragma warning disable 1591

namespace Newtonsoft.Json.Utilities
{
  internal enum ParseResult
  {
    None,
    Success,
    Overflow,
    Invalid
  }
}
