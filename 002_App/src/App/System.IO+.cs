using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace App
{
	public static class FileInfoExtentions
	{
		/// <summary>
		/// Uses the shell Print verb, so the file extension needs a registered print handler. The
		/// process is not awaited; its object is disposed once started.
		/// </summary>
		public static void print(this FileInfo value)
		{
			var print = new Process();
			print.StartInfo.FileName = value.FullName;
			print.StartInfo.Verb = "Print";
			print.Start();
			print.Dispose();
		}
	}

	public static class DriveEx
	{
		public static String GetCurrentDrive()
		{
			// The first three characters of the exe path, such as "C:\", match DriveInfo names.
			using (var process = Process.GetCurrentProcess())
				return process.MainModule.FileName.Substring(0, 3);
		}

		public static Int64 GetCurrentDriveAvailableFreeSpace()
		{
			string current = GetCurrentDrive();
			var currentDrive = DriveInfo.GetDrives()
				.FirstOrDefault(drive => drive.Name.StartsWith(current, StringComparison.OrdinalIgnoreCase));
			// 0 when no drive matches.
			return currentDrive?.AvailableFreeSpace ?? 0;
		}
	}
}
