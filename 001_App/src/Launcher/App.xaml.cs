/*
 * Runs at application startup to prepare logging and server configuration before the rest of the
 * launcher uses them. It removes the previous log and sends info, warning and error output to that
 * file, then logs the environment and the raw arguments. It then scans the arguments for
 * server-address overrides and an internet-check switch, fills any address not given with a
 * built-in default, and logs the local IPv4 address and the final addresses. Last, it saves the
 * configuration.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Windows;
using App;
using NewCAD = App.NewCAD;

namespace Launcher
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Holds the command-line arguments joined by single spaces, those with a space quoted; it
        /// is built during startup.
        /// </summary>
        public static string Args = "";
        /// <summary>
        /// Changed only by an argument starting with /InternetCheck=false; its new value is
        /// whatever toBoolean makes of the text after the equals sign.
        /// </summary>
        public static bool InternetCheck = true;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The old log is deleted before the file sinks are attached, so each launch starts a
            // log holding only this run's entries.
            if (File.Exists("./launcher.log"))
            {
                File.Delete("./launcher.log");
            }
            LoggerEx.Instance.info = LoggerEx.InfoToFile;
            LoggerEx.Instance.warning = LoggerEx.WarningToFile;
            LoggerEx.Instance.error = LoggerEx.ErrorToFile;
            LoggerEx.GetFilePathName = () =>
            {
                return "./launcher.log";
            };

            LoggerEx.Info($"현재 디렉토리 : {Directory.GetCurrentDirectory()}", ignoreCallStackTraceDepth: 3);
            LoggerEx.Info($"윈도우 버전 : {Environment.OSVersion.Version}", ignoreCallStackTraceDepth: 3);
            LoggerEx.Info($"관리자 권한으로 실행됨 : {Helper.IsAdministrator()}", ignoreCallStackTraceDepth: 3);

            LoggerEx.Info($"파라메터 : {string.Join(" ", e.Args)}", ignoreCallStackTraceDepth: 3);

            bool hasApi = false;
            bool hasAsset = false;
            bool hasRender = false;
            bool hasHttps = false;

            // Each argument is both appended to Args and tested against the prefixes,
            // case-insensitively; the first matching prefix wins.
            for (int i = 0; i != e.Args.Length; ++i)
            {
                if (i > 0)
                    Args += " ";
                // Arguments containing a space are wrapped in double quotes so Args stays one
                // parsable command line; the arguments /api=x and my file become /api=x "my file".
                Args += e.Args[i].Contains(" ") ? "\"" + e.Args[i] + "\"" : e.Args[i];

                if (e.Args[i].StartsWith("/api=", StringComparison.OrdinalIgnoreCase))
                {
                    // Splitting on every equals sign means a value that itself contains one, such
                    // as /api=h?a=b with three parts, is ignored and the default applies later;
                    // the other prefixes follow the same rule.
                    string[] items = e.Args[i].Split('=');
                    if (items.Length == 2)
                    {
                        NewCAD.Config.Instance.apiServer.address = items[1];
                        hasApi = true;
                    }
                }
                else if (e.Args[i].StartsWith("/asset=", StringComparison.OrdinalIgnoreCase))
                {
                    string[] items = e.Args[i].Split('=');
                    if (items.Length == 2)
                    {
                        NewCAD.Config.Instance.assetServer.address = items[1];
                        hasAsset = true;
                    }
                }
                else if (e.Args[i].StartsWith("/render=", StringComparison.OrdinalIgnoreCase))
                {
                    string[] items = e.Args[i].Split('=');
                    if (items.Length == 2)
                    {
                        NewCAD.Config.Instance.renderServer.address = items[1];
                        hasRender = true;
                    }
                }
                else if (e.Args[i].StartsWith("/https=", StringComparison.OrdinalIgnoreCase))
                {
                    string[] items = e.Args[i].Split('=');
                    if (items.Length == 2)
                    {
                        NewCAD.Config.Instance.httpsServer.address = items[1];
                        hasHttps = true;
                    }
                }
                else if (e.Args[i].StartsWith("/InternetCheck=false", StringComparison.OrdinalIgnoreCase))
                {
                    string[] items = e.Args[i].Split('=');
                    if (items.Length == 2)
                    {
                        InternetCheck = items[1].toBoolean();
                    }
                }
            }

            // Defaults are applied only after the loop and only where no argument set the address,
            // so command-line values take precedence.
            if (!hasApi)
                NewCAD.Config.Instance.apiServer.address = "http://newcad.customer.example:8211";
            if (!hasAsset)
                NewCAD.Config.Instance.assetServer.address = "https://newcad.customer.example";
            if (!hasRender)
                NewCAD.Config.Instance.renderServer.address = "http://render.customer.example:8218";
            if (!hasHttps)
                NewCAD.Config.Instance.httpsServer.address = "https://newcad.customer.example";

            // A lookup failure or a missing IPv4 adapter is logged as an error and startup
            // continues.
            try
            {
                string localIP = Helper.GetLocalIPAddress();
                LoggerEx.Info($"localIP : {localIP}", ignoreCallStackTraceDepth: 3);
            }
            catch (Exception ex)
            {
                LoggerEx.Error(ex.Message, ignoreCallStackTraceDepth: 3);
            }
            LoggerEx.Info($"apiServer : {NewCAD.Config.Instance.apiServer.address}", ignoreCallStackTraceDepth: 3);
            LoggerEx.Info($"assetServer : {NewCAD.Config.Instance.assetServer.address}", ignoreCallStackTraceDepth: 3);
            LoggerEx.Info($"renderServer : {NewCAD.Config.Instance.renderServer.address}", ignoreCallStackTraceDepth: 3);
            LoggerEx.Info($"httpsServer : {NewCAD.Config.Instance.httpsServer.address}", ignoreCallStackTraceDepth: 3);

            // Saving comes last so the stored configuration holds the final mix of overrides and
            // defaults.
            NewCAD.Config.Instance.save();
        }
    }
}
