/*
 * Supports the launcher's start-up checks: whether other copies of a program are running, whether
 * the service is in maintenance or has popup notices, and whether launcher or client files differ
 * from the server's published hashes. Every server call goes through RequestStringAsync or
 * RequestFileAsync, which catch all errors and return a Result whose success flag and value string
 * carry the outcome. The update checks download a hash file into ./Temp, compare it with hashes of
 * local files, and report "True" or "False" in value; the client check also lists the files to
 * fetch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace App.NewCAD.Launcher
{
#pragma warning disable CS3008, CS4014
    /// <summary>
    /// 런처 헬퍼
    /// </summary>
    public class LauncherHelper
    {
        public const string CLIENT_HASH = "client";
        /// <summary>
        /// Also sent as the User-Agent of every request, and used as the base of the launcher and
        /// updater names.
        /// </summary>
        public const string CLIENT_FILE = "New Jalvoro CAD";
        /// <summary>
        /// The launcher executable is expected at "./" plus this name plus ".exe", and its
        /// downloaded hash is saved under this name with ".hash".
        /// </summary>
        public const string LAUNCHER_FILE = CLIENT_FILE + " Launcher";
        public const string UPDATER_FILE = CLIENT_FILE + " Updater";

        /// <summary>
        /// 드라이브의 최소 가용 공간 (50MB)
        /// </summary>
        public const long MIN_DRIVE_AVAILABLE_FREE_SPACE = 1024 * 1024 * 50;

        /// <summary>
        /// 생성자
        /// </summary>
        static LauncherHelper()
        {
            try
            {
                // Clearing the default proxy makes requests without their own proxy connect
                // directly; if this fails, the error is ignored and the previous default stays.
                WebRequest.DefaultWebProxy = null;
            }
            catch { }

            // TLS 1.2 is OR'ed into the allowed set, so protocols that were already enabled stay
            // enabled.
            try
            {
                // SSL3.0 Protocol 취약점 대비
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            }
            catch { }

            // These ServicePointManager settings apply process-wide, to every request the
            // application makes and not only to those here; with Expect100Continue off, a request
            // body is sent without first waiting for a 100-Continue reply.
            ServicePointManager.Expect100Continue = false;
        }

        /// <summary>
        /// 프로세스가 실행 중인지 확인
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public static bool IsRunningProcess(string processName)
        {
            try
            {
                Process currentProcess = Process.GetCurrentProcess();
                // The current process is excluded by Id, so a program can ask whether another copy
                // of itself is running; process names are passed without the ".exe" extension.
                return Process.GetProcessesByName(processName).Where(process => process.Id.Equals(currentProcess.Id) == false).Count() > 0;
            }
            catch (Exception)
            {
                // Windows 10 - 32Bit 사용 시 권한 없이 이 코드 수행 시 예외처리됨 (UAC 설정 전)
                return true;
            }
        }

        /// <summary>
        /// 지정한 프로세스 종료 대기
        /// </summary>
        /// <param name="processName"></param>
        /// <param name="errorMessage"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static async Task<Result> WaitCloseProcessAsync(string processName, string errorMessage, int timeout = 10000)
        {
            // Starts as success with an empty value and becomes a failure carrying errorMessage
            // only when the timeout passes.
            Result result = new Result(true, "");
            int count = 0;
            // Because IsRunningProcess reports true when it cannot list processes, a lasting
            // listing error makes this loop run to the timeout.
            while (LauncherHelper.IsRunningProcess(processName))
            {
                await Task.Delay(100);
                // count adds the nominal 100 ms per poll, not measured time. With the default
                // 10000, the loop gives up once count reaches 10100, after 101 polls of about 10
                // seconds; a process that is already gone returns success at once.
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
        /// 프로세스 종료
        /// </summary>
        /// <param name="processName"></param>
        public static void KillProcess(string processName)
        {
            try
            {
                Process currentProcess = Process.GetCurrentProcess();
                // Kill returns without waiting for the process to exit, so a caller that needs the
                // process gone can follow this with WaitCloseProcessAsync.
                Process.GetProcessesByName(processName).forEach(p =>
                {
                    // One that cannot be killed (already gone, no rights) does not stop the rest.
                    try
                    {
                        // Skipping this process's own Id lets a program close other copies of
                        // itself without ending itself.
                        if (p.Id != currentProcess.Id) p.Kill();
                    }
                    catch { }
                });
            }
            catch { }
        }

        /// <summary>
        /// 점검 중인지 확인
        /// </summary>
        /// <param name="assetServerAddress"></param>
        /// <returns>(string, "1") : 점검 중</returns>
        public static async Task<Result> InactiveServiceAsync(string assetServerAddress)
        {
            // On any failure, value holds the maintenance message while success stays false; per
            // the return note, a successful reply of "1" signals maintenance.
            return await RequestStringAsync(new Uri(assetServerAddress + "/service/state"), "서비스 상태 읽기 실패", "서비스 점검 중입니다.");
        }

        /// <summary>
        /// 팝업 공지가 존재하는지 확인
        /// </summary>
        /// <param name="assetServerAddress"></param>
        /// <returns></returns>
        public static async Task<Result> NeedPopupNoticeAsync(string assetServerAddress)
        {
            // A failed request yields "0" with success false, so code reading only value treats an
            // unreachable server as having no popups.
            return await RequestStringAsync(new Uri(assetServerAddress + "/LauncherView/getPopupCount"), "팝업공지 얻기 실패", "0");
        }

        /// <summary>
        /// 런처 수정 유무 확인
        /// </summary>
        /// <param name="assetServerAddress"></param>
        /// <returns></returns>
        public static async Task<Result> NeedUpdateLauncherAsync(string assetServerAddress)
        {
            // The hash file under ./Temp and the launcher exe compared below are both resolved
            // against the current working directory.
            string hashFileName = "./Temp/" + LauncherHelper.LAUNCHER_FILE + ".hash";
            Directory.CreateDirectory(Path.GetDirectoryName(hashFileName));

            Result result = await RequestFileAsync(new Uri(assetServerAddress + "/Launcher/hash"), "런처 해시파일 다운로드 실패", hashFileName);
            if (result.success == true)
            {
                string localHash = Hash.MakeMD5("./" + LauncherHelper.LAUNCHER_FILE + ".exe");
                string remoteHash = FileEx.ReadText(hashFileName, false, false);
                // The local hash is compared with the full downloaded text by exact string
                // inequality: "True" means they differ and "False" means they match. On a failed
                // download, value keeps the failure message from RequestFileAsync.
                result.value = (localHash != remoteHash).ToString();
            }

            // ./Temp is removed whether or not the download worked, so this check leaves no hash
            // file behind.
            DirectoryEx.DeleteDirectory("./Temp", false);
            return result;
        }

        /// <summary>
        /// 클라이언트 수정 유무 확인
        /// </summary>
        /// <param name="assetServerAddress"></param>
        /// <returns></returns>
        public static async Task<ResultFiles> NeedUpdateClientAsync(string assetServerAddress)
        {
            // Starts as a failure with an empty value and then copies the download outcome, so on
            // failure value holds the download error text and files stays empty.
            ResultFiles result = new ResultFiles(false, "");

            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one.
            bool isX64 = IntPtr.Size == 8;
            string folderName = isX64 ? "Client" : "Client";
            string hashFileName = "./Temp/client.hash";
            Directory.CreateDirectory(Path.GetDirectoryName(hashFileName));

            Result chashResult = await RequestFileAsync(new Uri(assetServerAddress + "/" + folderName + "/hash"), "클라이언트 해시파일 다운로드 실패", hashFileName);
            result.success = chashResult.success;
            result.value = chashResult.value;

            if (result.success == true)
            {
                // The downloaded file is read as a ClientHashData whose items map each relative
                // file path to its hash and sizes.
                ClientHashData hashDataObject = FileEx.ReadObject<ClientHashData>(hashFileName, true, false);
                foreach (var item in hashDataObject.items)
                {
                    // Each key is resolved against the working directory, and any file whose
                    // computed hash differs from the manifest is queued with the manifest's size
                    // and comp. Example: three entries with one changed file give one queued file
                    // and value "True".
                    string localHash = Hash.MakeMD5("./" + item.Key);
                    if (localHash.Equals(item.Value.hash) == false)
                    {
                        result.files.Add(new DownloadFileInfo(item.Key, item.Value.size, item.Value.comp));
                    }
                }

                bool needUpdate = result.files.Count > 0;
                // ./Temp is deleted only when nothing needs updating; when files are queued, the
                // directory and its client.hash are left in place.
                if (needUpdate == false)
                {
                    DirectoryEx.DeleteDirectory("./Temp", false);
                }
                result.value = needUpdate.ToString();
            }

            return result;
        }

        /// <summary>
        /// URI를 조회한다.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="errorMessage"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static async Task<Result> RequestStringAsync(Uri uri, string errorMessage, string defaultValue)
        {
            // success stays false and value stays defaultValue unless a 200 response is fully
            // read, which lets each caller choose what to assume on failure.
            Result result = new Result(false, defaultValue);

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                request.Proxy = null;
                // Gzip or deflate responses are decompressed automatically, so the body read below
                // is the uncompressed text.
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                request.Method = "GET";
                request.UserAgent = LauncherHelper.CLIENT_FILE;
                // Both timeouts are in milliseconds, here 10 seconds each.
                request.Timeout = 1000 * 10;
                request.ReadWriteTimeout = 1000 * 10;

                using (HttpWebResponse resp = (HttpWebResponse)await request.GetResponseAsync())
                {
                    // HttpWebRequest throws a WebException for error statuses, which ends in the
                    // catch below; this branch handles other replies that arrive with a status
                    // other than 200.
                    if (resp.StatusCode != HttpStatusCode.OK)
                    {
                        LoggerEx.Warning($"{errorMessage} : {resp.StatusCode}");
                        return result;
                    }

                    using (Stream stream = resp.GetResponseStream())
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        result.success = true;
                        // The body is returned whole and untrimmed, so callers comparing it with
                        // values such as "0" or "1" also see any trailing whitespace.
                        result.value = await reader.ReadToEndAsync();
                    }
                }
            }
            catch (Exception e)
            {
                // The full exception text is logged and never rethrown, so the task completes with
                // a failed Result instead of faulting.
                LoggerEx.Warning($"{errorMessage} : {e.ToString()}");
            }
            return result;
        }

        /// <summary>
        /// URI를 조회한 결과를 파일로 저장한다.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="errorMessage"></param>
        /// <param name="destPath"></param>
        /// <returns></returns>
        public static async Task<Result> RequestFileAsync(Uri uri, string errorMessage, string destPath)
        {
            // The failure message is preset as value and left unchanged on success, so callers
            // must check success, not value, to learn the outcome.
            Result result = new Result(false, "서버 연결이 원활하지 않습니다.");
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                request.Proxy = null;
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                request.Method = "GET";
                request.UserAgent = LauncherHelper.CLIENT_FILE;
                request.Timeout = 1000 * 10;
                request.ReadWriteTimeout = 1000 * 10;

                using (HttpWebResponse resp = (HttpWebResponse)await request.GetResponseAsync())
                {
                    if (resp.StatusCode != HttpStatusCode.OK)
                    {
                        LoggerEx.Warning($"{errorMessage} : {resp.StatusCode}");
                        return result;
                    }

                    // FileMode.Create truncates any existing file at destPath, and FileShare.None
                    // blocks other opens during the copy; the file is touched only after a 200
                    // status.
                    using (Stream stream = resp.GetResponseStream())
                    using (FileStream fileStream = new FileStream(destPath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        await stream.CopyToAsync(fileStream);
                    }
                    // success is set only after the copy finishes and both streams close; an
                    // exception during the copy leaves success false and may leave a partial file
                    // at destPath.
                    result.success = true;
                }
            }
            catch (Exception e)
            {
                LoggerEx.Warning($"{errorMessage} : {e.ToString()}");
            }
            return result;
        }
    }

    /// <summary>
    /// 결과 객체
    /// </summary>
    public class Result
    {
        /// <summary>
        /// 서버요청 성공 여부
        /// </summary>
        public bool success;

        /// <summary>
        /// 서버조회 결과
        /// </summary>
        public string value;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="success"></param>
        /// <param name="value"></param>
        public Result(bool success, string value)
        {
            this.success = success;
            this.value = value;
        }
    }

    /// <summary>
    /// 결과 객체
    /// </summary>
    public class ResultFiles : Result
    {
        /// <summary>
        /// 다운로드할 파일 목록
        /// </summary>
        public List<DownloadFileInfo> files = new List<DownloadFileInfo>();

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="success"></param>
        /// <param name="message"></param>
        public ResultFiles(bool success, string message) : base(success, message) { }
    }

    /// <summary>
    /// 다운로드 파일 정보
    /// </summary>
    public class DownloadFileInfo
    {
        /// <summary>
        /// 파일 경로
        /// </summary>
        public string file;

        /// <summary>
        /// 파일 용량(바이트)
        /// </summary>
        public long size;

        /// <summary>
        /// file 압축된 용량(바이트)
        /// </summary>
        public long comp;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="file"></param>
        /// <param name="size"></param>
        /// <param name="comp"></param>
        public DownloadFileInfo(string file, long size, long comp)
        {
            this.file = file;
            this.size = size;
            // size and comp come directly from the manifest entry, and nothing here checks them
            // against the downloaded data.
            this.comp = comp;
        }
    }

    /// <summary>
    /// 해시 데이터 객체
    /// </summary>
    public class ClientHashData
    {
        /// <summary>
        /// 버전명
        /// </summary>
        public string version;

        /// <summary>
        /// (파일 경로, 파일 해시 값)
        /// </summary>
        public Dictionary<string, Item> items = new Dictionary<string, Item>();

        /// <summary>
        /// 해시 데이터 객체의 아이템
        /// </summary>
        public class Item
        {
            /// <summary>
            /// 파일 해시 값
            /// </summary>
            public string hash;

            /// <summary>
            /// 파일 용량(바이트)
            /// </summary>
            public long size;

            /// <summary>
            /// file 압축된 용량(바이트)
            /// </summary>
            public long comp;
        }
    }
#pragma warning restore CS3008, CS4014
}
