namespace Newtonsoft.Json.Linq
{
  public enum LineInfoHandling
  {
    Ignore,
    Load
  }
}
