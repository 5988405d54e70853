/*
 * Provides helpers over System.IO for creating, emptying, pruning, searching and copying folder
 * trees. Each call works directly on the file system and keeps no shared state. The recursive
 * members handle child folders before acting on the parent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace App
{
    public static class DirectoryEx
    {
        public static void CreateDirectoryByFilePath(string filePathName)
        {
            string directoryName = Path.GetDirectoryName(filePathName);
            if (!Directory.Exists(directoryName)) { Directory.CreateDirectory(directoryName); }
        }

        public static void CreateDirectory(string dirName)
        {
            if (!Directory.Exists(dirName)) { Directory.CreateDirectory(dirName); }
        }

        /// <summary>
        /// Deletes the folder's files and every subtree; the folder itself is removed only when
        /// withRoot is true. A missing folder throws from the enumeration.
        /// </summary>
        public static void DeleteDirectory(string dirName, bool withRoot = false)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(dirName);
            foreach (FileInfo fileInfo in directoryInfo.EnumerateFiles()) { fileInfo.Delete(); }
            foreach (DirectoryInfo subDirectoryInfo in directoryInfo.EnumerateDirectories()) { subDirectoryInfo.Delete(true); }
            if (withRoot == true) { Directory.Delete(dirName); }
        }

        /// <summary>
        /// Recurses first, so a chain of empty folders collapses from the bottom up. The folder
        /// passed in is never removed, only its descendants.
        /// </summary>
        public static void RemoveEmptyDirectories(string dirName)
        {
            foreach (string subDir in Directory.GetDirectories(dirName))
            {
                RemoveEmptyDirectories(subDir);
                if (Directory.GetFiles(subDir).Length == 0 && Directory.GetDirectories(subDir).Length == 0)
                {
                    Directory.Delete(subDir, false);
                }
            }
        }

        public static void SetCurrentDirectory(string subDir = "")
        {
            // subDir is taken from the exe's folder; the empty default gives the exe's folder itself.
            Directory.SetCurrentDirectory(Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), subDir));
        }

        /// <summary>
        /// Path.GetFileName drops any folder part, so only the name is used as the search pattern
        /// across all subfolders. Returns null when nothing matches.
        /// </summary>
        public static string FindFile(string rootDir, string fileName)
        {
            fileName = Path.GetFileName(fileName);
            return Directory.EnumerateFiles(rootDir, fileName, SearchOption.AllDirectories).FirstOrDefault();
        }

        /// <summary>
        /// Throws when the source is missing. CopyTo with overwrite set to false throws on a file
        /// that already exists in the target.
        /// </summary>
        public static void Copy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists) { throw new DirectoryNotFoundException("소스 디렉토리가 없음 : " + sourceDirName); }

            // Reads the subfolder list before the target is created, so a target placed inside the
            // source is not copied into itself.
            DirectoryInfo[] dirEntries = dir.GetDirectories();
            if (!Directory.Exists(destDirName)) { Directory.CreateDirectory(destDirName); }

            foreach (FileInfo file in dir.GetFiles())
            {
                string newPath = Path.Combine(destDirName, file.Name);
                file.CopyTo(newPath, false);
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subDir in dirEntries)
                {
                    string newPath = Path.Combine(destDirName, subDir.Name);
                    Copy(subDir.FullName, newPath, copySubDirs);
                }
            }
        }
    }
}
