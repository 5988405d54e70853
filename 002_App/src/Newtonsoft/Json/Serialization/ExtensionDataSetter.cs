namespace Newtonsoft.Json.Serialization
{
  public delegate void ExtensionDataSetter(object o, string key, object value);
}
