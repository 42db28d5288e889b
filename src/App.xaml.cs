/*
 * Runs the app as a single WPF instance, picks the main window or a first-run language window at
 * startup, and owns the global screenshot hot keys. Each Register method creates one HotKey bound
 * to the main window and hooks it to a handler. OnExit and the Unregister methods detach and
 * dispose each key and clear its field, so it can be registered again. Print Screen and Ctrl+Print
 * Screen open a capture window, and Shift+Print Screen uploads a file picked from disc. Alt+Print
 * Screen and Alt+S capture silently, save to Documents, record the file in the screenshots XML and
 * upload it to HostRESTful. IsScreenshotOrSendingPhase is shared state that the capture-window and
 * upload handlers check before doing anything.
 */
namespace MagicScreenshotWPF
{
    using MagicScreenshotWPF.Core;
    using Microsoft.Shell;
    using System;
    using System.Collections.Generic;
    using System.Deployment.Application;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Handlers;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Логика взаимодействия для App.xaml
    /// </summary>
    public partial class App : Application, ISingleInstanceApp
    {
        /// <summary>
        /// Key passed to SingleInstance so that a second launch does not start another copy of the
        /// application.
        /// </summary>
        private const string Unique = "MagicScreenshotWPF.exe";

        /// <summary>
        /// Ctrl+Print Screen key, which opens a partial-screen capture; null while unregistered.
        /// </summary>
        private HotKey hotCtrlPrntScrn;
        /// <summary>
        /// Plain Print Screen key, which opens a full-screen capture; null while unregistered.
        /// </summary>
        private HotKey hotPrntScrn;
        /// <summary>
        /// Shift+Print Screen key, which uploads an image from disc; null while unregistered.
        /// </summary>
        private HotKey hotUpload;
        /// <summary>
        /// Alt+Print Screen key for silent capture and upload; null while unregistered.
        /// </summary>
        private HotKey hotSilentSend;
        /// <summary>
        /// Alt+S key, which shares the silent-send handler with hotSilentSend; null while
        /// unregistered.
        /// </summary>
        private HotKey hotSilentSend2;
        /// <summary>
        /// While true, the Print Screen, Ctrl+Print Screen and Shift+Print Screen handlers ignore
        /// presses; the upload error paths reset it to false.
        /// </summary>
        private bool _isScreenshotOrSendingPhase = false;
        private bool _isUploadOpenFileDialog = false;
        private int _historyPageNumber = 0;
        /// <summary>
        /// Endpoint used both for the multipart POST of the silent upload and for the follow-up PUT
        /// of its metadata.
        /// </summary>
        private string _hostRESTful = "http://uploads.example/api/upload";
        /// <summary>
        /// Filled from the first command-line argument; when it is non-blank on a first start, the
        /// language window is skipped.
        /// </summary>
        private string _initLanguage = string.Empty;

        /// <summary>
        /// Only the first argument is kept. With null or empty args, InitLanguage stays
        /// string.Empty.
        /// </summary>
        public App(String[] args)
        {
            if (args != null && args.Count() > 0)
                InitLanguage = args[0];
        }

        public bool IsScreenshotOrSendingPhase
        {
            get { return _isScreenshotOrSendingPhase; }
            set { _isScreenshotOrSendingPhase = value; }
        }

        public bool IsUploadOpenFileDialog
        {
            get { return _isUploadOpenFileDialog; }
            set { _isUploadOpenFileDialog = value; }
        }

        public int HistoryPageNumber
        {
            get { return _historyPageNumber; }
            set { _historyPageNumber = value; }
        }

        public string HostRESTful
        {
            get { return _hostRESTful; }
            set { _hostRESTful = value; }
        }

        public string InitLanguage
        {
            get { return _initLanguage; }
            set { _initLanguage = value; }
        }

        /// <summary>
        /// WPF windows and COM objects such as the Shell.Application used for pinning need a
        /// single-threaded apartment on the main thread.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // False when another instance already holds the Unique key; this process then exits
            // without creating an App.
            if (SingleInstance<App>.InitializeAsFirstInstance(Unique))
            {
                var application = new App(args);

                application.InitializeComponent();
                // Blocks until the application shuts down, so Cleanup runs only after OnExit.
                application.Run();

                // Allow single instance code to perform cleanup operations
                SingleInstance<App>.Cleanup();
            }
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
           
        }

