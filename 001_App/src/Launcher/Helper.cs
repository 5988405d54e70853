/*
 * Static utilities for the launcher: checking whether the current Windows user is elevated,
 * starting a process with an elevation request when needed, testing directory access rules,
 * formatting byte counts for display, and finding a local IPv4 address. The methods share no
 * state. RunProcessAsAdmin calls IsAdministrator to decide whether to ask for elevation.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using App;

namespace Launcher
{
    public class Helper
    {
        public static bool IsAdministrator()
        {
            var identity = WindowsIdentity.GetCurrent();
            return identity != null && new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Returns true once the process has started, without waiting for it to exit. Any
        /// exception, such as a declined elevation prompt, is logged and gives false.
        /// </summary>
        public static bool RunProcessAsAdmin(string processName, string arguments = "")
        {
            try
            {
                LoggerEx.Info($"{processName} 실행 시작", ignoreCallStackTraceDepth: 3);
                var process = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        UseShellExecute = true,
                        FileName = processName,
                        Arguments = arguments,
                        WorkingDirectory = Environment.CurrentDirectory
                    }
                };
                // The runas verb only takes effect with UseShellExecute set. It is requested only
                // on Windows Vista or later, and only when the current process is not already
                // elevated.
                if (Environment.OSVersion.Version.Major >= 6 && !IsAdministrator())
                {
                    process.StartInfo.Verb = "runas";
                }
                process.Start();
                LoggerEx.Info($"{processName} 실행 완료", ignoreCallStackTraceDepth: 3);

                return true;
            }
            catch (Exception ex)
            {
                LoggerEx.Error(ex.ToString(), ignoreCallStackTraceDepth: 3);
            }

            return false;
        }

        /// <summary>
        /// Returns true on the first Allow rule, explicit or inherited, whose identity is one of
        /// the current user's group SIDs and whose rights include every bit of AccessRight. Rules
        /// of other types never return true, and an empty path or any exception yields false.
        /// </summary>
        public static bool HasDirectoryPermission(string dirPath, FileSystemRights AccessRight)
        {
            if (string.IsNullOrEmpty(dirPath)) return false;
            try
            {
                AuthorizationRuleCollection rules = Directory.GetAccessControl(dirPath).GetAccessRules(true, true, typeof(SecurityIdentifier));
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                foreach (FileSystemAccessRule rule in rules)
                {
                    if (identity.Groups.Contains(rule.IdentityReference))
                    {
                        if ((AccessRight & rule.FileSystemRights) == AccessRight)
                        {
                            if (rule.AccessControlType == AccessControlType.Allow)
                                return true;
                        }
                    }
                }
            }
            catch { }


            return false;
        }

        /// <summary>
        /// Thresholds are tested on the absolute value while the shift keeps the sign. Each shift
        /// is ten bits short of the unit, so the division by 1024 keeps a fraction. For example,
        /// 1,572,864 bytes reaches 0x100000, shifts to 1536, divides to 1.5 and prints as 1.5 MB.
        /// </summary>
        public static string BytesToReadableString(long bytes)
        {
            long absolute_i = (bytes < 0 ? -bytes : bytes);
            string suffix;
            double readable;
            if (absolute_i >= 0x1000000000000000) // Exabyte
            {
                suffix = "EB";
                readable = (bytes >> 50);
            }
            else if (absolute_i >= 0x4000000000000) // Petabyte
            {
                suffix = "PB";
                readable = (bytes >> 40);
            }
            else if (absolute_i >= 0x10000000000) // Terabyte
            {
                suffix = "TB";
                readable = (bytes >> 30);
            }
            else if (absolute_i >= 0x40000000) // Gigabyte
            {
                suffix = "GB";
                readable = (bytes >> 20);
            }
            else if (absolute_i >= 0x100000) // Megabyte
            {
                suffix = "MB";
                readable = (bytes >> 10);
            }
            else if (absolute_i >= 0x400) // Kilobyte
            {
                suffix = "KB";
                readable = bytes;
            }
            else
            {
                // Magnitudes under 1024 print as whole bytes, for example 512 B.
                return bytes.ToString("0 B"); // Byte
            }
            readable = (readable / 1024);

            return readable.ToString("0.## ") + suffix;
        }
        public static string GetLocalIPAddress()
        {
            // Returns the first IPv4 entry in the order the host's address list gives, and throws
            // when there is none.
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            throw new Exception("시스템에 IPv4 주소를 가진 네트워크 어댑터가 없습니다.");
        }
    }
}
