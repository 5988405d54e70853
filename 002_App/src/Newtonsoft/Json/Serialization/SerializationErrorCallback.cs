using System.Runtime.Serialization;

#pragma warning disable 1591

namespace Newtonsoft.Json.Serialization
{
  public delegate void SerializationErrorCallback(object o, StreamingContext context, ErrorContext errorContext);
}
