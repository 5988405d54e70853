namespace Newtonsoft.Json
{
  public enum DateFormatHandling
  {
    IsoDateFormat,
    MicrosoftDateFormat
  }
}