        /// <summary>
        /// No hot keys are registered here. The Register methods do nothing until GetMainWindow
        /// finds a MainWindow, so they must be called once one exists.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // firstStart false means setup is done, so the main window opens directly.
            if (Settings.Instance.firstStart == false)
            {
                MainWindow w = new MainWindow();
                w.Show();
            }
            else
            {
                var image = CaptureScreenshotV2.ToBitmapSource();

                // Old autostart entries are removed on a separate thread so the first window is
                // not held up.
                Thread thread = new Thread(AsyncDeleteOldVersionFromAutoStart);                
                thread.Start();
                                
                // A language given on the command line completes setup in one go: it enables
                // autostart, stores the locale and clears firstStart before the main window opens.
                if (!string.IsNullOrWhiteSpace(this.InitLanguage))
                {
                    ServiceTools.AddToAutoStart();

                    Settings.Instance.sLocale = this.InitLanguage;
                    Settings.Instance.firstStart = false;
                    Settings.Instance.dateOfFirstStart = DateTime.Now;
                    Settings.Instance.bAutoStart = true;
                    Settings.Instance.Save();

                    MainWindow w = new MainWindow();
                    w.Show();
                }                
                else
                {
                    // Without a language argument, the user picks one in WindowLanguage;
                    // firstStart stays true until something else clears it.
                    WindowLanguage win = new WindowLanguage();
                    win.Show();
                }
            }

