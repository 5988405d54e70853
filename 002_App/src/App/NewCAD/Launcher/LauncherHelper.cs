/*
 * Checks a remote asset server for service state, popup notices and launcher or client updates,
 * and handles the local processes that take part in an update. Every server call goes through
 * RequestStringAsync or RequestFileAsync, which never throw and report through a Result whose
 * success flag and value string the caller reads; the update checks put "True" or "False" into
 * that string. Hash files are downloaded into ./Temp under the working directory and compared with
 * hashes of local files. The process helpers let a caller wait for, or stop, another program of a
 * given name before files are replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net.Http;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Win32;

using App;

namespace App.NewCAD.Launcher
{
    public class LauncherHelper
    {
        /// <summary>
        /// Base name of the client hash file, which is saved as ./Temp/client.hash.
        /// </summary>
        public const string CLIENT_HASH = "client";
        /// <summary>
        /// Also sent as the User-Agent header on every server request made here.
        /// </summary>
        public const string CLIENT_FILE = "New Jalvoro CAD";

        /// <summary>
        /// Executable name without extension; the launcher check hashes this name plus .exe in the
        /// working directory.
        /// </summary>
        public const string LAUNCHER_FILE = "New Jalvoro CAD Launcher";
        public const string UPDATER_FILE = "New Jalvoro CAD Updater";

        /// <summary>
        /// 50 × 1024 × 1024 = 52,428,800 bytes, that is 50 MiB.
        /// </summary>
        public const long MIN_DRIVE_AVAILABLE_FREE_SPACE = 50L * 1024L * 1024L;

        /// <summary>
        /// Reports whether any other process with this name exists, leaving out the calling process
        /// by id so a program can ask about copies of itself. If listing processes throws, the
        /// error goes to debug output and true is returned, so a caller that waits on this treats
        /// an unknown state as still running.
        /// </summary>
        public static bool IsRunningProcess(string processName)
        {
            try
            {
                Process curProcess = Process.GetCurrentProcess();

                var list = from p in Process.GetProcessesByName(processName) where !p.Id.Equals(curProcess.Id) select p;

                return list.Count() > 0;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }

            return true;
        }

        /// <summary>
        /// Polls IsRunningProcess every 100 ms until the named process is gone. count grows by 100
        /// per pass and the loop stops once it exceeds timeout, so the default 10000 gives up after
        /// 101 waits with success false and errorMessage as value; otherwise success stays true and
        /// value empty.
        /// </summary>
        public static async Task<Result> WaitCloseProcessAsync(string processName, string errorMessage, int timeout = 10000)
        {
            Result result = new Result(true, "");

            int count = 0;
            while (IsRunningProcess(processName))
            {
                await Task.Delay(100);

                count += 100;

                if (count > timeout)
                {
                    result.success = false;
                    result.value = errorMessage;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Kills every process with the given name except the caller; the outer catch also swallows
        /// errors from listing processes, so this never throws and reports nothing about what was
        /// stopped.
        /// </summary>
        public static void KillProcess(string processName)
        {
            try
            {
                Process curProcess = Process.GetCurrentProcess();

                Process[] processes = Process.GetProcessesByName(processName);
                processes.forEach((p) => {
                    // One that cannot be killed (already gone, no rights) does not stop the rest.
                    try { if (p.Id != curProcess.Id) p.Kill(); } catch { }
                });
            }
            catch
            {

            }
        }

        /// <summary>
        /// Fetches the service state text; if the request fails, value falls back to a maintenance
        /// message with success false.
        /// </summary>
        public static async Task<Result> InactiveServiceAsync(string assetServerAddress)
        {
            return await RequestStringAsync(new Uri(assetServerAddress + "/service/state"), "서비스 상태 읽기 실패", "서비스 점검 중입니다.");
        }

        /// <summary>
        /// Fetches the popup notice count as text, falling back to "0" when the request fails.
        /// </summary>
        public static async Task<Result> NeedPopupNoticeAsync(string assetServerAddress)
        {
            return await RequestStringAsync(new Uri(assetServerAddress + "/LauncherView/getPopupCount"), "팝업공지 얻기 실패", "0");
        }

        /// <summary>
        /// Downloads the launcher hash into ./Temp and compares it with the MD5 of the local
        /// launcher; on success value becomes "True" when they differ, meaning an update is needed,
        /// and "False" when they match.
        /// </summary>
        public static async Task<Result> NeedUpdateLauncherAsync(string assetServerAddress)
        {
            string hashFileName = "./Temp/" + LAUNCHER_FILE + ".hash";

            {
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(hashFileName));

                Result result = await RequestFileAsync(new Uri(assetServerAddress + "/Launcher/hash"), "런처 해시파일 다운로드 실패", hashFileName);
                if (result.success)
                {
                    string localHash = Hash.MakeMD5("./" + LAUNCHER_FILE + ".exe");
                    string remoteHash = FileEx.ReadText(hashFileName);

                    // string.Equals is an exact, case-sensitive match, so the downloaded file must
                    // hold only the hash text in the same form as the local one.
                    result.value = (!localHash.Equals(remoteHash)).ToString();
                }

                // ./Temp is removed whether or not the download worked, so the hash file never
                // outlives this check.
                DirectoryEx.DeleteDirectory("./Temp");

                return result;
            }
        }

        /// <summary>
        /// Downloads the client hash list and adds each listed file whose local MD5 differs from
        /// the listed hash to result.files, carrying its name, size and comp. value ends as "True"
        /// when at least one file is listed, "False" when none is, or stays the download error
        /// message when the hash file could not be fetched.
        /// </summary>
        public static async Task<ResultFiles> NeedUpdateClientAsync(string assetServerAddress)
        {
            ResultFiles result = new ResultFiles(false, "");

            bool isWin64 = (IntPtr.Size == 8);
            string ClientPath = isWin64 ? "Client" : "Client";
            {
                // 다운로드할 해시 값을 받는다
                string hashFileName = "./Temp/" + CLIENT_HASH + ".hash";
                Directory.CreateDirectory(Path.GetDirectoryName(hashFileName));

                Result r = await RequestFileAsync(new Uri(assetServerAddress + "/" + ClientPath + "/hash"), "클라이언트 해시파일 다운로드 실패", hashFileName);
                result.success = r.success;
                result.value = r.value;
                if (result.success)
                {
                    // Items map a path relative to the working directory to the expected hash,
                    // size and comp of that file.
                    ClientHashData remoteHashData = FileEx.ReadObject<ClientHashData>(hashFileName, true, false);
                    foreach (KeyValuePair<string, ClientHashData.Item> keyPair in remoteHashData.items)
                    {
                        string localFileName = "./" + keyPair.Key;
                        // Entries whose path resolves outside the working directory, such as ../x,
                        // are skipped and never offered for download.
                        if (!IsInsideFolder("./", localFileName)) continue;

                        string localHash = Hash.MakeMD5(localFileName);

                        if (localHash.Equals(keyPair.Value.hash)) continue;

                        result.files.Add(new DownloadFileInfo(keyPair.Key, keyPair.Value.size, keyPair.Value.comp));
                    }

                    var need = result.files.Count > 0;
                    // ./Temp is kept when files are needed and removed only when every listed file
                    // already matches.
                    if (!need)
                    {
                        DirectoryEx.DeleteDirectory("./Temp");
                    }

                    result.value = need.ToString();
                }

                return result;
            }

        }

        /// <summary>
        /// Resolves both paths to full form and checks that path starts with the base folder. A
        /// separator is added to the base first, so with base C:\app a path in C:\app2 does not
        /// match C:\app\. Case is ignored, and any path that cannot be resolved counts as outside.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            try
            {
                string basePath = Path.GetFullPath(baseFolder);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) basePath += Path.DirectorySeparatorChar;

                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Does a GET and returns the body as value with success true. A non-success status or any
        /// exception, including the 10 second timeout, is logged as a warning and returns success
        /// false with defaultValue as value, so callers get a usable fallback instead of an
        /// exception.
        /// </summary>
        public static async Task<Result> RequestStringAsync(Uri uri, string errorMessage, string defaultValue)
        {
            Result result = new Result(false, defaultValue);

            using (HttpClient client = new HttpClient())
            {
                client.Timeout = TimeSpan.FromSeconds(10);
                client.DefaultRequestHeaders.Add("User-Agent", CLIENT_FILE);
                try
                {
                    HttpResponseMessage message = await client.GetAsync(uri);
                    if (!message.IsSuccessStatusCode)
                    {
                        LoggerEx.Warning(string.Format("{0} : {1}", errorMessage, message.StatusCode), stackCount: 3);
                        return result;
                    }

                    result.success = true;
                    result.value = await message.Content.ReadAsStringAsync();
                }
                catch (Exception ex)
                {
                    LoggerEx.Warning(string.Format("{0} : {1}", errorMessage, ex), stackCount: 3);
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Does a GET and streams the body into destPath, creating or overwriting the file and
        /// holding it unshared while writing. value keeps its connection error message in every
        /// case, so only success tells whether the file was written. Errors are logged, never
        /// thrown; a missing folder for destPath also ends in success false.
        /// </summary>
        public static async Task<Result> RequestFileAsync(Uri uri, string errorMessage, string destPath)
        {
            Result result = new Result(false, "서버 연결이 원활하지 않습니다.");

            using (HttpClient client = new HttpClient())
            {
                client.Timeout = TimeSpan.FromSeconds(10d);
                client.DefaultRequestHeaders.Add("User-Agent", CLIENT_FILE);
                try
                {
                    HttpResponseMessage message = await client.GetAsync(uri);
                    if (!message.IsSuccessStatusCode)
                    {
                        LoggerEx.Warning(string.Format("{0} : {1}", errorMessage, message.StatusCode), stackCount : 3);
                        return result;
                    }

                    using (Stream inStream = await message.Content.ReadAsStreamAsync())
                    {
                        using (FileStream outStream = new FileStream(destPath, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                           await inStream.CopyToAsync(outStream);
                        }
                    }

                    result.success = true;
                }
                catch (Exception ex)
                {
                    LoggerEx.Warning(string.Format("{0} : {1}", errorMessage, ex), stackCount: 3);
                    return result;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Outcome of a request or check: success says whether it worked, and value holds the fetched
    /// text, a "True"/"False" answer or a message, depending on the caller.
    /// </summary>
    public class Result
    {
        public bool success;
        public string value; // 요청후 결과 메시지

        public Result(bool success, string value)
        {
            this.success = success;
            this.value = value;
        }
    }

    public class ResultFiles : Result
    {
        /// <summary>
        /// Files that differ from the server hash list, filled by NeedUpdateClientAsync.
        /// </summary>
        public List<DownloadFileInfo> files = new List<DownloadFileInfo>();
        
        public ResultFiles(bool success, string message) : base(success, message)
        {
        }

    }

    /// <summary>
    /// One file to fetch, with its relative path and the size and comp values copied from the hash
    /// list.
    /// </summary>
    public class DownloadFileInfo
    {
        public string file;
        public long size;
        public long comp;

        public DownloadFileInfo(string file, long size, long comp)
        {
            this.file = file;
            this.size = size;
            this.comp = comp;
        }
    }

    /// <summary>
    /// Shape of the client hash file read by NeedUpdateClientAsync; items is keyed by path relative
    /// to the working directory.
    /// </summary>
    public class ClientHashData
    {
        public string version;
        public Dictionary<string, Item> items = new Dictionary<string, Item>();

        public class Item
        {
            public string hash;
            public long size;
            public long comp;
        }
    }

}
