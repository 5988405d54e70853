using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using App.NewCAD.Launcher;
using Xunit;

namespace Library.Tests
{
    public class ProcessTests
    {
        // L2, U2: another program's process is seen running, and waited on until it is gone.
        [Fact]
        public async Task WaitsUntilTheProcessHasExited()
        {
            // A copy of sleep under a name of its own, so no other process shares it.
            string name = "wait" + Process.GetCurrentProcess().Id;
            string exe = Path.Combine(Path.GetTempPath(), name);
            File.Copy("/bin/sleep", exe, true);
            using (Process process = Process.Start(exe, "30"))
            {
                Assert.True(LauncherHelper.IsRunningProcess(name));
                Result waited = await LauncherHelper.WaitCloseProcessAsync(name, "still running", 300);
                Assert.False(waited.success);
                Assert.Equal("still running", waited.value);

                process.Kill();
                process.WaitForExit();
                waited = await LauncherHelper.WaitCloseProcessAsync(name, "still running", 3000);
                Assert.True(waited.success);
                Assert.False(LauncherHelper.IsRunningProcess(name));
            }
            File.Delete(exe);
        }
    }
}
