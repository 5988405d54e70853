namespace Newtonsoft.Json
{
    [System.AttributeUsage(System.AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class JsonConstructorAttribute : System.Attribute
    {
        public JsonConstructorAttribute()
        {
        }
    }
}
