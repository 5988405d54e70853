using System.Runtime.Serialization;

#pragma warning disable 1591

namespace Newtonsoft.Json.Serialization
{
  public delegate void SerializationCallback(object o, StreamingContext context);
}
