/*
 * File read and write helpers that create the target folder first, return early on null or empty
 * input in most methods, and use either UTF-8 or the system default encoding. Objects pass through
 * the serializeJson and deserializeJson extensions, and the zip variants route bytes through Zip
 * before WriteBytes stores them. GetDirectoryName backs every folder check, so a bare file name
 * maps to the current folder.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace App {
	public static class FileEx {

		public static Boolean IsLocked(String path) {
			try {
				// Opening with FileMode.Open only probes access; the stream is closed at once, and
				// a missing file also raises an IOException.
				using(FileStream fs = File.Open(path, FileMode.Open)) { }
			} catch(IOException e) {
				// Masking with (1 << 16) - 1 = 0xFFFF keeps the low 16 bits of the HRESULT, the
				// Win32 error code; only 32 and 33 count as locked, and any other IOException
				// returns false.
				Int32 errorCode = Marshal.GetHRForException(e) & ((1 << 16) - 1);
				return errorCode == 32 || errorCode == 33;
			}
			return false;
		}
		public static void WriteText(String path, Object contents, Boolean useUTF8 = true, Boolean widthoutBom = false) {
			if(contents == null) return;
			if(String.IsNullOrEmpty(path)) return;

			String dirName = GetDirectoryName(path);
			if(!Directory.Exists(dirName))
				Directory.CreateDirectory(dirName);
			// UTF8Encoding(true) emits a byte order mark, so the BOM is written unless widthoutBom
			// is set; useUTF8 false uses Encoding.Default instead.
			Encoding encoding = useUTF8 ? new UTF8Encoding(!widthoutBom) : Encoding.Default;
			File.WriteAllText(path, contents.ToString(), encoding);
		}
		public static void WriteObject(String path, Object contents, Boolean useUTF8 = true, Boolean widthoutBom = false, Boolean pretty = true) {
			if(contents == null) return;
			if (System.String.IsNullOrEmpty(path)) return;

			String dirName = GetDirectoryName(path);
			if(!Directory.Exists(dirName))
				Directory.CreateDirectory(dirName);

			var encoding = useUTF8 ? new UTF8Encoding(!widthoutBom) : Encoding.Default;
			File.WriteAllText(path, contents.serializeJson(pretty), encoding);
		}
		public static Byte[] ReadBytes(String path) {
			// A null or empty path and a missing file both give null rather than an exception.
			if(String.IsNullOrEmpty(path)) return null;
			if(!File.Exists(path)) return null;
			return File.ReadAllBytes(path);
		}
		public static String ReadText(String path, Boolean useUTF8 = true, Boolean widthoutBom = false) {
			if(String.IsNullOrEmpty(path)) return null;
			if(!File.Exists(path)) return null;
			var encoding = useUTF8 ? new UTF8Encoding(!widthoutBom) : Encoding.Default;
			return File.ReadAllText(path, encoding);
		}
		public static T ReadObject<T>(String path, Boolean useUTF8 = true, Boolean widthoutBom = false) {
			String json = ReadText(path, useUTF8, widthoutBom);
			// Blank text gives default(T), e.g. null for classes or 0 for Int32, instead of being
			// parsed; ReadText returns null for a missing file.
			return json.isNullOrWhiteSpace() ? default(T) : json.deserializeJson<T>();
		}
		public static Boolean WriteBytes(String path, Byte[] bytes) {
			if(bytes == null) return false;
			if(String.IsNullOrEmpty(path)) return false;

			String dirName = GetDirectoryName(path);
			if(!Directory.Exists(dirName))
				Directory.CreateDirectory(dirName);
			// An existing file is deleted before writing; the result is false only for null bytes
			// or an empty path.
			if(File.Exists(path))
				File.Delete(path);

			File.WriteAllBytes(path, bytes);
			return true;
		}
		public static void WriteZip(String zipPath, Object contents) {
			if(contents == null) return;
			if(zipPath.isNullOrWhiteSpace()) return;

			WriteBytes(zipPath, Zip.Compress(contents.serializeJson(false)));
		}
		public static void WriteZip(String zipPath, Byte[] bytes) {
			if(bytes == null) return;
			if(String.IsNullOrEmpty(zipPath)) return;

			WriteBytes(zipPath, Zip.Compress(bytes));
		}
		public static Boolean WriteUnzip(String zipPath, String filePath) {
			if(String.IsNullOrEmpty(zipPath)) return false;
			if(String.IsNullOrEmpty(filePath)) return false;
			if(!File.Exists(zipPath)) return false;

			// Decompresses zipPath into filePath; returns false when either path is empty or the
			// archive is missing.
			return WriteBytes(filePath, Zip.Decompress(ReadBytes(zipPath)));
		}
		public static void WriteZip(String zipPath, String filePath) {
			if(String.IsNullOrEmpty(zipPath)) return;
			if(String.IsNullOrEmpty(filePath)) return;

			// A missing source file leaves zipPath untouched.
			if(File.Exists(filePath)) {
				WriteBytes(zipPath, Zip.Compress(ReadBytes(filePath)));
			}
		}
		public static T ReadZip<T>(String path) {
			// The ReadZip methods call File.ReadAllBytes directly, so unlike ReadBytes a missing
			// file throws.
			return ReadZipString(path).deserializeJson<T>();
		}
		public static String ReadZipString(String path) {
			return Zip.DecompressToString(File.ReadAllBytes(path));
		}
		public static Byte[] ReadZip(String path) {
			return Zip.Decompress(File.ReadAllBytes(path));
		}
		public static void AppendText(String path, Object contents, Boolean useUTF8 = true, Boolean widthoutBom = false) {
			if(contents == null) return;
			if(String.IsNullOrEmpty(path)) return;

			String dirName = GetDirectoryName(path);
			if(!Directory.Exists(dirName))
				Directory.CreateDirectory(dirName);
			var encoding = useUTF8 ? new UTF8Encoding(!widthoutBom) : Encoding.Default;
			File.AppendAllText(path, contents.ToString(), encoding);
		}
		public static void InsertText(String path, Object contents, Boolean useUTF8 = true, Boolean widthoutBom = false) {
			if(contents == null) return;
			if(String.IsNullOrEmpty(path)) return;

			String dirName = GetDirectoryName(path);
			if(!Directory.Exists(dirName))
				Directory.CreateDirectory(dirName);
			var encoding = useUTF8 ? new UTF8Encoding(!widthoutBom) : Encoding.Default;
			var text = contents.ToString();
			// The new text goes before the existing content, and the whole file is rewritten in
			// one call.
			if(File.Exists(path))
				text += File.ReadAllText(path, encoding);
			File.WriteAllText(path, text, encoding);
		}
		public static void DeleteFiles(String dirName, String extension) {
			var dir = new DirectoryInfo(dirName);
			// Only files directly in dirName are checked, by a suffix test on the name; afterwards
			// empty subfolders below dirName are pruned.
			foreach(var file in dir.EnumerateFiles()) {
				if(file.Name.EndsWith(extension))
					file.Delete();
			}
			DirectoryEx.RemoveEmptyDirectories(dirName);
		}

		/// <summary>
		/// Cuts the file name and one separator, so "C:\a\b.txt" gives "C:\a". A bare file name
		/// lies in the current folder, ".".
		/// </summary>
		public static String GetDirectoryName(String path) => Path.GetFileName(path).Length == path.Length ? "." : path.Substring(0, path.Length - Path.GetFileName(path).Length - 1);
	}
}
