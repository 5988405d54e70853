namespace Newtonsoft.Json.Linq
{
  public enum CommentHandling
  {
    Ignore,
    Load
  }
}
