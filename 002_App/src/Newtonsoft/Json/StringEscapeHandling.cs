namespace Newtonsoft.Json
{
  public enum StringEscapeHandling
  {
    Default,
    EscapeNonAscii,
    EscapeHtml
  }
}
