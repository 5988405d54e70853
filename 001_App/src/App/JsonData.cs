using Newtonsoft.Json;

namespace App
{
    /// <summary>
    /// JSON 값. 문자열에서 암시적으로 만들어진다.
    /// </summary>
    public class JsonData
    {
        private readonly string value;

        public JsonData(string value) { this.value = value; }

        public static implicit operator JsonData(string value) { return new JsonData(value); }

        /// <summary>
        /// JSON 내용으로 대상 객체를 채우고 대상 객체를 돌려준다.
        /// </summary>
        public object mapping(object target)
        {
            JsonConvert.PopulateObject(value, target, ObjectExtensions.defaultJsonSerializerSettings);
            return target;
        }

        public override string ToString() { return value; }
    }
}
