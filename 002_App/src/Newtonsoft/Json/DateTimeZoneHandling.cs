namespace Newtonsoft.Json
{
  public enum DateTimeZoneHandling
  {
    Local,
    Utc,
    Unspecified,
    RoundtripKind
  }
}
