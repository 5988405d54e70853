namespace Newtonsoft.Json
{
  public enum FloatParseHandling
  {
    Double,
    Decimal
  }
}
