/*
 * Holds the name and extension constants for a manifest and a key-hash entry that Json.NET writes
 * as k and h.
 */
using Newtonsoft.Json;

namespace App
{
	public class FileHashManifest
	{
		public const string FileName = "manifest";
		public const string ExtName = "json";
	}

	public class FileHash
	{
		[JsonProperty(PropertyName = "k")]
		public string key { get; set; }
		[JsonProperty(PropertyName = "h")]
		public string hash { get; set; }
	}
}
