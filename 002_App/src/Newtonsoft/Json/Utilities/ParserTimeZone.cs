#pragma warning disable 1591

namespace Newtonsoft.Json.Utilities
{
  internal enum ParserTimeZone
  {
    Unspecified,
    Utc,
    LocalWestOfUtc,
    LocalEastOfUtc
  }
}
