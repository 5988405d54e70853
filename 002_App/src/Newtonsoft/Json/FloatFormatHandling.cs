namespace Newtonsoft.Json
{
  public enum FloatFormatHandling
  {
    String,
    Symbol,
    DefaultValue
  }
}
