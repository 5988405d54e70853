/*
 * Checks that the configuration singleton survives a save and load, with the password absent from
 * the stored text but restored on load.
 */
using System.IO;
using App.NewCAD;
using Xunit;

namespace Launcher.Tests
{
    public class ConfigTests
    {
        // A2: the config is saved and loaded again; the password is kept encrypted in the file.
        [Fact]
        public void SaveAndLoadKeepThePasswordEncrypted()
        {
            Config.Clear();
            Config.Instance.user.userId = "jalvoro";
            Config.Instance.user.password = "secret-pw";
            Config.Instance.launcher.todayHidePopupDay = 77;
            Config.Instance.save();

            // The test finds the saved file by searching HOME recursively for config.json and
            // takes the first match.
            string file = Directory.GetFiles(System.Environment.GetEnvironmentVariable("HOME"), "config.json", SearchOption.AllDirectories)[0];
            string text = File.ReadAllText(file);
            Assert.DoesNotContain("secret-pw", text);
            Assert.Contains("jalvoro", text);

            Config.Instance.load();
            Assert.Equal("secret-pw", Config.Instance.user.password);
            Assert.Equal(77, Config.Instance.launcher.todayHidePopupDay);
        }
    }
}
