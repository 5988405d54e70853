/*
 * Reads and writes files as text, JSON, raw bytes and Zip-packed bytes. The writers share one
 * pattern: skip null contents or an empty path, create the parent folder found by
 * GetDirectoryName, then write as UTF-8 (with a byte order mark unless widthoutBom is set) or with
 * Encoding.Default. ReadBytes and ReadText return null for a missing file, and ReadObject returns
 * default(T) for blank text, while the ReadZip members read the file directly. The Zip and JSON
 * forms pass through Zip.Compress, Zip.Decompress, serializeJson and deserializeJson.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;

namespace App
{
    public static class FileEx
    {
        /// <summary>
        /// Opens the file read-write with no sharing and closes it at once. An IOException whose
        /// HRESULT has 32 or 33 in its low 16 bits counts as locked; any other IOException, such as
        /// a missing file, counts as not locked.
        /// </summary>
        public static bool IsLocked(string path)
        {
            try
            {
                using (File.Open(path, FileMode.Open)) { }
            }
            catch (IOException e)
            {
                var errorCode = Marshal.GetHRForException(e) & ((1 << 16) - 1);
                return errorCode == 32 || errorCode == 33;
            }

            return false;
        }
        /// <summary>
        /// Writes contents.ToString() and replaces any existing file.
        /// </summary>
        public static void WriteText(string path, object contents, bool useUTF8 = true, bool widthoutBom = false)
        {
            if (contents == null || string.IsNullOrEmpty(path)) { return; }

            string dirName = GetDirectoryName(path);
            if (!Directory.Exists(dirName)) { Directory.CreateDirectory(dirName); }

            var encode = useUTF8 ? new UTF8Encoding(!widthoutBom) : Encoding.Default;
            File.WriteAllText(path, contents.ToString(), encode);
        }
        /// <summary>
        /// Passes pretty on to serializeJson, and the output replaces any existing file.
        /// </summary>
        public static void WriteObject(string path, object contents, bool useUTF8 = true, bool widthoutBom = false, bool pretty = true)
        {
            if (contents == null || string.IsNullOrEmpty(path)) { return; }

            string dirName = GetDirectoryName(path);
            if (!Directory.Exists(dirName)) { Directory.CreateDirectory(dirName); }

            var encode = useUTF8 ? new UTF8Encoding(!widthoutBom) : Encoding.Default;
            File.WriteAllText(path, contents.serializeJson(pretty), encode);
        }

        public static byte[] ReadBytes(string path)
        {
            if (string.IsNullOrEmpty(path) || File.Exists(path) == false) { return null; }

            return File.ReadAllBytes(path);
        }
        public static string ReadText(string path, bool useUTF8 = true, bool widthoutBom = false)
        {
            if (string.IsNullOrEmpty(path) || File.Exists(path) == false) { return null; }

            var encode = useUTF8 ? new UTF8Encoding(!widthoutBom) : Encoding.Default;
            return File.ReadAllText(path, encode);
        }
        /// <summary>
        /// A missing file, empty text or whitespace-only text all give default(T) without parsing.
        /// </summary>
        public static T ReadObject<T>(string path, bool useUTF8 = true, bool widthoutBom = false)
        {
            var text = ReadText(path, useUTF8, widthoutBom);
            return text.isNullOrWhiteSpace() ? default(T) : text.deserializeJson<T>();
        }

        /// <summary>
        /// Deletes any existing file before writing, and returns false only for null bytes or an
        /// empty path.
        /// </summary>
        public static bool WriteBytes(string path, byte[] bytes)
        {
            if (bytes == null || string.IsNullOrEmpty(path)) { return false; }

            string dirName = GetDirectoryName(path);
            if (!Directory.Exists(dirName)) { Directory.CreateDirectory(dirName); }

            if (File.Exists(path)) { File.Delete(path); }

            File.WriteAllBytes(path, bytes);
            return true;
        }

        /// <summary>
        /// Packs the unindented JSON of contents through Zip.Compress and stores the result with
        /// WriteBytes.
        /// </summary>
        public static void WriteZip(string zipPath, object contents)
        {
            if (contents == null || zipPath.isNullOrWhiteSpace()) { return; }

            var bytes = Zip.Compress(contents.serializeJson(false));
            WriteBytes(zipPath, bytes);
        }
        public static void WriteZip(string zipPath, byte[] bytes)
        {
            if (bytes == null || String.IsNullOrEmpty(zipPath)) { return; }

            var compressBytes = Zip.Compress(bytes);
            WriteBytes(zipPath, compressBytes);
        }

        /// <summary>
        /// Unpacks zipPath into filePath. Returns false when either path is empty or the archive is
        /// missing; otherwise it returns WriteBytes' result.
        /// </summary>
        public static bool WriteUnzip(string zipPath, string filePath)
        {
            if (String.IsNullOrEmpty(zipPath) || string.IsNullOrEmpty(filePath) || File.Exists(zipPath) == false) { return false; }
            return WriteBytes(filePath, Zip.Decompress(ReadBytes(zipPath)));
        }
        /// <summary>
        /// This overload takes a source file path and writes nothing when that source is missing.
        /// </summary>
        public static void WriteZip(string zipPath, string filePath)
        {
            if (String.IsNullOrEmpty(zipPath) || string.IsNullOrEmpty(filePath) || File.Exists(filePath) == false) { return; }
            WriteBytes(zipPath, Zip.Compress(ReadBytes(filePath)));
        }
        /// <summary>
        /// Has no existence check, so File.ReadAllBytes throws for a missing file.
        /// </summary>
        public static T ReadZip<T>(string path)
        {
            return Zip.DecompressToString(File.ReadAllBytes(path)).deserializeJson<T>();
        }
        public static string ReadZipString(string path)
        {
            return Zip.DecompressToString(File.ReadAllBytes(path));
        }
        public static byte[] ReadZip(string path)
        {
            return Zip.Decompress(File.ReadAllBytes(path));
        }

        public static void AppendText(string path, object contents, bool useUTF8 = true, bool widthoutBom = false)
        {
            if (contents == null || string.IsNullOrEmpty(path)) { return; }

            string dirName = GetDirectoryName(path);
            if (!Directory.Exists(dirName)) { Directory.CreateDirectory(dirName); }

            var encode = useUTF8 ? new UTF8Encoding(!widthoutBom) : Encoding.Default;
            File.AppendAllText(path, contents.ToString(), encode);
        }

        /// <summary>
        /// Places contents before the file's existing text by reading the whole file and rewriting
        /// it, so the cost grows with the file size.
        /// </summary>
        public static void InsertText(string path, object contents, bool useUTF8 = true, bool widthoutBom = false)
        {
            if (contents == null || string.IsNullOrEmpty(path)) { return; }

            string dirName = GetDirectoryName(path);
            if (!Directory.Exists(dirName)) { Directory.CreateDirectory(dirName); }

            string writeText = contents.ToString();
            var encode = useUTF8 ? new UTF8Encoding(!widthoutBom) : Encoding.Default;

            if (File.Exists(path))
            {
                writeText += File.ReadAllText(path, encode);
            }

            File.WriteAllText(path, writeText, encode);
        }

        /// <summary>
        /// Tests only files directly inside dirName, with a plain suffix match on the name.
        /// Afterwards, empty subfolders anywhere below are pruned.
        /// </summary>
        public static void DeleteFiles(string dirName, string extension)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(dirName);
            foreach (FileInfo fileInfo in directoryInfo.EnumerateFiles())
            {
                if (fileInfo.Name.EndsWith(extension)) { fileInfo.Delete(); }
            }
            DirectoryEx.RemoveEmptyDirectories(dirName);
        }

        public static string GetDirectoryName(string path)
        {
            // Cuts off the file name and one separator; a bare file name lies in the current folder.
            string name = Path.GetFileName(path);
            // For 'logs/a.txt', the name 'a.txt' has 5 characters, so Substring(0, 10 - 5 - 1)
            // gives 'logs'. A bare 'a.txt' gives '.'.
            return name.Length == path.Length ? "." : path.Substring(0, path.Length - name.Length - 1);
        }
    }
}
