/*
 * Runs the launcher window: it checks folder rights, single-instance state, free space and
 * internet, then updates the launcher or client before letting the user start the client. The
 * constructor and Window_Loaded do the synchronous preflight checks and then call startProcess.
 * startProcess runs on a worker thread and does these steps in order: service state, notice page,
 * banner, launcher update, popup notice, client download, cleanup, and finally it enables the
 * start button. Every UI change from that thread goes through updateUI, which blocks on the
 * dispatcher. The navigation buttons drive the loaded notice page by clicking elements by id in
 * noticeDoc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Navigation;
using mshtml;
using App;
using App.NewCAD;
using App.NewCAD.Launcher;
using System.IO;
using System.Net;
using System.Windows.Threading;
using System.Security.AccessControl;

namespace Launcher
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// These names serve three uses: appending ".exe" gives the file that is run or downloaded,
        /// the bare name is checked with IsRunningProcess and WaitCloseProcessAsync, and
        /// ClientFullname also builds the client's "_Data" folder path during cleanup.
        /// </summary>
        const string ClientFullname = "New Jalvoro CAD";
        const string LauncherFullname = "New Jalvoro CAD Launcher";
        const string UpdaterFullname = "New Jalvoro CAD Updater";

        /// <summary>
        /// Plain holder for four strings per server; the constructor copies the arguments as given,
        /// with no checks, and null stays null.
        /// </summary>
        public class ServerInfo
        {
            public string name = null;
            public string api = null;
            public string asset = null;
            public string render = null;
            public ServerInfo(string name, string api, string asset, string render)
            {
                this.name = name;
                this.api = api;
                this.asset = asset;
                this.render = render;
            }
        }
        /// <summary>
        /// Counts mouse-downs on the open trigger; SelectServerPanelOpenTrigger_MouseDown resets it
        /// to 0 on the third press, so it only cycles 0, 1, 2.
        /// </summary>
        int SelectServerPanelOpenTriggerCount = 0;

        /// <summary>
        /// Set only in startProcess when the popup notice request returns a value other than "0";
        /// PopupButton_Click shows the popup only while this is true.
        /// </summary>
        bool isPopupNotice = false;

        /// <summary>
        /// Both bars are built in Window_Loaded with a finishValue of 100, and downloadClientAsync
        /// swaps that for byte counts: the file's compressed size for currProgressBar and the sum
        /// of all sizes for totalProgressBar.
        /// </summary>
        private HorizontalProgressBar currProgressBar = null;
        private HorizontalProgressBar totalProgressBar = null;

        /// <summary>
        /// Both are created on the UI thread inside startProcess; the navigation buttons are
        /// enabled only after the notice load step, so their handlers run after notice has been
        /// assigned there.
        /// </summary>
        OverlayWebBrowser banner = null;
        OverlayWebBrowser notice = null;

        /// <summary>
        /// Captured in each browser's LoadCompleted handler; the Goto methods and page buttons use
        /// ?. on noticeDoc, so a click before the notice document exists does nothing.
        /// </summary>
        HTMLDocument bannerDoc = null;
        HTMLDocument noticeDoc = null;

        /// <summary>
        /// Runs before any UI exists. If the working folder lacks the listed rights, the window
        /// either reports an error or relaunches itself elevated. In both cases it returns before
        /// InitializeComponent.
        /// </summary>
        public MainWindow()
        {
            // The launcher later creates ./Temp, writes and deletes .zip files, and unzips into
            // the working folder, so it needs write, append, attribute and delete rights there.
            const FileSystemRights dirRight = FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.WriteExtendedAttributes | FileSystemRights.WriteAttributes | FileSystemRights.Delete;
            DirectoryEx.SetCurrentDirectory("");
            if (Helper.HasDirectoryPermission(Directory.GetCurrentDirectory(), dirRight) == false)
            {
                // An elevated process that still lacks the rights can't gain them by relaunching,
                // so it shows the error with close=true instead of looping through
                // RunProcessAsAdmin.
                if (Helper.IsAdministrator())
                {
                    showErrorMessageBox("현재 폴더에는 컨트롤 권한이 없습니다.", "Error", true);
                    return;
                }

                // Starts a new elevated copy with the same App.Args and closes this one; the
                // return skips InitializeComponent, so this instance never builds its controls.
                Helper.RunProcessAsAdmin(LauncherFullname + ".exe", App.Args);
                Close();
                return;
            }
            InitializeComponent();
        }

        /// <summary>
        /// Only writes start and end log entries.
        /// </summary>
        private void initSelectServer()
        {
            LoggerEx.Info("initSelectServer : 시작");

            LoggerEx.Info("initSelectServer : 종료");
        }

        /// <summary>
        /// Each failed check shows a closing error and returns before the progress bars are built,
        /// so startProcess never runs in that case.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoggerEx.Info("Window_Loaded : 시작");

            Title = LauncherFullname;

            if (LauncherHelper.IsRunningProcess(LauncherFullname))
            {
                showErrorMessageBox(LauncherFullname + "가 실행중입니다.\n 종료 후에 다시 실행해 주십시오.", "Warning", true);
                return;
            }
            LoggerEx.Info($"IsRunningProcess : {LauncherFullname}")
;

            if (LauncherHelper.IsRunningProcess(ClientFullname))
            {
                showErrorMessageBox(ClientFullname + "가 실행중입니다.\n 종료 후에 다시 실행해 주십시오.", "Warning", true);
                return;
            }
            LoggerEx.Info($"IsRunningProcess : {ClientFullname}");

            // Compares free space on the current drive with a fixed minimum; the log line after it
            // records that minimum, not the measured free space.
            if (DriveEx.GetCurrentDriveAvailableFreeSpace() < LauncherHelper.MIN_DRIVE_AVAILABLE_FREE_SPACE)
            {
                showErrorMessageBox("드라이브 용량이 부족합니다.\n 계속하려면 " + Helper.BytesToReadableString(LauncherHelper.MIN_DRIVE_AVAILABLE_FREE_SPACE) + "이상 드라이브 용량이 필요합니다.", "Warning", true);
                return;
            }
            LoggerEx.Info($"GetCurrentDriveAvailableFreeSpace : {LauncherHelper.MIN_DRIVE_AVAILABLE_FREE_SPACE}");

            // The connection test runs only when App.InternetCheck is true; otherwise the launcher
            // goes straight on to the server requests.
            if (App.InternetCheck == true)
            {
                if (Internet.IsConnection() == false)
                {
                    showErrorMessageBox("인터넷 연결을 확인해 주세요.", "Warning", true);
                    return;
                }
                LoggerEx.Info("인터넷 연결 확인 : 연결됨");
            }

            // currProgressBar gets null for its amount text, so only totalProgressBar writes to
            // currDownloadAmountText; downloadClientAsync also sets that text itself.
            currProgressBar = new HorizontalProgressBar(null, currPercentText, currProgressImage);
            totalProgressBar = new HorizontalProgressBar(currDownloadAmountText, totalPercentText, totalProgressImage);

            currProgressBar.finishValue = 100;
            totalProgressBar.finishValue = 100;

            // update(0) with a finishValue of 100 shows both bars as empty until download sizes
            // are known.
            currProgressBar.update(0);
            totalProgressBar.update(0);

            // These stay disabled until startProcess loads the notice page (navigation buttons) or
            // finishes the update steps (start button).
            homeButton.IsEnabled = false;
            noticeBorder.IsEnabled = false;
            eventButton.IsEnabled = false;
            exampleButton.IsEnabled = false;
            noticePrevPageButton.IsEnabled = false;
            noticeNextPageButton.IsEnabled = false;
            startButton.IsEnabled = false;

            // Returns at once, because the work runs on a thread-pool task and Window_Loaded
            // finishes without waiting.
            startProcess();
        }

        private void startProcess()
        {
            // Each step shows an error and returns from the lambda on failure. A return ends the
            // task normally, so only exceptions that escape a step reach the OnlyOnFaulted
            // continuation below.
            Task.Run(async () =>
            {
                LoggerEx.Info("startProcess : 시작");
                Result result = null;

                #region 1. 점검중인지 확인한다.
                LoggerEx.Info($"서비스 상태 확인: 시작");
                // A failed request shows its message with close=false, so the window stays open
                // but all buttons stay disabled. On success, result.value is kept and checked
                // after the notice page loads.
                result = await LauncherHelper.InactiveServiceAsync(Config.Instance.httpsServer.address);
                if (result.success == false)
                {
                    showErrorMessageBox(result.value, "Error", false);
                    return;
                }
                LoggerEx.Info("어셋서버 접속 성공");


                ResultFiles resultFiles;
                try
                {
                    bool response = false;
                    // updateUI blocks until the lambda finishes on the UI thread. The handler is
                    // attached before Navigate so completion can't be missed, and the worker then
                    // polls the captured response flag every 10 ms.
                    updateUI(() =>
                    {
                        notice = new OverlayWebBrowser(noticeBorder);
                        Task.Delay(10);
                        notice.Init(true);
                        notice.WebBrowser.LoadCompleted += (sender, e) =>
                        {
                            notice.Open();
                            noticeDoc = notice.WebBrowser.Document as HTMLDocument;
                            response = true;
                        };
                        notice.WebBrowser.Navigate(new Uri(Config.Instance.httpsServer.address + "/LauncherView/note"));
                    });

                    while (response == false)
                    {
                        await Task.Delay(10);
                    }

                    LoggerEx.Info("공지사항 로드 성공");

                    // A service value of "false" ends the sequence here, after the notice page has
                    // loaded but before the navigation and start buttons are enabled.
                    if (result.value.Equals("false", StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }
                    LoggerEx.Info("서비스 점검중 패스");

                }
                catch (Exception e)
                {
                    LoggerEx.Info($"오류 : {e}");
                }
                #endregion


                // Enables navigation and calls GotoHome directly with a null sender, so it marks
                // the home button and clicks the page's patch note button without unsubscribing
                // any handler.
                updateUI(() =>
                {
                    homeButton.IsEnabled = true;
                    noticeBorder.IsEnabled = true;
                    eventButton.IsEnabled = true;
                    exampleButton.IsEnabled = true;
                    noticePrevPageButton.IsEnabled = true;
                    noticeNextPageButton.IsEnabled = true;

                    GotoHome();
                });
                LoggerEx.Info("UI 활성");

                // The banner load is started but not awaited here. Only the popup step waits on
                // bannerResponse; if setup throws, the flag is forced true so that wait can't
                // block.
                bool bannerResponse = false;
                try
                {
                    updateUI(() =>
                    {
                        banner = new OverlayWebBrowser(bannerBorder);
                        Task.Delay(10);
                        banner.Init(true);
                        Uri uri_ = new Uri(Config.Instance.httpsServer.address + "/LauncherView/banner");
                        banner.WebBrowser.LoadCompleted += (sender, e) =>
                        {
                            banner.Open();
                            bannerDoc = banner.WebBrowser.Document as HTMLDocument;
                            bannerResponse = true;
                        };
                        banner.WebBrowser.Navigate(uri_);
                    });
                    LoggerEx.Info("베너 로드");
                }
                catch (Exception e)
                {
                    LoggerEx.Info($"오류 : {e}");
                    bannerResponse = true;
                }

                #region 1. 런처의 업데이트가 필요한지 확인한다.
                // A value of "true" means the launcher must be replaced. Any other successful
                // value skips this region and continues to the popup notice.
                result = await LauncherHelper.NeedUpdateLauncherAsync(Config.Instance.httpsServer.address);
                if (result.success == false)
                {
                    showErrorMessageBox(result.value, "Error");
                    return;
                }
                LoggerEx.Info("런처 버전 얻기 성공");

                string saveName;
                if (result.value.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    LoggerEx.Info("런처 패치가 필요함");

                    // The new launcher is saved as ./Temp/<launcher>.exe. The updater is then
                    // started with the same App.Args, and this window closes, which skips the
                    // popup, client update and cleanup steps.
                    saveName = "./Temp/" + LauncherFullname + ".exe";
                    DirectoryEx.CreateDirectoryByFilePath(saveName);

                    result = await LauncherHelper.RequestFileAsync(new Uri(Config.Instance.httpsServer.address + "/Launcher/download?filename=/Launcher/" + LauncherFullname + ".exe"), "런처 다운로드 실패", saveName);
                    if (result.success == false)
                    {
                        showErrorMessageBox(result.value, "Error");
                        return;
                    }
                    await Task.Delay(1000);
                    LoggerEx.Info("런처 다운로드 성공");

                    // Fails with the given message if the updater process is still running; only
                    // then is the updater started, so two updaters never overlap from this path.
                    result = await LauncherHelper.WaitCloseProcessAsync(UpdaterFullname, UpdaterFullname + "를 종료 후에 다시 실행해 주십시오.", 10000);
                    if (result.success == false)
                    {
                        showErrorMessageBox(result.value, "Error");
                        return;
                    }

                    updateUI(() =>
                    {
                        Helper.RunProcessAsAdmin(UpdaterFullname + ".exe", App.Args);
                        LoggerEx.Info("런처 업데이트를 위해 런처 종료");
                        Close();
                    });

                    return;
                }
                #endregion

                #region 2. 팝업공지
                // Any value other than "0" turns the popup on. Exceptions are logged,
                // bannerResponse is forced true, and the client update step still runs.
                try
                {
                    result = await LauncherHelper.NeedPopupNoticeAsync(Config.Instance.httpsServer.address);
                    if(result.success == false)
                    {
                        showErrorMessageBox(result.value, "Error");
                        return;
                    }
                    else if(result.value != "0")
                    {
                        isPopupNotice = true;
                    }

                    LoggerEx.Info("팝업공지 얻기 성공");

                    if(isPopupNotice)
                    {
                        // The hide-for-today flag is cleared once the day-of-year differs from the
                        // stored one. Example: hidden on day 45 and launched on day 46, the flag
                        // is cleared and the popup shows; launched again on day 45, it stays
                        // hidden.
                        if(Config.Instance.launcher.todayHidePopup == true)
                        {
                            if(DateTime.Now.DayOfYear != Config.Instance.launcher.todayHidePopupDay)
                            {
                                Config.Instance.launcher.todayHidePopup = false;
                            }
                        }

                        if(Config.Instance.launcher.todayHidePopup == false)
                        {
                            // Waits for the banner page so the popup appears after the banner has
                            // loaded.
                            while(bannerResponse == false)
                            {
                                await Task.Delay(10);
                            }

                            updateUI(() =>
                            {
                                // The popup is owned by this window and shown modeless with Show,
                                // so the worker continues straight on to the client update.
                                PopupNotice popupNotice = new PopupNotice();
                                popupNotice.Owner = this;
                                popupNotice.Show();
                            });
                        }
                    }
                }
                catch (Exception e)
                {
                    LoggerEx.Info($"오류 : {e}");
                    bannerResponse = true;
                }
                #endregion

                #region 3. 클라이언트의 업데이트가 필요한지 확인한다.
                // Returns a success flag, a "true"/other value and the list of files to fetch; a
                // failure closes the launcher after the message.
                resultFiles = await LauncherHelper.NeedUpdateClientAsync(Config.Instance.httpsServer.address);
                if (resultFiles.success == false)
                {
                    showErrorMessageBox(resultFiles.value, "Error", true);
                    return;
                }
                LoggerEx.Info("클라이언트 버전 얻기 성공");

                if (resultFiles.value.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    LoggerEx.Info("클라이언트 다운로드가 필요함");

                    result = await downloadClientAsync(resultFiles.files);
                    if (result.success == false)
                    {
                        showErrorMessageBox(result.value, "Error", true);
                        return;
                    }
                }
                #endregion

                #region 삭제 대상 삭제
                // This cleanup runs whether or not a download happened: it removes one plugin file
                // under the client's _Data folder, the ./Temp folder and every .zip left in the
                // working folder.
                string deleteTargetFile = ".\\" + ClientFullname + "_Data\\Plugins\\user32.dll";
                if (File.Exists(deleteTargetFile))
                {
                    File.Delete(deleteTargetFile);
                }

                DirectoryEx.DeleteDirectory("./Temp", false);
                FileEx.DeleteFiles("./", ".zip");
                LoggerEx.Info("불필요한 파일들 삭제 완료");
                #endregion

                // The last step; the start button only becomes usable after every earlier step has
                // passed without returning.
                updateUI(() =>
                {
                    startButton.IsEnabled = true;
                    startButtonText.Visibility = Visibility.Visible;
                    startButtonSpinner.Visibility = Visibility.Hidden;
                    LoggerEx.Info("시작버튼 활성");
                });
            }).ContinueWith(task =>
            {
                // Logs the first inner exception and shows its message with close=true, so an
                // unexpected exception on the worker ends the launcher.
                LoggerEx.Error(task.Exception.InnerException);
                showErrorMessageBox(task.Exception.InnerException.Message, "Error", true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }
        private async Task<Result> downloadClientAsync(List<DownloadFileInfo> files)
        {
            byte[] downloadBuffer = new byte[4096];

            Result result = new Result(false, "다운로드 중에 서버와 연결이 끊겼습니다.\n 종료 후 다시 실행해 주십시오.");

            #region 전체 다운로드 정보를 작성한다
            // Sizes come from each entry's comp field. Example: entries of 1000 and 3000 bytes
            // give totalGoalBytes 4000, which becomes the total bar's finishValue.
            long totalGoalBytes = files.Sum(info => info.comp);
            long totalDownBytes = 0;

            totalProgressBar.finishValue = totalGoalBytes;
            totalProgressBar.update(totalDownBytes);

            updateUI(() => totalDownloadAmountText.Text = Helper.BytesToReadableString(totalGoalBytes));
            LoggerEx.Info("다운로드 목록 작성");
            #endregion

            //남은 용량 체크
            if (DriveEx.GetCurrentDriveAvailableFreeSpace() < totalGoalBytes)
            {
                // Free space is checked against the summed comp sizes only, before any file is
                // fetched; on failure nothing is downloaded.
                result.value = "드라이브 용량이 부족합니다.\n 계속하려면 " + Helper.BytesToReadableString(totalGoalBytes) + "이상 추가 용량이 필요합니다.";
                return result;
            }
            LoggerEx.Info("로컬저장소 용량 체크");

            #region 모든 파일을 다운로드한다
            foreach (var info in files)
            {
                // The per-file bar is rescaled to this file's comp size and reset to 0 before each
                // file.
                long endOfBytes = info.comp;
                long currDownBytes = 0;

                currProgressBar.finishValue = endOfBytes;
                currProgressBar.update(currDownBytes);
                updateUI(() => currDownloadAmountText.Text = Helper.BytesToReadableString(totalDownBytes));

                //전체 다운로드 파일 시간을 보여주기 위한 변수들
                double startSeconds = DateTimeEx.now();
                double prevSeconds = startSeconds;
                // The remaining-time text is refreshed at most once per this many seconds, not on
                // every chunk.
                double minSecondsForUpdateTimeUi = 1;

                string file = info.file + ".zip";
                string saveName = "./" + file;
                bool response = false;
                bool success = true;
                try
                {
                    // OpenRead and Read are blocking calls, so this loop holds the worker thread
                    // until the file is fully read.
                    using (WebClient client = new WebClient())
                    {
                        var assetFileUri = new Uri(Config.Instance.httpsServer.address + "/assets/Clients/" + file);

                        using (Stream stream = client.OpenRead(assetFileUri))
                        {
                            DirectoryEx.CreateDirectoryByFilePath(saveName);
                            using (FileStream fileStream = File.Create(saveName))
                            {
                                int readCount = 0;
                                while ((readCount = stream.Read(downloadBuffer, 0, downloadBuffer.Length)) != 0)
                                {
                                    fileStream.Write(downloadBuffer, 0, readCount);

                                    // 현재 파일, 전체 파일의 다운로드 현황을 갱신한다
                                    currDownBytes += readCount;
                                    // Each chunk also calls updateUI, which waits for the UI
                                    // thread, so download speed is tied to dispatcher round-trips
                                    // of one 4 KB chunk each.
                                    currProgressBar.update(currDownBytes);

                                    totalDownBytes += readCount;
                                    updateUI(() =>
                                    {
                                        currDownloadAmountText.Text = Helper.BytesToReadableString(totalDownBytes);
                                    });
                                    currProgressBar.update(currDownBytes);
                                    totalProgressBar.update(totalDownBytes);

                                    //시간계산
                                    double currSeconds = DateTimeEx.now();
                                    if ((currSeconds - prevSeconds) >= minSecondsForUpdateTimeUi)
                                    {
                                        // Elapsed time for this file times total bytes left,
                                        // divided by this file's bytes so far, capped at 43200 s
                                        // (12 hours). Example: 10 s elapsed, 1000 bytes of this
                                        // file read, 3000 total left gives 30 s.
                                        var remSeconds = Math.Min(((currSeconds - startSeconds) * (totalGoalBytes - totalDownBytes) / currDownBytes), 43200d);
                                        var dt = DateTimeEx.secondsToDateTime((long)remSeconds);
                                        // The seconds are turned into a DateTime and shown as
                                        // hours, minutes and seconds; the 12-hour cap keeps HH
                                        // within one day.
                                        updateUI(() => remainingTimeText.Text = dt.ToString("HH : mm : ss"));
                                        prevSeconds = currSeconds;
                                    }
                                }
                            }
                        }
                        // Set only after the file stream and web stream are disposed, so the zip
                        // is closed before it is unzipped.
                        response = true;
                    }
                }
                catch (Exception e)
                {
                    LoggerEx.Info(e);

                    // On any exception the partial zip is deleted and the message is returned.
                    // Files unzipped earlier in the loop stay in place.
                    result.success = false;
                    result.value = e.Message;

                    //불완전한 파일 삭제
                    if (File.Exists(saveName))
                    {
                        File.Delete(saveName);
                    }

                    return result;
                }

                //파일이 다 다운로드 될때까지 기다리기 위해서 [await Task.Delay(10);] 사용
                //이렇게 안하고 동기작업으로 하면, 다음 클라이언트 파일을 받아올때 아직 해당 파일이 다운로는 중이므로 파일이 열려있음. 따라서 write가 안됨
                while (response == false)
                {
                    await Task.Delay(10);

                    if (success == false)
                    {
                        return result;
                    }
                }

                if (File.Exists(saveName))
                {
                    // Unzips into ./<info.file> and deletes the zip, so the later cleanup of .zip
                    // files finds only leftovers.
                    FileEx.WriteUnzip(saveName, "./" + info.file);
                    File.Delete(saveName);
                }
            }
            #endregion

            // Forces both bars to their end values and the time text to zero, even if the byte
            // counts differ from the comp sizes.
            currProgressBar.update(currProgressBar.finishValue);
            totalProgressBar.update(totalProgressBar.finishValue);

            updateUI(() => remainingTimeText.Text = "00 : 00 : 00");
            updateUI(() => totalDownloadAmountText.Text = Helper.BytesToReadableString(totalGoalBytes));

            result.success = true;
            return result;
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Starts a window drag on any left-button press that reaches the window.
            DragMove();
        }
        private void PopupButton_Click(object sender, RoutedEventArgs e)
        {
            // Shows the popup only if the notice request reported one; each click opens a new
            // owned, modeless window.
            if(isPopupNotice)
            {
                PopupNotice popupNotice = new PopupNotice();
                popupNotice.Owner = this;
                popupNotice.Show();
            }
        }
        /// <summary>
        /// If the browser has left the note page, GotoHome is attached to LoadCompleted and the
        /// browser goes back; GotoHome detaches itself on that call, so it runs once per click.
        /// </summary>
        private void HomeButton_Click(object sender, RoutedEventArgs e)
        {
            string note = "LauncherView/note";
            if (notice.WebBrowser.Source.PathAndQuery.EndsWith(note) == false)
            {
                notice.WebBrowser.LoadCompleted += GotoHome;
                notice.WebBrowser.GoBack();
            }
            else
            {
                GotoHome();
            }
        }
        /// <summary>
        /// A non-null sender means it was called as a LoadCompleted handler, which is the only case
        /// that unsubscribes. It then checks home alone among the four buttons and clicks the
        /// page's patch note element.
        /// </summary>
        private void GotoHome(object sender = null, NavigationEventArgs e = null)
        {
            if (sender != null)
            {
                notice.WebBrowser.LoadCompleted -= GotoHome;
            }

            homeButton.IsChecked = true;
            noticeButton.IsChecked = false;
            eventButton.IsChecked = false;
            exampleButton.IsChecked = false;

            noticeDoc?.getElementById("patchNotePageButton").click();
        }
        /// <summary>
        /// Same go-back-then-switch pattern as HomeButton_Click, ending in GotoNotice.
        /// </summary>
        private void NoticeButton_Click(object sender, RoutedEventArgs e)
        {
            string note = "LauncherView/note";
            if (notice.WebBrowser.Source.PathAndQuery.EndsWith(note) == false)
            {
                notice.WebBrowser.LoadCompleted += GotoNotice;
                notice.WebBrowser.GoBack();
            }
            else
            {
                GotoNotice();
            }
        }
        /// <summary>
        /// Marks the notice button alone and clicks the page element with id notePageButton.
        /// </summary>
        private void GotoNotice(object sender = null, NavigationEventArgs e = null)
        {
            if (sender != null)
            {
                notice.WebBrowser.LoadCompleted -= GotoNotice;
            }

            homeButton.IsChecked = false;
            noticeButton.IsChecked = true;
            eventButton.IsChecked = false;
            exampleButton.IsChecked = false;

            noticeDoc?.getElementById("notePageButton").click();
        }
        /// <summary>
        /// Same go-back-then-switch pattern, ending in GotoEvent.
        /// </summary>
        private void EventButton_Click(object sender, RoutedEventArgs e)
        {
            string note = "LauncherView/note";
            if (notice.WebBrowser.Source.PathAndQuery.EndsWith(note) == false)
            {
                notice.WebBrowser.LoadCompleted += GotoEvent;
                notice.WebBrowser.GoBack();
            }
            else
            {
                GotoEvent();
            }
        }
        /// <summary>
        /// Marks the event button alone and clicks the page element with id eventPageButton.
        /// </summary>
        private void GotoEvent(object sender = null, NavigationEventArgs e = null)
        {
            if (sender != null)
            {
                notice.WebBrowser.LoadCompleted -= GotoEvent;
            }

            homeButton.IsChecked = false;
            noticeButton.IsChecked = false;
            eventButton.IsChecked = true;
            exampleButton.IsChecked = false;

            noticeDoc?.getElementById("eventPageButton").click();
        }
        /// <summary>
        /// Same go-back-then-switch pattern, ending in GotoExample.
        /// </summary>
        private void ExampleButton_Click(object sender, RoutedEventArgs e)
        {
            string note = "LauncherView/note";
            if (notice.WebBrowser.Source.PathAndQuery.EndsWith(note) == false)
            {
                notice.WebBrowser.LoadCompleted += GotoExample;
                notice.WebBrowser.GoBack();
            }
            else
            {
                GotoExample();
            }
        }
        /// <summary>
        /// Marks the example button alone and clicks the page element with id examplePageButton.
        /// </summary>
        private void GotoExample(object sender = null, NavigationEventArgs e = null)
        {
            if (sender != null)
            {
                notice.WebBrowser.LoadCompleted -= GotoExample;
            }

            homeButton.IsChecked = false;
            noticeButton.IsChecked = false;
            eventButton.IsChecked = false;
            exampleButton.IsChecked = true;

            noticeDoc?.getElementById("examplePageButton").click();
        }
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// When the browser is off the note page, this returns to the home tab instead of paging;
        /// paging happens only on the note page itself.
        /// </summary>
        private void noticePrevPageButton_Click(object sender, RoutedEventArgs e)
        {
            string note = "LauncherView/note";
            if (notice.WebBrowser.Source.PathAndQuery.EndsWith(note) == false)
            {
                notice.WebBrowser.LoadCompleted += GotoHome;
                notice.WebBrowser.GoBack();
            }
            else
            {
                noticeDoc?.getElementById("prevPageButton").click();
            }
        }
        /// <summary>
        /// Same as the previous-page handler, but clicks nextPageButton when on the note page.
        /// </summary>
        private void noticeNextPageButton_Click(object sender, RoutedEventArgs e)
        {
            string note = "LauncherView/note";
            if (notice.WebBrowser.Source.PathAndQuery.EndsWith(note) == false)
            {
                notice.WebBrowser.LoadCompleted += GotoHome;
                notice.WebBrowser.GoBack();
            }
            else
            {
                noticeDoc?.getElementById("nextPageButton").click();
            }
        }
        private void SelectServerComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var serverInfo = e.AddedItems[0];
        }
        private void startButton_Click(object sender, RoutedEventArgs e)
        {
            LoggerEx.Info("시작버튼 클릭");
            // Disabling first means a second click can't launch the client again before Close
            // finishes.
            startButton.IsEnabled = false;

            // 클라이언트 시작.
            LoggerEx.Info("클라이언트 시작");
            // The client starts elevated with no arguments; App.Args are not passed on to it.
            Helper.RunProcessAsAdmin(ClientFullname + ".exe", "");

            // 런처 종료.
            LoggerEx.Info("런처 종료");
            Close();
        }
        /// <summary>
        /// Empty handler, so closing is never cancelled.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Can be called from any thread. The modal box is owned by this window and, with
        /// close=true, OK closes it. A worker caller waits until the user dismisses the box.
        /// </summary>
        private void showErrorMessageBox(string message, string title, bool close = true)
        {
            updateUI(() =>
            {
                if (MessageBox.Show(this, message, title, MessageBoxButton.OK) == MessageBoxResult.OK)
                {
                    if (close == true)
                    {
                        Close();
                    }
                }
            });
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous: a worker caller waits until the action finishes, and a
        /// call already on the UI thread runs inline.
        /// </summary>
        private void updateUI(Action action)
        {
            App.Current.Dispatcher.Invoke(action);
        }

        private void SelectServerPanelOpenTrigger_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SelectServerPanelOpenTriggerCount++;
            // Wraps at 3, so the count never goes above 2.
            if (SelectServerPanelOpenTriggerCount >= 3)
            {
                SelectServerPanelOpenTriggerCount = 0;
            }
        }
    }
}
