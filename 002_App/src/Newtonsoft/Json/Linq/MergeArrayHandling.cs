namespace Newtonsoft.Json.Linq
{
  public enum MergeArrayHandling
  {
    Concat,
    Union,
    Replace,
    Merge
  }
}
