/*
 * Shows a draggable notice window whose browser loads the popup page from the configured asset
 * server. Checking the hide-today box records the flag and the current day in the config, saves
 * it, and closes the window.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using App.NewCAD;

namespace Launcher
{
    /// <summary>
    /// PopupNotice.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PopupNotice : Window
    {
        

        public PopupNotice()
        {
            InitializeComponent();

            Uri url = new Uri(Config.Instance.assetServer.address + "/LauncherView/popup");
            notice.Navigate(url);
        }

        private void TodayHideCheckButton_Checked(object sender, RoutedEventArgs e)
        {
            Config.Instance.launcher.todayHidePopup = true;
            // Only the day of the year is stored, e.g. 45 for February 14, not the year.
            Config.Instance.launcher.todayHidePopupDay = DateTime.Now.DayOfYear;
            Config.Instance.save();
            this.Close();
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, so other buttons are ignored.
            if(e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                this.DragMove();
            }
        }
    }
}
