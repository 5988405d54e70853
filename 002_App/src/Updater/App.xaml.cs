/*
 * Rebuilds the command line the updater was started with into one static string, so it can be
 * handed on to the launcher it starts later.
 */
using System.Windows;

namespace Updater
{
	/// <summary>
	/// App.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class App : Application
    {
        public static string Args = "";

        /// <summary>
        /// Arguments are joined by single spaces and any that contain a space are wrapped in
        /// quotes, so -a and my file become -a "my file".
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            for (int i = 0; i < e.Args.Length; ++i)
            {
                if (i > 0) Args += " ";

                Args += e.Args[i].Contains(" ") ? "\"" + e.Args[i] + "\"" : e.Args[i];
            }
        }
    }
}
