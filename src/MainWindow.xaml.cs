/*
 * Runs the tray-anchored main panel of a screenshot tool. The panel sits at the bottom-right of
 * the work area and hides itself after a short idle time. The constructor registers hotkeys,
 * applies the saved locale, queues an update check on the thread pool, wires the tray icon and
 * command bindings, and starts one-shot hint timers that show tray balloons for features not yet
 * used. The application-wide IsScreenshotOrSendingPhase flag connects the parts: capture commands
 * and drops set it, error paths here clear it, and auto-hide is held off while it is true. The
 * update flow stores the manifest in doc and reads it again when the user confirms.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using MagicScreenshotWPF.Core;
using System.Xml.Linq;

namespace MagicScreenshotWPF
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Idle limit counted in ticks of timerClosing, which ticks once per second. The check is
        /// strictly greater, so the counter must reach 11 before the window hides, which is about
        /// 11 seconds after the last reset.
        /// </summary>
        private const int _timeAfterLastMouseOver_init = 10;
        /// <summary>
        /// One-second auto-hide timer. The constructor and the visible branch of
        /// wndMain_IsVisibleChanged start it, and the hidden branch stops it.
        /// </summary>
        private DispatcherTimer timerClosing = new DispatcherTimer();
        /// <summary>
        /// Ticks since the last mouse activity or visibility change. UpdateTimeAfterMouseOver sets
        /// it back to zero.
        /// </summary>
        private int timeAfterLastMouseOver = 0;

        /// <summary>
        /// One-shot hint timers. Each handler stops its own timer on the first tick, so each hint
        /// appears at most once per run.
        /// </summary>
        private DispatcherTimer timerToShowNotifyIconHotkeys = new DispatcherTimer();
        private DispatcherTimer timerToShowNotifyIconHotkeyUpload = new DispatcherTimer();
        private DispatcherTimer timerToShowNotifyIconDragDropUpload = new DispatcherTimer();
        private DispatcherTimer timerToShowNotifyIconHotkeyAltPrtScr = new DispatcherTimer();

        /// <summary>
        /// Address opened by a balloon click. While it is empty, a balloon click toggles the window
        /// instead.
        /// </summary>
        private string openPageClickOnBalloon = string.Empty;

        /// <summary>
        /// Update manifest that ShowUpdateDialog stores and windowUpdate_Update later passes to the
        /// updater. It starts as a document with no root.
        /// </summary>
        private XDocument doc = new XDocument();

        /// <summary>
        /// Order matters here: hotkeys and culture come first, then the XAML, then everything that
        /// touches XAML-created elements such as MyNotifyIcon.
        /// </summary>
        public MainWindow()
        {
            ((App)Application.Current).RegisterHotKeys();

            // CultureInfo throws for an unknown locale name. The error is logged, and the thread
            // keeps its previous culture.
            try
            {
                // The chained assignment gives the formatting culture and the UI culture the same
                // locale, so resource strings and number or date formats agree.
                System.Threading.Thread.CurrentThread.CurrentCulture =
                System.Threading.Thread.CurrentThread.CurrentUICulture =
                new System.Globalization.CultureInfo(MagicScreenshotWPF.Core.Settings.Instance.sLocale);
            }
            catch (Exception e)
            {
                // Culture errors are only reported, never shown, so a bad locale setting never
                // stops startup.
                ServiceTools.WriteToWebService("MainWindow/ctor : Error during set culture '" + Core.Settings.Instance.sLocale + "'", e);
            }

            // The check runs on a pool thread so a slow network cannot hold up the window. Its
            // callback, ShowUpdateDialog, can therefore arrive off the UI thread, which is why
            // that method marshals.
            if (MagicScreenshotWPF.Core.Settings.Instance.bAutoUpdate)
            {
                ThreadPool.QueueUserWorkItem(w => Updater.CheckForUpdate(ShowUpdateDialog));
            }

            // MyNotifyIcon and the other named elements exist only after this call, so the tray
            // wiring below must follow it.
            InitializeComponent();

            // A balloon click opens a pending page if one is set. Right press, left press and
            // double click all go to ShowMainWindow and toggle visibility.
            MyNotifyIcon.TrayBalloonTipClicked += new RoutedEventHandler(MyNotifyIcon_TrayBalloonTipClicked);
            MyNotifyIcon.TrayLeftMouseDown += new RoutedEventHandler(MyNotifyIcon_TrayLeftMouseDown);
            MyNotifyIcon.TrayMouseDoubleClick += new RoutedEventHandler(MyNotifyIcon_TrayMouseDoubleClick);
            MyNotifyIcon.TrayRightMouseDown += new RoutedEventHandler(MyNotifyIcon_TrayRightMouseDown);

            try
            {
                // BeginInit/EndInit bracket the property set so the image loads once, from the
                // packed application resource. On failure the window keeps its default icon.
                BitmapImage bImg = new BitmapImage();
                bImg.BeginInit();
                bImg.UriSource = new Uri("pack://application:,,,/Icons/butterfly1.ico");
                bImg.EndInit();
                this.Icon = bImg;
            }
            catch (Exception e)
            {
                ServiceTools.WriteToWebService("MainWindow/ctor : Error during set icon", e);
            }

            // Manual placement in the bottom-right corner of the work area, which excludes the
            // taskbar. For example, with a 1920×1040 work area and a 300×200 window, Left = 1620
            // and Top = 840.
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            this.Left = System.Windows.SystemParameters.WorkArea.Width - this.Width;
            this.Top = System.Windows.SystemParameters.WorkArea.Height - this.Height;

            //Timer to hide the window after the last mouse over
            timerClosing.Interval = new TimeSpan(0, 0, 0, 1, 0);
            // Ticks begin at construction, before the window is first shown. The idle count then
            // carries on from whatever state the window is in.
            timerClosing.Tick += new EventHandler(timerClosing_Tick);
            timerClosing.Start();

            //CommandBindings
            CommandBinding bindingClose = new CommandBinding(ApplicationCommands.Close);
            // Each binding routes a command used in the XAML or by hotkeys to its handler below.
            // Without the binding, the command would stay disabled.
            bindingClose.Executed += new ExecutedRoutedEventHandler(bindingClose_Executed);
            this.CommandBindings.Add(bindingClose);

            CommandBinding bindingSettings = new CommandBinding(DataCommands.Settings);
            bindingSettings.Executed += new ExecutedRoutedEventHandler(bindingSettings_Executed);
            this.CommandBindings.Add(bindingSettings);

            CommandBinding bindingUpload = new CommandBinding(DataCommands.Upload);
            bindingUpload.Executed += new ExecutedRoutedEventHandler(bindingUpload_Executed);
            this.CommandBindings.Add(bindingUpload);

            CommandBinding bindingHistory = new CommandBinding(DataCommands.History);
            bindingHistory.Executed += new ExecutedRoutedEventHandler(bindingHistory_Executed);
            this.CommandBindings.Add(bindingHistory);

            CommandBinding bindingScreenshot = new CommandBinding(DataCommands.Screenshot);
            bindingScreenshot.Executed += new ExecutedRoutedEventHandler(bindingScreenshot_Executed);
            this.CommandBindings.Add(bindingScreenshot);

            CommandBinding bindingFragment = new CommandBinding(DataCommands.Fragment);
            bindingFragment.Executed += new ExecutedRoutedEventHandler(bindingFragment_Executed);
            this.CommandBindings.Add(bindingFragment);

            // The hints are staggered at 1, 2, 3 and 4 minutes so their balloons do not appear
            // together. A timer is started only while its feature is unused and, for the Alt and
            // Shift hotkeys, not marked as failed. Each tick checks again, because the user may
            // have used the feature in the meantime.
            if (!MagicScreenshotWPF.Core.Settings.Instance.bUsedCtrlPrintScreen && !MagicScreenshotWPF.Core.Settings.Instance.bUsedPrintScreen)
            {
                timerToShowNotifyIconHotkeys.Interval = new TimeSpan(0, 1, 0);
                timerToShowNotifyIconHotkeys.Tick += new EventHandler(timerToShowNotifyIconHotkeys_Tick);
                timerToShowNotifyIconHotkeys.Start();
            }

            if (!MagicScreenshotWPF.Core.Settings.Instance.bAltPrintScreenFailed && !MagicScreenshotWPF.Core.Settings.Instance.bUsedAltPrintScreen)
            {
                timerToShowNotifyIconHotkeyAltPrtScr.Interval = new TimeSpan(0, 2, 0);
                timerToShowNotifyIconHotkeyAltPrtScr.Tick += new EventHandler(timerToShowNotifyIconHotkeyAltPrtScr_Tick);
                timerToShowNotifyIconHotkeyAltPrtScr.Start();
            }

            if (!MagicScreenshotWPF.Core.Settings.Instance.bShiftPrintScreenFailed && !MagicScreenshotWPF.Core.Settings.Instance.bUsedShiftPrintScreen)
            {
                timerToShowNotifyIconHotkeyUpload.Interval = new TimeSpan(0, 3, 0);
                timerToShowNotifyIconHotkeyUpload.Tick += new EventHandler(timerToShowNotifyIconHotkeyUpload_Tick);
                timerToShowNotifyIconHotkeyUpload.Start();
            }

            if (!MagicScreenshotWPF.Core.Settings.Instance.bUsedDragDrop)
            {
                timerToShowNotifyIconDragDropUpload.Interval = new TimeSpan(0, 4, 0);
                timerToShowNotifyIconDragDropUpload.Tick += new EventHandler(timerToShowNotifyIconDragDropUpload_Tick);
                timerToShowNotifyIconDragDropUpload.Start();
            }
        }

        /// <summary>
        /// Opening the tray menu with a right click also toggles the window.
        /// </summary>
        void MyNotifyIcon_TrayRightMouseDown(object sender, RoutedEventArgs e)
        {
            ShowMainWindow();
        }

        void MyNotifyIcon_TrayMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            ShowMainWindow();
        }

        void MyNotifyIcon_TrayLeftMouseDown(object sender, RoutedEventArgs e)
        {
            ShowMainWindow();
        }

        void MyNotifyIcon_TrayBalloonTipClicked(object sender, RoutedEventArgs e)
        {
            ActionsByClickBalloon();
        }

        /// <summary>
        /// A pending page is opened once and then cleared, so the next balloon click falls back to
        /// toggling the window.
        /// </summary>
        private void ActionsByClickBalloon()
        {
            if (!string.IsNullOrEmpty(openPageClickOnBalloon))
            {
                ShellFolder.StartExternal(openPageClickOnBalloon);
                openPageClickOnBalloon = string.Empty;
            }
            else ShowMainWindow();
        }

        /// <summary>
        /// Only Hidden counts as closed here. Visible and Collapsed both lead to Hide, so a
        /// collapsed window is never shown by this toggle.
        /// </summary>
        private void ShowMainWindow()
        {
            if (this.Visibility == System.Windows.Visibility.Hidden) this.Show();
            else this.Hide();
        }

        /// <summary>
        /// Picks the hint text from which print-screen hotkeys registered. With neither failing,
        /// the full text is used. If only Ctrl+PrtScr failed, the PrtScr-only text is used; if only
        /// PrtScr failed, the Ctrl+PrtScr-only text. When both failed, no balloon is shown at all.
        /// </summary>
        private void timerToShowNotifyIconHotkeys_Tick(object sender, EventArgs e)
        {
            timerToShowNotifyIconHotkeys.Stop();

            string text = Properties.Resources._NotifyHotkeys;

            if (Settings.Instance.bCtrlPrintScreenFailed && Settings.Instance.bPrintScreenFailed)
            {

            }
            else
            {
                if (MagicScreenshotWPF.Core.Settings.Instance.bCtrlPrintScreenFailed) text = MagicScreenshotWPF.Properties.Resources._NotifyHotkeysOnlyPrtScr;
                else if (MagicScreenshotWPF.Core.Settings.Instance.bPrintScreenFailed) text = MagicScreenshotWPF.Properties.Resources._NotifyHotkeysOnlyCtrlPrtScr;

                // The feature may have been used during the minute before this tick, so the usage
                // flags are read again here.
                if (!MagicScreenshotWPF.Core.Settings.Instance.bUsedCtrlPrintScreen && !MagicScreenshotWPF.Core.Settings.Instance.bUsedPrintScreen)
                {
                    // DispatcherTimer ticks already run on the UI thread. Invoke here runs the
                    // call through that same dispatcher before the handler returns.
                    Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() =>
                    {
                        ShowBalloonTip(text);
                    }));
                }
            }
        }

        private void timerToShowNotifyIconHotkeyAltPrtScr_Tick(object sender, EventArgs e)
        {
            timerToShowNotifyIconHotkeyAltPrtScr.Stop();

            // Shows the silent-screenshot hint only if Alt+PrtScr registered and has never been
            // used.
            if (!MagicScreenshotWPF.Core.Settings.Instance.bAltPrintScreenFailed && !MagicScreenshotWPF.Core.Settings.Instance.bUsedAltPrintScreen)
            {
                if (Settings.Instance.sLocale == "ru") openPageClickOnBalloon = "http://screenshot-tips.example/2013/07/alt-prtscr.html";

                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() =>
                {
                    ShowBalloonTip(Properties.Resources._NotifyHotkeysSilentScreen);
                }));

                openPageClickOnBalloon = string.Empty;
            }
        }

        private void timerToShowNotifyIconHotkeyUpload_Tick(object sender, EventArgs e)
        {
            timerToShowNotifyIconHotkeyUpload.Stop();

            // Shows the upload-hotkey hint only if Shift+PrtScr registered and has never been
            // used.
            if (!MagicScreenshotWPF.Core.Settings.Instance.bShiftPrintScreenFailed && !MagicScreenshotWPF.Core.Settings.Instance.bUsedShiftPrintScreen)
            {
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() =>
                {
                    ShowBalloonTip(Properties.Resources._NotifyHotkeysUpload);
                }));
            }
        }

        private void timerToShowNotifyIconDragDropUpload_Tick(object sender, EventArgs e)
        {
            timerToShowNotifyIconDragDropUpload.Stop();

            // PrepareToSending sets bUsedDragDrop after a successful drop, which turns this hint
            // off.
            if (!MagicScreenshotWPF.Core.Settings.Instance.bUsedDragDrop)
            {
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() =>
                {
                    ShowBalloonTip(Properties.Resources._NotifyDragDrop);
                }));
            }
        }

        /// <summary>
        /// While a capture or send is in progress, the counter is held at zero so the window cannot
        /// hide mid-operation. Otherwise, once the counter passes the limit, the window hides if
        /// the pointer is outside it. If the pointer is still over it, the counter restarts. Hiding
        /// triggers wndMain_IsVisibleChanged, which stops this timer and resets the counter.
        /// </summary>
        private void timerClosing_Tick(object sender, EventArgs e)
        {
            if (!((App)Application.Current).IsScreenshotOrSendingPhase)
            {
                timeAfterLastMouseOver++;
                if (timeAfterLastMouseOver > _timeAfterLastMouseOver_init)
                {
                    if (!this.IsMouseOver) { this.Hide(); }
                    else
                    {
                        UpdateTimeAfterMouseOver();
                    }
                }
            }
            else
            {
                UpdateTimeAfterMouseOver();
            }
        }

        /// <summary>
        /// ShowDialog blocks until the history window closes. The main window is hidden for that
        /// time and shown again afterwards.
        /// </summary>
        private void bindingHistory_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            WindowHistory wndHistory = new WindowHistory();
            this.Hide();
            wndHistory.ShowDialog();
            this.Show();
        }

        /// <summary>
        /// The flag guard means a repeated command or hotkey is ignored while a capture or send is
        /// already running. The flag is set before the capture window opens, and this handler never
        /// clears it.
        /// </summary>
        private void bindingFragment_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            {
                if (!((App)Application.Current).IsScreenshotOrSendingPhase)
                {
                    ((App)Application.Current).IsScreenshotOrSendingPhase = true;
                    this.Hide();

                    WindowScreen wScreen = new WindowScreen(ScreenshotType.Part);
                    wScreen.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Same guard as the fragment capture, but asks WindowScreen for a full-screen shot.
        /// </summary>
        private void bindingScreenshot_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            {
                if (!((App)Application.Current).IsScreenshotOrSendingPhase)
                {
                    ((App)Application.Current).IsScreenshotOrSendingPhase = true;
                    this.Hide();

                    WindowScreen wScreen = new WindowScreen(ScreenshotType.Full);
                    wScreen.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Every failure is logged, shown to the user, and clears both the sending flag and the
        /// open-dialog flag so a new upload can start. The success path leaves both flags untouched
        /// here.
        /// </summary>
        private void bindingUpload_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            {
                try
                {
                    SaveScreenshotToFile.OpenAndPublishImageFromDisc();
                }
                catch (FileNotFoundException ex)
                {
                    ServiceTools.WriteToWebService("MainWindow/bindingUpload_Executed : file not found", ex);
                    System.Windows.MessageBox.Show(Properties.Resources._UploadFileErrorNotFound);
                    ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                    ((App)Application.Current).IsUploadOpenFileDialog = false;
                }
                catch (CannotAccessException ex)
                {
                    ServiceTools.WriteToWebService("MainWindow/bindingUpload_Executed : can't access", ex);
                    System.Windows.MessageBox.Show(Properties.Resources._UploadFileErrorCannotAccess);
                    ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                    ((App)Application.Current).IsUploadOpenFileDialog = false;
                }
                catch (UploadFileInvalidFormatException ex)
                {
                    ServiceTools.WriteToWebService("MainWindow/bindingUpload_Executed : invalid format", ex);
                    System.Windows.MessageBox.Show(Properties.Resources._UploadFileErrorInvalidFormat);
                    ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                    ((App)Application.Current).IsUploadOpenFileDialog = false;
                }
                catch (UploadFileInvalidExtentionException ex)
                {
                    ServiceTools.WriteToWebService("MainWindow/bindingUpload_Executed : invalid extention", ex);
                    // An invalid extension reuses the invalid-format message, so the user sees the
                    // same text for both cases.
                    System.Windows.MessageBox.Show(Properties.Resources._UploadFileErrorInvalidFormat);
                    ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                    ((App)Application.Current).IsUploadOpenFileDialog = false;
                }
                catch (Exception ex)
                {
                    ServiceTools.WriteToWebService("MainWindow/bindingUpload_Executed : can't send file by unknown reasons", ex);
                    System.Windows.MessageBox.Show(Properties.Resources._UploadFileErrorUknown);
                    ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                    ((App)Application.Current).IsUploadOpenFileDialog = false;
                }
            }
        }

        /// <summary>
        /// Modal settings window. The main window is hidden while it is open and shown again when
        /// it closes.
        /// </summary>
        private void bindingSettings_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            WindowSettings wSettings = new WindowSettings();
            this.Hide();
            wSettings.ShowDialog();
            this.Show();
        }

        /// <summary>
        /// Fades opacity from 1 to 0 over 0.2 s, then ends the process in OnFadeComplete. If
        /// building or starting the animation throws, the process is ended at once.
        /// </summary>
        private void bindingClose_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                Storyboard story = new Storyboard();

                DoubleAnimation OpacityAnim = new DoubleAnimation(1, 0, new Duration(TimeSpan.FromSeconds(0.2)));

                OpacityAnim.Completed += new EventHandler(OnFadeComplete);

                Storyboard.SetTargetName(OpacityAnim, this.Name);
                Storyboard.SetTargetProperty(OpacityAnim, new PropertyPath(Window.OpacityProperty));

                story.Children.Add(OpacityAnim);

                story.Begin(this);
            }
            catch
            {
                // Kill ends the process without the normal window closing or application shutdown
                // steps.
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Runs when the fade finishes and ends the whole process, including the tray icon.
        /// </summary>
        private void OnFadeComplete(Object sender, EventArgs e)
        {
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Entering the window and moving over it both restart the idle count, so the panel stays
        /// up while in use.
        /// </summary>
        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            UpdateTimeAfterMouseOver();
        }

        private void wndMain_MouseMove(object sender, MouseEventArgs e)
        {
            UpdateTimeAfterMouseOver();
        }

        private void UpdateTimeAfterMouseOver()
        {
            timeAfterLastMouseOver = 0;
        }

        /// <summary>
        /// Only hides the panel. The application keeps running in the tray.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            WindowAbout wAbout = new WindowAbout();
            this.Hide();
            wAbout.ShowDialog();
            this.Show();
        }

        /// <summary>
        /// Restarts the idle count on every visibility change. Showing the window starts the timer
        /// if it is stopped. Hiding stops the timer, and the first hide outside a capture or send
        /// shows a one-time balloon. bActivateProgram is then saved as true so that balloon never
        /// appears again.
        /// </summary>
        private void wndMain_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateTimeAfterMouseOver();

            if (this.Visibility == System.Windows.Visibility.Visible)
            {
                if (!timerClosing.IsEnabled)
                {
                    timerClosing.Start();
                }
            }
            // These are two separate checks rather than an else. A Collapsed window matches
            // neither, so the timer keeps its current state.
            if (this.Visibility == System.Windows.Visibility.Hidden)
            {
                timerClosing.Stop();

                if (!Settings.Instance.bActivateProgram && !((App)Application.Current).IsScreenshotOrSendingPhase)
                {
                    ShowBalloonTip(Properties.Resources._NotifyActivateMainWindow);

                    if (!MagicScreenshotWPF.Core.Settings.Instance.bActivateProgram)
                    {
                        MagicScreenshotWPF.Core.Settings.Instance.bActivateProgram = true;
                        MagicScreenshotWPF.Core.Settings.Instance.Save();
                    }
                }
            }
        }



        /// <summary>
        /// Callable from any thread. On the UI thread the notification is shown directly; elsewhere
        /// it is invoked on the dispatcher, and the caller waits for it. Errors are logged and
        /// swallowed, so callers never see an exception from showing a balloon.
        /// </summary>
        public void ShowBalloonTip(string text)
        {
            try
            {
                string title = "Magic Screenshot";

                if (Application.Current.Dispatcher.CheckAccess())
                {
                    MyNotifyIcon.ShowNotification(title, text, H.NotifyIcon.Core.NotificationIcon.Info);
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() =>
                    {
                        MyNotifyIcon.ShowNotification(title,
                            text,
                            H.NotifyIcon.Core.NotificationIcon.Info);
                    }));
                }
            }
            catch (Exception ex)
            {
                ServiceTools.WriteToWebService("MainWindow/ShowBalloonTip : tooltip is not shown", ex);
            }
        }

        /// <summary>
        /// The manifest is stored before the thread check, so doc holds it whether the call arrives
        /// on a pool thread or the UI thread. Off the UI thread, the method re-invokes itself on
        /// the dispatcher with the same arguments and the window is built there. The window's Title
        /// and Info are format templates that are filled with the name, the versions and the
        /// manifest date.
        /// </summary>
        private void ShowUpdateDialog(Version appVersion, Version newVersion, XDocument _doc)
        {
            doc = _doc;
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.Invoke(new Action<Version, Version, XDocument>(ShowUpdateDialog), new object[] { appVersion, newVersion, doc });
            }
            else
            {
                WindowUpdate window = new WindowUpdate();

                window.Update += new WindowUpdate.UpdateDelegate(windowUpdate_Update);

                window.Title = String.Format(window.Title, "Magic Screenshot", appVersion);
                // Reads the "info" element under the manifest root; the string cast gives null if
                // it is missing. The DateTime cast on "date" below throws if that element is
                // missing or not a valid XML date.
                window.MoreInfoLink = (string)doc.Root.Element("info");
                window.Info = String.Format(window.Info, newVersion, (DateTime)doc.Root.Element("date"));

                window.Show();
            }
        }

        /// <summary>
        /// Runs when the user confirms the update, using the manifest stored by ShowUpdateDialog.
        /// On success this window is closed after the updater launches. Each failure shows a
        /// message, logs it, increments iCrashedUpdate and saves settings, so repeated failures
        /// stay counted across runs.
        /// </summary>
        private void windowUpdate_Update()
        {
            try
            {
                Updater.LaunchUpdater(doc);
                this.Close();
            }
            catch (UpdaterManifestEmptyException)
            {
                MessageBox.Show("Update is failed. Manifest is empty");
                ServiceTools.WriteToWebService("MainWindow/windowUpdate_Update : manifest is empty");
                Core.Settings.Instance.iCrashedUpdate++;
                Core.Settings.Instance.Save();
            }
            catch (UpdaterManifestFileCannotBeSavedException ex)
            {
                MessageBox.Show("Update is failed. File '" + ex.Message + "' can't be saved, manifest = '" + ex.Manifest + "', inner ex='" + ex.InnerException + "'");
                ServiceTools.WriteToWebService("MainWindow/windowUpdate_Update : file '" + ex.Message + "' can't be saved, manifest = '" + ex.Manifest + "', inner ex='" + ex.InnerException + "'");
                Core.Settings.Instance.iCrashedUpdate++;
                Core.Settings.Instance.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Update is failed. Unknown reasons");
                ServiceTools.WriteToWebService("MainWindow/windowUpdate_Update : update is failed by unknown reasons", ex);
                Core.Settings.Instance.iCrashedUpdate++;
                Core.Settings.Instance.Save();
            }
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// The sending flag is raised before the data is inspected, and every path that sends
        /// nothing lowers it again. Only the first file of a multi-file drop is sent, with the
        /// default public or private choice from settings. On success the drag-and-drop feature is
        /// marked as used and saved.
        /// </summary>
        private void PrepareToSending(System.Windows.DragEventArgs e)
        {
            ((App)Application.Current).IsScreenshotOrSendingPhase = true;

            // Check if the Dataobject contains fileDrop type
            if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop))
            {
                // Extract the data from the DataObject-Container into a string array
                string[] FileList = (string[])e.Data.GetData(System.Windows.DataFormats.FileDrop);

                // An empty file list counts as a missing file: the not-found message is shown and
                // the flag is released.
                if (FileList.Count() == 0)
                {
                    ServiceTools.WriteToWebService("MainWindow/PrepareToSending : no files by unknown reasons");
                    System.Windows.MessageBox.Show(Properties.Resources._UploadFileErrorNotFound);
                    ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                }
                else
                {
                    // The failure handling matches bindingUpload_Executed: log, message, then
                    // clear both flags so the next drop or upload can start.
                    try
                    {
                        SaveScreenshotToFile.PrepareToSending(FileList[0], MagicScreenshotWPF.Core.Settings.Instance.isPublicByDefault);

                        if (!MagicScreenshotWPF.Core.Settings.Instance.bUsedDragDrop)
                        {
                            MagicScreenshotWPF.Core.Settings.Instance.bUsedDragDrop = true;
                            MagicScreenshotWPF.Core.Settings.Instance.Save();
                        }
                    }
                    catch (FileNotFoundException ex)
                    {
                        ServiceTools.WriteToWebService("MainWindow/PrepareToSending : file not found", ex);
                        System.Windows.MessageBox.Show(Properties.Resources._UploadFileErrorNotFound);
                        ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                        ((App)Application.Current).IsUploadOpenFileDialog = false;
                    }
                    catch (CannotAccessException ex)
                    {
                        ServiceTools.WriteToWebService("MainWindow/PrepareToSending : can't access", ex);
                        System.Windows.MessageBox.Show(Properties.Resources._UploadFileErrorCannotAccess);
                        ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                        ((App)Application.Current).IsUploadOpenFileDialog = false;
                    }
                    catch (UploadFileInvalidFormatException ex)
                    {
                        ServiceTools.WriteToWebService("MainWindow/PrepareToSending : invalid format", ex);
                        System.Windows.MessageBox.Show(Properties.Resources._UploadFileErrorInvalidFormat);
                        ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                        ((App)Application.Current).IsUploadOpenFileDialog = false;
                    }
                    catch (UploadFileInvalidExtentionException ex)
                    {
                        ServiceTools.WriteToWebService("MainWindow/PrepareToSending : invalid extention", ex);
                        System.Windows.MessageBox.Show(Properties.Resources._UploadFileErrorInvalidFormat);
                        ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                        ((App)Application.Current).IsUploadOpenFileDialog = false;
                    }
                    catch (Exception ex)
                    {
                        ServiceTools.WriteToWebService("MainWindow/PrepareToSending : can't send file by unknown reasons", ex);
                        System.Windows.MessageBox.Show(Properties.Resources._UploadFileErrorUknown);
                        ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                        ((App)Application.Current).IsUploadOpenFileDialog = false;
                    }
                }
            }
            // Anything but files, such as text, sends nothing and releases the sending flag.
            else ((App)Application.Current).IsScreenshotOrSendingPhase = false;
        }

        private void MyNotifyIcon_Drop(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Dropping files onto the panel starts a send of the first file.
        /// </summary>
        private void wndMain_Drop(object sender, System.Windows.DragEventArgs e)
        {
            PrepareToSending(e);
        }

        private void wndMain_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
