/*
 * Holds the manifest file's base name and extension as string constants.
 */
using Newtonsoft.Json;

namespace App
{
    public class FileHashManifest
    {
        public const string FileName = "manifest";
        public const string ExtName = "json";
    }
}
