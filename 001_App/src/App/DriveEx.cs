using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace App
{
    public static class DriveEx
    {
        // 현재 실행되고있는 경로의 드라이브 이름 (ex : "C:\")
        public static string GetCurrentDrive()
        {
            // Assumes a drive-letter path such as "C:\"; a UNC path gives "\\s", which matches no
            // drive.
            using (var process = Process.GetCurrentProcess())
                return process.MainModule.FileName.Substring(0, 3);
        }
        // 현재 실행되고 있는 드라이브에서 사용 가능한 free space 반환
        public static long GetCurrentDriveAvailableFreeSpace()
        {
            string current = GetCurrentDrive();
            var currentDrive = DriveInfo.GetDrives().FirstOrDefault(drive => drive.Name.StartsWith(current, StringComparison.OrdinalIgnoreCase));
            // 0 when the drive is not found, the same as a full drive.
            return currentDrive == null ? 0 : currentDrive.AvailableFreeSpace;
        }
    }
}
