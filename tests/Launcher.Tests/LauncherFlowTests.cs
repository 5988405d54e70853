/*
 * Runs the launcher helper calls against a PatchServer on a free local port, serving a folder
 * inside each test's work folder. Dispose stops the server before the base class cleans up. Serve
 * writes the files the server reads from disk on each request. Files a test writes by relative
 * path stand for the local install that the helpers compare against the served copies.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using App;
using App.NewCAD.Launcher;
using Xunit;

namespace Launcher.Tests
{
    /// <summary>
    /// The launcher's flow against the stand-in server, through the calls that MainWindow makes.
    /// Each test works in a temporary folder of its own; the served folder lies inside it.
    /// </summary>
    public class LauncherFlowTests : Library.Tests.WorkFolder
    {
        const string LauncherExe = "New Jalvoro CAD Launcher.exe";

        private readonly string served;
        private readonly string address;
        private readonly PatchServer.PatchServer server;

        public LauncherFlowTests()
        {
            served = Path.Combine(work, "served");
            Directory.CreateDirectory(served);

            int port = FreePort();
            address = "http://127.0.0.1:" + port;
            server = new PatchServer.PatchServer(served, port);
            server.Start();
        }

        public override void Dispose()
        {
            // The listener is closed before the base class removes the folder it serves.
            server.Dispose();
            base.Dispose();
        }

        private void Serve(string relative, string text)
        {
            string file = Path.Combine(served, relative);
            // Parent folders are created first, so nested paths such as "Client/New Jalvoro
            // CAD_Data/deep file.txt" can be served.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        // L3: the service state as the window reads it; a stopped server fails with its message.
        [Fact]
        public async Task ServiceState()
        {
            Serve("service/state", "true");
            Result result = await LauncherHelper.InactiveServiceAsync(address);
            Assert.True(result.success);
            Assert.Equal("true", result.value);

            Serve("service/state", "false");
            result = await LauncherHelper.InactiveServiceAsync(address);
            Assert.Equal("false", result.value, ignoreCase: true);

            // With the listener closed the request fails, and the helper reports that failure with
            // its fixed maintenance message.
            server.Dispose();
            result = await LauncherHelper.InactiveServiceAsync(address);
            Assert.False(result.success);
            Assert.Equal("서비스 점검 중입니다.", result.value);
        }

        // L5: an update is needed only when the local exe differs; the download lands in ./Temp.
        [Fact]
        public async Task LauncherSelfUpdate()
        {
            Serve("Launcher/" + LauncherExe, "new launcher");
            // Different content gives a different MD5 from the served launcher, so an update is
            // reported.
            File.WriteAllText(LauncherExe, "old launcher");
            Result result = await LauncherHelper.NeedUpdateLauncherAsync(address);
            Assert.True(result.success);
            Assert.Equal("true", result.value, ignoreCase: true);

            string saveName = "./Temp/" + LauncherExe;
            DirectoryEx.CreateDirectoryByFilePath(saveName);
            result = await LauncherHelper.RequestFileAsync(new Uri(address + "/Launcher/download?filename=/Launcher/" + LauncherExe), "런처 다운로드 실패", saveName);
            Assert.True(result.success);
            Assert.Equal("new launcher", File.ReadAllText(saveName));

            // Copying the download over the local exe makes the two hashes equal, so the second
            // check reports no update.
            File.Copy(saveName, LauncherExe, true);
            result = await LauncherHelper.NeedUpdateLauncherAsync(address);
            Assert.Equal("false", result.value, ignoreCase: true);
        }

        // L6: the popup count is 0 with no popup page and 2 with two.
        [Fact]
        public async Task PopupCount()
        {
            // With no LauncherView folder the server answers "0".
            Result result = await LauncherHelper.NeedPopupNoticeAsync(address);
            Assert.Equal("0", result.value);

            Serve("LauncherView/popup.html", "<p>one</p>");
            // The server counts files matching popup*.html, so popup.html and popup2.html make 2.
            Serve("LauncherView/popup2.html", "<p>two</p>");
            result = await LauncherHelper.NeedPopupNoticeAsync(address);
            Assert.True(result.success);
            Assert.Equal("2", result.value);
        }

        // L7: only changed files are listed with their sizes; each is fetched gzip-framed and unpacked.
        [Fact]
        public async Task ClientUpdate()
        {
            Serve("Client/same.txt", "unchanged");
            Serve("Client/changed.txt", "new text");
            Serve("Client/New Jalvoro CAD_Data/deep file.txt", "in a subfolder");
            File.WriteAllText("same.txt", "unchanged");
            // same.txt matches the served MD5 and is left out, changed.txt differs, and the nested
            // file has no local copy, so two files are listed.
            File.WriteAllText("changed.txt", "old text");

            ResultFiles result = await LauncherHelper.NeedUpdateClientAsync(address);
            Assert.True(result.success);
            Assert.Equal("true", result.value, ignoreCase: true);
            // Ordinal order puts 'N' (0x4E) before 'c' (0x63), so the subfolder path comes first.
            Assert.Equal(new[] { "New Jalvoro CAD_Data/deep file.txt", "changed.txt" }, result.files.Select(f => f.file).OrderBy(f => f, StringComparer.Ordinal));
            // The size is the uncompressed length, and "new text" is 8 bytes.
            Assert.Equal(8, result.files.Single(f => f.file == "changed.txt").size);

            foreach (DownloadFileInfo info in result.files)
            {
                string saveName = "./" + info.file + ".zip";
                DirectoryEx.CreateDirectoryByFilePath(saveName);
                using (var client = new WebClient())
                using (Stream stream = client.OpenRead(new Uri(address + "/assets/Clients/" + info.file + ".zip")))
                using (FileStream fileStream = File.Create(saveName))
                    stream.CopyTo(fileStream);
                // comp in the manifest is the gzip length the server computed for the same bytes,
                // so an equal file length shows the whole body arrived.
                Assert.Equal(info.comp, new FileInfo(saveName).Length);
                Assert.True(FileEx.WriteUnzip(saveName, "./" + info.file));
            }
            Assert.Equal("new text", File.ReadAllText("changed.txt"));
            Assert.Equal("in a subfolder", File.ReadAllText("New Jalvoro CAD_Data/deep file.txt"));

            // After unpacking, every local file matches its served hash, so nothing is listed.
            result = await LauncherHelper.NeedUpdateClientAsync(address);
            Assert.Equal("false", result.value, ignoreCase: true);
            Assert.Empty(result.files);
        }

        // L8: leftovers are removed before the start: ./Temp's content and the top-level .zip files.
        [Fact]
        public void CleanUpBeforeStart()
        {
            FileEx.WriteText("./Temp/" + LauncherExe, "downloaded");
            FileEx.WriteText("./left.zip", "partial");
            FileEx.WriteText("./keep.txt", "client");
            DirectoryEx.DeleteDirectory("./Temp", false);
            // Only .zip files in the current folder go, so keep.txt survives.
            FileEx.DeleteFiles("./", ".zip");
            Assert.False(Directory.Exists("Temp")); // emptied, then pruned as an empty folder
            Assert.False(File.Exists("left.zip"));
            Assert.True(File.Exists("keep.txt"));
        }

        // L10: sizes shown in the window.
        [Fact]
        public void ReadableSizes()
        {
            // Units step by 1024: 1536 is 1.5 × 1024 giving "1.5 KB", 1572864 is 1.5 × 1024²
            // giving "1.5 MB", and a negative count keeps its sign.
            Assert.Equal("512 B", Helper.BytesToReadableString(512));
            Assert.Equal("1.5 KB", Helper.BytesToReadableString(1536));
            Assert.Equal("1.5 MB", Helper.BytesToReadableString(1572864));
            Assert.Equal("-2 KB", Helper.BytesToReadableString(-2048));
        }
    }
}