            // Pinning runs on its own thread because it goes through shell COM calls and verb
            // enumeration.
            if (Settings.Instance.isPinToTaskbar)
            {
                var threadPin = new Thread(PinUnpinTaskBar);
                threadPin.Start();
            }
        }

        /// <summary>
        /// Any exception is swallowed. An exception left unhandled on this background thread would
        /// end the whole process.
        /// </summary>
        public void AsyncDeleteOldVersionFromAutoStart()
        {
            try
            {
                ServiceTools.DeleteOldVersionFromAutostart();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Thread entry point with no arguments, since ThreadStart cannot pass a bool. It always
        /// pins.
        /// </summary>
        public void PinUnpinTaskBar()
        {
            PinUnpinTaskBar(true);
        }

        /// <summary>
        /// Works only when the OS version string contains "6.1."; on other versions nothing
        /// happens. Errors are logged, not rethrown.
        /// </summary>
        public void PinUnpinTaskBar(bool pin)
        {            
            try
            {
                if(Environment.OSVersion.Version.ToString().IndexOf("6.1.") >= 0)
                {
                    // CodeBase is a URI, so it goes through Uri.LocalPath to get a file system
                    // path for the running executable.
                    string filename = new Uri(System.Reflection.Assembly.GetEntryAssembly().CodeBase).LocalPath;
                    if (File.Exists(filename))
                    {
                        dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("Shell.Application"));

                        string folderpath = Path.GetDirectoryName(filename);
                        string filenamepath = Path.GetFileName(filename);

                        // The executable is looked up as a shell item in its folder so that its
                        // context-menu verbs can be listed.
                        dynamic dir = shell.NameSpace(folderpath);
                        dynamic itm = dir.ParseName(filenamepath);
                        dynamic verbs = itm.Verbs();

                        for (int i = 0; i < verbs.Count(); i++)
                        {
                            dynamic verb = verbs.Item(i);
                            // Strips accelerator ampersands and lowercases the verb name. For
                            // example, "Pin to Tas&kbar" becomes "pin to taskbar".
                            string verbName = verb.Name.Replace("&", string.Empty).ToLower();

                            // Matches the exact English verb text, so a verb whose display name
                            // differs is not invoked.
                            if ((pin == true && verbName.Equals("pin to taskbar")) || (pin == false && verbName.Equals("unpin from taskbar")))
                            {
                                verb.DoIt();
                            }
                        }
                    }
                }                
            }
            catch(Exception ex)
            {
                ServiceTools.WriteToWebService("App/PinUnpinTaskBar : unknown error", ex);
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // The base call runs first; a failure while unregistering is only logged, so exit goes
            // on.
            base.OnExit(e);

            try
            {
                this.UnregisterHotKeys();
            }
            catch (Exception ex2)
            {
                ServiceTools.WriteToWebService("App/OnExit : UnregisterHotKeys failed", ex2);
            }
        }

        /// <summary>
        /// Does nothing when the key already exists, when bCtrlPrint is off or when no MainWindow
        /// is open, so repeated calls are harmless.
        /// </summary>
        public void RegisterCtrlPrntScrn()
        {
            try
            {
                if (hotCtrlPrntScrn == null && Settings.Instance.bCtrlPrint && this.GetMainWindow() != null)
                {
                    // When called off the UI thread, the HotKey is built synchronously on the
                    // dispatcher thread, so the field is set before the event is hooked below.
                    if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
                        System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() => { hotCtrlPrntScrn = new HotKey(ModifierKeys.Control, Key.Snapshot, this.GetMainWindow()); }));
                    else
                        hotCtrlPrntScrn = new HotKey(ModifierKeys.Control, Key.Snapshot, this.GetMainWindow());

                    hotCtrlPrntScrn.HotKeyPressed += hotCtrlPrntScrn_HotKeyPressed;
                }
            }
            catch (Exception ex1)
            {
                // The failure flag is saved only on the first failure, which avoids a settings
                // write on every later attempt.
                if (Settings.Instance.bCtrlPrintScreenFailed == false)
                {
                    Settings.Instance.bCtrlPrintScreenFailed = true;
                    Settings.Instance.Save();
                }

                ServiceTools.WriteToWebService("App/RegisterHotKeys : hot1 is not registered", ex1);
            }
        }

        /// <summary>
        /// Unlike the other Register methods, this one checks no settings flag. Alt+Print Screen is
        /// registered whenever a MainWindow exists.
        /// </summary>
        public void RegisterAltPrntScrn()
        {
            try
            {
                if (hotSilentSend == null && this.GetMainWindow() != null)
                {
                    if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
                        System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() => { hotSilentSend = new HotKey(ModifierKeys.Alt, Key.Snapshot, this.GetMainWindow()); }));
                    else
                        hotSilentSend = new HotKey(ModifierKeys.Alt, Key.Snapshot, this.GetMainWindow());

                    hotSilentSend.HotKeyPressed += hotSilentSend_HotKeyPressed;
                }
            }
            catch (Exception ex4)
            {
                if (Settings.Instance.bAltPrintScreenFailed == false)
                {
                    Settings.Instance.bAltPrintScreenFailed = true;
                    Settings.Instance.Save();
                }

                ServiceTools.WriteToWebService("App/RegisterHotKeys : hot4 is not registered", ex4);
            }
        }

        /// <summary>
        /// Gated by bAltPrint, and routed to the same silent-send handler as Alt+Print Screen.
        /// Failures set the same bAltPrintScreenFailed flag.
        /// </summary>
        public void RegisterAltS()
        {
            try
            {
                if (hotSilentSend2 == null && Settings.Instance.bAltPrint && this.GetMainWindow() != null)
                {
                    if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
                        System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() => { hotSilentSend2 = new HotKey(ModifierKeys.Alt, Key.S, this.GetMainWindow()); }));
                    else
                        hotSilentSend2 = new HotKey(ModifierKeys.Alt, Key.S, this.GetMainWindow());

                    hotSilentSend2.HotKeyPressed += hotSilentSend_HotKeyPressed;
                }
            }
            catch (Exception ex4)
            {
                if (Settings.Instance.bAltPrintScreenFailed == false)
                {
                    Settings.Instance.bAltPrintScreenFailed = true;
                    Settings.Instance.Save();
                }

                ServiceTools.WriteToWebService("App/RegisterHotKeys : hot4 is not registered", ex4);
            }
        }

        /// <summary>
        /// Same pattern as RegisterCtrlPrntScrn for plain Print Screen, gated by bPrint.
        /// </summary>
        public void RegisterPrntScrn()
        {
            try
            {
                if (hotPrntScrn == null && Settings.Instance.bPrint && this.GetMainWindow() != null)
                {
                    if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
                        System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() => { hotPrntScrn = new HotKey(ModifierKeys.None, Key.Snapshot, this.GetMainWindow()); }));
                    else
                        hotPrntScrn = new HotKey(ModifierKeys.None, Key.Snapshot, this.GetMainWindow());

                    hotPrntScrn.HotKeyPressed += hotPrntScrn_HotKeyPressed;
                }

            }
            catch (Exception ex3)
            {
                if (Settings.Instance.bPrintScreenFailed == false)
                {
                    Settings.Instance.bPrintScreenFailed = true;
                    Settings.Instance.Save();
                }

                ServiceTools.WriteToWebService("App/RegisterHotKeys : hot3 is not registered", ex3);
            }
        }

        /// <summary>
        /// Same pattern for Shift+Print Screen, gated by bShiftPrint, with failures recorded in
        /// bShiftPrintScreenFailed.
        /// </summary>
        public void RegisterShiftPrntScrn()
        {
            try
            {
                if (hotUpload == null && Settings.Instance.bShiftPrint && this.GetMainWindow() != null)
                {
                    if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
                        System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() => { hotUpload = new HotKey(ModifierKeys.Shift, Key.Snapshot, this.GetMainWindow()); }));
                    else
                        hotUpload = new HotKey(ModifierKeys.Shift, Key.Snapshot, this.GetMainWindow());

                    hotUpload.HotKeyPressed += hotUpload_HotKeyPressed;
                }
            }
            catch (Exception ex3)
            {
                if (Settings.Instance.bShiftPrintScreenFailed == false)
                {
                    Settings.Instance.bShiftPrintScreenFailed = true;
                    Settings.Instance.Save();
                }

                ServiceTools.WriteToWebService("App/RegisterHotKeys : hot3 is not registered", ex3);
            }
        }

        /// <summary>
        /// Each Register call catches its own exceptions, so one key failing to register does not
        /// stop the others.
        /// </summary>
        public void RegisterHotKeys()
        {
            RegisterCtrlPrntScrn();
            RegisterPrntScrn();
            RegisterShiftPrntScrn();
            RegisterAltPrntScrn();
            RegisterAltS();
        }
       
        /// <summary>
        /// The first press of this key is recorded in bUsedShiftPrintScreen. Later presses only
        /// trigger the upload.
        /// </summary>
        private void hotUpload_HotKeyPressed(HotKey obj)
        {
            if (this.IsScreenshotOrSendingPhase == false)
            {
                if (Settings.Instance.bUsedShiftPrintScreen == false)
                {
                    Settings.Instance.bUsedShiftPrintScreen = true;
                    Settings.Instance.Save();
                }

                try
                {
                    // Opens a file picker and publishes the chosen image. Each failure kind is
                    // logged and shown to the user in its own message.
                    SaveScreenshotToFile.OpenAndPublishImageFromDisc();
                }
                catch (FileNotFoundException ex2)
                {
                    ServiceTools.WriteToWebService("App/hotUpload_HotKeyPressed : file not found", ex2);

                    MessageBox.Show(MagicScreenshotWPF.Properties.Resources._UploadFileErrorNotFound);
                    // Both flags are cleared after any failure. Otherwise
                    // IsScreenshotOrSendingPhase would stay true and block every later hot key
                    // press.
                    this.IsScreenshotOrSendingPhase = false;
                    this.IsUploadOpenFileDialog = false;
                }
                catch (CannotAccessException ex3)
                {
                    ServiceTools.WriteToWebService("App/hotUpload_HotKeyPressed : can't access", ex3);

                    MessageBox.Show(MagicScreenshotWPF.Properties.Resources._UploadFileErrorCannotAccess);
                    this.IsScreenshotOrSendingPhase = false;
                    this.IsUploadOpenFileDialog = false;
                }
                catch (UploadFileInvalidFormatException ex4)
                {
                    ServiceTools.WriteToWebService("App/hotUpload_HotKeyPressed : invalid format", ex4);

                    MessageBox.Show(MagicScreenshotWPF.Properties.Resources._UploadFileErrorInvalidFormat);
                    this.IsScreenshotOrSendingPhase = false;
                    this.IsUploadOpenFileDialog = false;
                }
                catch (UploadFileInvalidExtentionException ex5)
                {
                    ServiceTools.WriteToWebService("App/hotUpload_HotKeyPressed : invalid extention", ex5);

                    // A bad extension shows the same message as a bad format.
                    MessageBox.Show(MagicScreenshotWPF.Properties.Resources._UploadFileErrorInvalidFormat);
                    this.IsScreenshotOrSendingPhase = false;
                    this.IsUploadOpenFileDialog = false;
                }
                catch (Exception ex6)
                {
                    ServiceTools.WriteToWebService("App/hotUpload_HotKeyPressed : can't send file by unknown reasons", ex6);
                    MessageBox.Show(MagicScreenshotWPF.Properties.Resources._UploadFileErrorUknown);
                    this.IsScreenshotOrSendingPhase = false;
                    this.IsUploadOpenFileDialog = false;
                }

            }
        }

        private void hotPrntScrn_HotKeyPressed(HotKey obj)
        {
            if (this.IsScreenshotOrSendingPhase == false)
            {
                if (Settings.Instance.bUsedPrintScreen == false)
                {
                    Settings.Instance.bUsedPrintScreen = true;
                    Settings.Instance.Save();
                }

                // ShowDialog is modal, so this handler does not return until the capture window
                // closes.
                WindowScreen ws = new WindowScreen(ScreenshotType.Full);
                ws.ShowDialog();
            }
        }

        private void hotCtrlPrntScrn_HotKeyPressed(HotKey obj)
        {
             if (this.IsScreenshotOrSendingPhase == false)
             {
                 if (Settings.Instance.bUsedCtrlPrintScreen == false)
                {
                    Settings.Instance.bUsedCtrlPrintScreen = true;
                    Settings.Instance.Save();
                }

                 // Same as the Print Screen handler, but the capture window is opened for a part
                 // of the screen.
                 WindowScreen ws = new WindowScreen(ScreenshotType.Part);
                 ws.ShowDialog();
             }
        }
              
        private void HttpSendProgress(object sender, HttpProgressEventArgs e)
        {
        }
        
        /// <summary>
        /// Unlike the other handlers, this one does not check IsScreenshotOrSendingPhase. It runs
        /// the whole chain each time: capture, sound, encode, save, record in XML, POST the file,
        /// then PUT metadata and mark the file as sent.
        /// </summary>
        private void hotSilentSend_HotKeyPressed(HotKey obj)
        {               
            if (Settings.Instance.bUsedAltPrintScreen == false)
            {
                Settings.Instance.bUsedAltPrintScreen = true;
                Settings.Instance.Save();
            }

            var bitmap = CaptureScreenshotV2.ToBitmapSource();

            MediaElement media = null;
            try
            {
                media = new MediaElement();
                // Manual behaviours let Play() start the sound explicitly after EndInit. A sound
                // failure is logged and the capture goes on.
                media.LoadedBehavior = MediaState.Manual;
                media.UnloadedBehavior = MediaState.Manual;

                media.BeginInit();
                media.Source = new Uri("wav/photo.wav", UriKind.Relative);
                media.EndInit();
                media.Play();
            }
            catch (Exception ex)
            {
                ServiceTools.WriteToWebService("App/hotSilentSend_HotKeyPressed : sound does not play", ex);
            }

            // PNG is the default when sImageType is not 0, 1 or 2; in that case the extension
            // stays empty.
            BitmapEncoder bitmapEncoder = new PngBitmapEncoder();
            
            string extention = string.Empty;
            int qualityImage = 0;


            switch (Settings.Instance.sImageType)
            {
                case 0:
                    extention = ".jpg";
                    bitmapEncoder = new JpegBitmapEncoder();
                    // JPEG quality by setting: 0 gives 40, 1 gives 60 and 2 gives 95. Any other
                    // value leaves qualityImage at 0.
                    switch(Settings.Instance.iQualityImg)
                    {
                        case 0:
                            qualityImage = 40;                            
                            break;
                        case 1:
                            qualityImage = 60;
                            break;
                        case 2:
                            qualityImage = 95;
                            break;
                    }
                    break;

                case 1:
                    extention = ".bmp";
                    bitmapEncoder = new BmpBitmapEncoder();
                    break;

                case 2:
                    extention = ".png";
                    bitmapEncoder = new PngBitmapEncoder();
                    break;
            }                        
            
            bitmapEncoder.Frames.Add(BitmapFrame.Create(bitmap));
            
            if (bitmapEncoder is JpegBitmapEncoder)
            {
                (bitmapEncoder as JpegBitmapEncoder).QualityLevel = qualityImage;
            }
            
            // The file is saved in the Documents folder under a name from GenerateFileName. Its
            // size is read from the stream after encoding, before the stream closes.
            string filename = ShellFolder.DocumentsFolder() + SaveScreenshotToFile.GenerateFileName(extention);
            long fileLength = 0;

            using (FileStream stream = File.OpenWrite(filename))
            {
                bitmapEncoder.Save(stream);
                fileLength = stream.Length;                
            }
           
            // Logged as unsent before the upload starts; IsSent and IsPublic are stored as bool
            // strings such as "False".
            ScreenshotFile screenshot = new ScreenshotFile();
            screenshot.DateCreated = DateTime.Now;
            screenshot.Category = "DEFAULT";
            screenshot.Filename = Path.GetFileName(filename);
            screenshot.Size = fileLength;
            // Flipped to sent only by UpdateElementScreenshotsXmlAsSent after a successful POST.
            screenshot.IsSent = false.ToString();
            screenshot.IsPublic = Settings.Instance.isPublicByDefault.ToString();
            screenshot.Title = string.Empty;

            ShellFolder.AddElementScreenshotsXml(screenshot);

            ProgressMessageHandler pm = new ProgressMessageHandler();
            pm.HttpSendProgress += HttpSendProgress;
            
            var req = new HttpRequestMessage();
            var formData = new MultipartFormDataContent();
            
            var cancellationTokenSource = new CancellationTokenSource();

            FileStream fileStream = new FileStream(@filename, FileMode.Open);
            // The file is sent as a multipart field named "file" under its bare file name.
            formData.Add(new StreamContent(fileStream), "file", Path.GetFileName(filename));
            
            req.Method = HttpMethod.Post;
            req.Content = formData;
            req.RequestUri = new Uri(this.HostRESTful);

            // The client is built with the progress handler in its pipeline; its progress event
            // goes to HttpSendProgress.
            var client = HttpClientFactory.Create(pm);
            var responseMessage = client.SendAsync(req);

            var cancellationToken = cancellationTokenSource.Token;

            // This continuation runs off the UI thread after the POST completes, whether it
            // succeeded or not; HttpResult decides whether to go on.
            responseMessage.ContinueWith((task) =>
                {
                    // The POST is over: disposing the request closes its content and the file.
                    req.Dispose();
                    client.Dispose();
                    try
                    {
                        bool isGoodTask = ServiceTools.HttpResult(task, "App/hotSilentSend_HotKeyPressed : upload file to server");

                        if (isGoodTask)
                        {
                            System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                            var lang = string.Empty;

                            // CurrentCulture is per thread, so it is read on the UI thread through
                            // the dispatcher rather than on this pool thread.
                            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
                            {
                                lang = Thread.CurrentThread.CurrentCulture.ToString();
                            }));

                            HttpClient client2 = new HttpClient();
                            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
                            pairs.Add(new KeyValuePair<string, string>("filename", Path.GetFileName(filename)));
                            // The client time is sent in the pattern year.day.month hours:minutes,
                            // exactly as written in this format string.
                            pairs.Add(new KeyValuePair<string, string>("clientDateTime", DateTime.Now.ToString("yyyy.dd.MM HH:mm")));
                            pairs.Add(new KeyValuePair<string, string>("title", String.Empty));
                            pairs.Add(new KeyValuePair<string, string>("description", String.Empty));
                            pairs.Add(new KeyValuePair<string, string>("isPublic", Settings.Instance.isPublicByDefault.ToString()));
                            pairs.Add(new KeyValuePair<string, string>("version", version.Major + "." + version.Minor + "." + version.Build + ", silent"));
                            pairs.Add(new KeyValuePair<string, string>("lang", lang));

                            var content = new FormUrlEncodedContent(pairs);
                            var post = client2.PutAsync(this.HostRESTful, content);

                            // client2 is disposed once the PUT finishes. A non-success status
                            // there is logged through the catch, not rethrown.
                            post.ContinueWith((postTask) =>
                            {
                                client2.Dispose();
                                try
                                {
                                    bool isGood = ServiceTools.HttpResult(postTask, "App/hotSilentSend_HotKeyPressed : add description");

                                    if (isGood)
                                    {
                                        postTask.Result.EnsureSuccessStatusCode();
                                    }
                                }
                                catch (Exception ex2)
                                {
                                    ServiceTools.WriteToWebService("App/hotSilentSend_HotKeyPressed : error during add description", ex2);
                                }
                            });

                            // Marked as sent as soon as the POST has succeeded, without waiting
                            // for the metadata PUT to finish.
                            ShellFolder.UpdateElementScreenshotsXmlAsSent(Path.GetFileName(filename));
                        }                        
                    }
                    catch (Exception ex)
                    {
                        ServiceTools.WriteToWebService("App/hotSilentSend_HotKeyPressed : error after upload", ex);
                    }
                },
                cancellationToken
            );
               
        }


        /// <summary>
        /// Order does not matter here; each Unregister method checks for null, so keys that were
        /// never registered are skipped.
        /// </summary>
        private void UnregisterHotKeys()
        {
            UnregisterCtrlPrntScrn();
            UnregisterPrntScrn();
            UnregisterShiftPrntScrn();
            UnregisterAltPrntScrn();
            UnregisterAltS();
        }

        /// <summary>
        /// Unhooks before disposing and then clears the field, so the matching Register method can
        /// create the key again.
        /// </summary>
        public void UnregisterCtrlPrntScrn()
        {
            if (hotCtrlPrntScrn != null)
            {
                hotCtrlPrntScrn.HotKeyPressed -= hotCtrlPrntScrn_HotKeyPressed;
                hotCtrlPrntScrn.Dispose();
                hotCtrlPrntScrn = null;
            }
        }

        public void UnregisterAltPrntScrn()
        {
            if (hotSilentSend != null)
            {
                hotSilentSend.HotKeyPressed -= hotSilentSend_HotKeyPressed;
                hotSilentSend.Dispose();
                hotSilentSend = null;
            }
        }

        /// <summary>
        /// Alt+S and Alt+Print Screen share one handler, so each key unhooks only its own
        /// subscription.
        /// </summary>
        public void UnregisterAltS()
        {
            if (hotSilentSend2 != null)
            {
                hotSilentSend2.HotKeyPressed -= hotSilentSend_HotKeyPressed;
                hotSilentSend2.Dispose();
                hotSilentSend2 = null;
            }
        }

        public void UnregisterPrntScrn()
        {
            if (hotPrntScrn != null)
            {
                hotPrntScrn.HotKeyPressed -= hotPrntScrn_HotKeyPressed;
                hotPrntScrn.Dispose();
                hotPrntScrn = null;
            }
        }

        public void UnregisterShiftPrntScrn()
        {
            if (hotUpload != null)
            {
                hotUpload.HotKeyPressed -= hotUpload_HotKeyPressed;
                hotUpload.Dispose();
                hotUpload = null;
            }
        }

        /// <summary>
        /// Shows each MainWindow whose Visibility is Hidden; windows that are already visible or
        /// collapsed are left as they are.
        /// </summary>
        public void ActiveMainWindow()
        {
            WindowCollection windows = this.Windows;

            foreach (var window in windows)
            {
                if (window is MainWindow)
                {
                    if ((window as MainWindow).Visibility == System.Windows.Visibility.Hidden)
                        (window as MainWindow).Show();
                }
            }
        }

        /// <summary>
        /// Returns the first MainWindow in the application's window list, or null. The Register
        /// methods depend on this to know whether keys can be bound yet.
        /// </summary>
        public Window GetMainWindow()
        {
            WindowCollection windows = this.Windows;

            foreach (var window in windows)
            {
                if (window is MainWindow)
                {                  
                    return (window as MainWindow);
                }
            }

            return null;
        }

        /// <summary>
        /// Forwards the text to every open MainWindow; with none open, nothing is shown.
        /// </summary>
        public void ShowBalloonTip(string text)
        {
            WindowCollection windows = this.Windows;

            foreach (var window in windows)
            {
                if (window is MainWindow)
                {
                    (window as MainWindow).ShowBalloonTip(text);
                }
            }
        }

        /// <summary>
        /// Sets the default Language of all FrameworkElements to the current culture's IETF tag, so
        /// bindings format dates and numbers by that culture. A metadata override can be applied
        /// only once per type.
        /// </summary>
        private static void InitializeCultures()
        {
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(System.Windows.Markup.XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        /// <summary>
        /// Called through ISingleInstanceApp when a later launch signals this instance. The
        /// arguments are ignored and a hidden main window is shown again.
        /// </summary>
        public bool SignalExternalCommandLineArgs(IList<string> args)
        {
            ActiveMainWindow();
            return true;
        }
    }
}
