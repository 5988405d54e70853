namespace Newtonsoft.Json
{
  public enum MetadataPropertyHandling
  {
    Default,
    ReadAhead,
    Ignore
  }
}
