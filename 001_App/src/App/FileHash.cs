/*
 * A JSON record pairing a key with a hash string, serialized under the short property names 'k'
 * and 'h'.
 */
using Newtonsoft.Json;

namespace App
{
    public class FileHash
    {
        #region [public]

        #region 속성

        // 키
        [JsonProperty(PropertyName = "k")]
        public string key { get; set; }

        // 해시
        [JsonProperty(PropertyName = "h")]
        public string hash { get; set; }

        #endregion

        #endregion
    }
}
