namespace Newtonsoft.Json
{
  public enum DateParseHandling
  {
    None,
    DateTime,
    DateTimeOffset
  }
}
