using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace App
{
    /// <summary>
    /// JSON 문자열 변환
    /// </summary>
    public static class Json
    {
        /// <summary>
        /// 공백 없는 JSON 문자열로 변환한다. 문자는 그대로 쓴다 (한글은 읽을 수 있게 남는다).
        /// </summary>
        public static string encode(Dictionary<string, JsonData> data)
        {
            return JsonConvert.SerializeObject(data.ToDictionary(p => p.Key, p => p.Value?.ToString()), Formatting.None);
        }
    }
}
