/*
 * Static folder helpers over System.IO: folders are created only when absent, emptied or removed,
 * pruned of empty subfolders from the deepest level up, searched for a file, and copied with
 * optional recursion; they share no state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace App {
	
	public static class DirectoryEx {
		/// <summary>
		/// Creates the folder part of a file path, so "out\log\a.txt" ensures "out\log" exists.
		/// </summary>
		public static void CreateDirectoryByFilePath(String filePathName) {
			String dirName = Path.GetDirectoryName(filePathName);
			if(!Directory.Exists(dirName))
				Directory.CreateDirectory(dirName);

		}
		public static void CreateDirectory(String dirName) {
			if(!Directory.Exists(dirName))
				Directory.CreateDirectory(dirName);
		}
		/// <summary>
		/// Files go first, then each subfolder with its contents; the root is deleted
		/// non-recursively, and only when withRoot is set, after it has been emptied.
		/// </summary>
		public static void DeleteDirectory(String dirName, Boolean withRoot = false) {
			var dir = new DirectoryInfo(dirName);
			foreach(var file in dir.EnumerateFiles()) file.Delete();
			foreach(var file in dir.EnumerateDirectories()) file.Delete(true);
			if(withRoot) Directory.Delete(dirName);
		}
		public static void RemoveEmptyDirectories(String dirName) {
			// Recursing before the check lets a folder that held only empty subfolders become
			// empty and be removed too; dirName itself is never deleted.
			foreach(var dir in Directory.GetDirectories(dirName)) {
				RemoveEmptyDirectories(dir);
				if(Directory.GetFiles(dir).Length == 0 &&
					Directory.GetDirectories(dir).Length == 0)
					Directory.Delete(dir, false);
			}
		}
		public static void SetCurrentDirectory(String subDir = "") {
			ProcessModule pm = Process.GetCurrentProcess().MainModule;
			String dir = Path.Combine(Path.GetDirectoryName(pm.FileName), subDir);
			Directory.SetCurrentDirectory(dir);
		}
		public static String FindFile(String rootDir, String fileName) {
			// Any folder part in fileName is dropped; the first match below rootDir is returned,
			// or null when there is none.
			fileName = Path.GetFileName(fileName);
			return Directory.EnumerateFiles(rootDir, fileName, SearchOption.AllDirectories).FirstOrDefault();
		}

		public static void Copy(String sourceDirName, String destDirName, Boolean copySubDirs) {
			DirectoryInfo dir = new DirectoryInfo(sourceDirName);
			if(!dir.Exists)
				throw new DirectoryNotFoundException("소스 디렉토리가 없음 : " + sourceDirName);

			var dirs = dir.GetDirectories();
			if(!Directory.Exists(destDirName))
				Directory.CreateDirectory(destDirName);


			var files = dir.GetFiles();
			foreach(var file in files) {
				var temppath = Path.Combine(destDirName, file.Name);
				// Overwrite is off, so a file already present in the destination throws.
				file.CopyTo(temppath, false);
			}

			if(copySubDirs) {
				foreach(var subdir in dirs) {
					var temppath = Path.Combine(destDirName, subdir.Name);
					Copy(subdir.FullName, temppath, copySubDirs);
				}
			}
		}
	}
}
