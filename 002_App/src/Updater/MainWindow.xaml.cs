/*
 * Replaces the launcher executable with a copy staged in ./Temp, then starts the launcher again.
 * On load the window waits for the launcher to exit and refuses to run beside another updater. It
 * then does the copy on a worker thread and closes itself through the UI dispatcher when done. The
 * launcher is restarted with the updater's own arguments unless the copy step throws.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using App;
using App.NewCAD.Launcher;

namespace Updater
{
	/// <summary>
	/// MainWindow.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class MainWindow : Window
	{
		public MainWindow()
		{
			InitializeComponent();
		}

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "New Jalvoro CAD Updater";

            // Polls every 100 ms with no time limit, so the copy never starts while the launcher
            // is still running.
            while(LauncherHelper.IsRunningProcess("New Jalvoro CAD Launcher"))
            {
                await Task.Delay(100);
            }

            // IsRunningProcess leaves out this process, so this finds only a second updater; it
            // also returns true if listing processes fails.
            if (LauncherHelper.IsRunningProcess("New Jalvoro CAD Updater"))
            {
                MessageBoxResult result = MessageBox.Show(this, "New Jalvoro CAD Updater가 실행중입니다.\n 종료 후에 다시 실행해 주십시오.");

                if (result == MessageBoxResult.OK)
                {
                    Close();
                    return;
                }
            }

            // The work runs off the UI thread, so Close has to be sent back through the
            // dispatcher.
            Task.Run(async () => {

                bool updated = await updateAsync();
                if (updated)
                {
                    ProcessStartInfo info = new ProcessStartInfo("New Jalvoro CAD Launcher.exe", App.Args); //프로세스 시작 정보를 담은 객체 생성
                    Process p = new Process();
                    p.StartInfo = info;
                    p.Start();
                }

                updateUI(() => { Close(); });
            });
        }

        /// <summary>
        /// Waits one second, then overwrites the launcher with the copy in ./Temp and removes
        /// ./Temp. Returns true also when no staged copy exists, so the launcher is restarted
        /// either way; any exception goes to debug output and returns false, which skips the
        /// restart.
        /// </summary>
        public async Task<bool> updateAsync()
        {
            try
            {
                await Task.Delay(1000);
                if (File.Exists("./Temp/New Jalvoro CAD Launcher.exe"))
                {
                    //파일 복사, 이것도 오래걸릴지 몰라서 우선 UI는 돌아가게...
                    File.Copy("./Temp/New Jalvoro CAD Launcher.exe", "./New Jalvoro CAD Launcher.exe", true);

                    File.Delete("./Temp/New Jalvoro CAD Launcher.exe");
                    Directory.Delete("./Temp", true);
                }
                return true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("런처 업데이터 예외 : " + ex.ToString());
                return false;
            }

        }

        /// <summary>
        /// Runs action synchronously on the application's UI thread.
        /// </summary>
        private void updateUI(Action action) => Application.Current.Dispatcher.Invoke(action);
    }

}
