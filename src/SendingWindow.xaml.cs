/*
 * Uploads a saved screenshot to the host in App.HostRESTful, shows progress, then sends the title,
 * description and other details as a second request. The constructor checks its inputs, records a
 * first send in the screenshot history and places the window near the top-right corner of the work
 * area. The public UploadFiles builds the file path, and the private overload posts the file as
 * multipart form data through a client that reports progress to HttpSendProgress. A continuation
 * on that send either sends the details, marks the history entry as sent and closes, or hands the
 * failure to TryToSendAgain. The cancel button, the retry handoff, the continuation and the
 * progress handler all share cts.
 */
using MagicScreenshotWPF.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

//USINGS HTTP
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Net.Http.Handlers;
using System.Windows.Media.Imaging;

namespace MagicScreenshotWPF
{
    /// <summary>
    /// Отвечает за работу окна отправки
    /// </summary>
    public partial class SendingWindow : Window
    {
        /// <summary>
        /// Pending file upload; its continuation in UploadFiles(string) decides between success and
        /// retry.
        /// </summary>
        private Task<HttpResponseMessage> sending;
        private string _filename;
        private string _directory;
        private string _title;
        private string _description;
        //длина файла
        private long _size = 0;
        //сколько раз ещё можно попытаться выполнить повторную отправку
        private int _retryTimesLeft = 0;
        private bool _resend;
        //публиковать ли?
        private bool _isPublic = false;
        /// <summary>
        /// Total size text such as "2 Mb", worked out once in the constructor so each progress
        /// update can show "done / total".
        /// </summary>
        private string fullSizeFriendly = string.Empty;
        /// <summary>
        /// Shared by the cancel button, the retry handoff, the upload continuation and the 100%
        /// progress branch; once cancelled, neither the continuation body nor the links window
        /// runs.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();


        public SendingWindow(
            string filename,
            string directory,
            string title,
            string description,
            long size,
            int retryTimesLeft,
            bool resend,
            bool isPublic)
        {
            // Must come before the positioning below, because Width comes from the XAML loaded
            // here.
            InitializeComponent();

            _filename = filename;
            // The second check also rejects values that are only a directory, since
            // Path.GetFileName then returns an empty string.
            if (String.IsNullOrWhiteSpace(_filename) || String.IsNullOrWhiteSpace(Path.GetFileName(_filename)))
            {
                Error(
                    "ctor", 
                    "filename is empty: '" + _filename + "'", 
                    "Screenshot was not published. Please, try again.", 
                    true);
            }
            
            _directory = directory;            
            if (String.IsNullOrWhiteSpace(_directory))
            {
                Error(
                    "ctor", 
                    "directory is empty", 
                    "Screenshot was not published. Please, try again.", 
                    true);
            }
            _title = title;
            _description = description;

            _size = size;
            if (_size == 0)
            {
                Error(
                    "ctor", 
                    "size=0", 
                    "Screenshot was not published. Please, try again.", 
                    true);
            }
            // Passed unchanged to WindowSendingRetry, which receives it as the remaining retry
            // count.
            _retryTimesLeft = retryTimesLeft;

            _resend = resend;
            _isPublic = isPublic;
            // Only a first send writes a history entry. The entry is keyed by the bare file name,
            // which UpdateElementScreenshotsXmlAsSent later uses to mark it sent.
            if (!resend)
            {
                //сначала добавим элемент в xml перед отправкой, независимо от её результата
                ScreenshotFile xe = new ScreenshotFile()
                {
                    DateCreated = DateTime.Now,
                    Category = directory,
                    Filename = Path.GetFileName(filename),
                    Size = size,
                    IsSent = false.ToString(),
                    IsPublic = _isPublic.ToString(),
                    Title = title
                };
                // If the history can't be written, the user is told and the error is logged, but
                // the window still goes on to upload.
                try
                {
                    ShellFolder.AddElementScreenshotsXml(xe);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Screenshot can't be saved to History");
                    ServiceTools.WriteToWebService("SendingWindow/ctor, XML can't be saved", ex);
                }
            }

            fullSizeFriendly = GetFileSize(_size);

            this.WindowStartupLocation = WindowStartupLocation.Manual;
            // Right edge of the work area minus the window width and a 5-pixel margin, 15 pixels
            // from the top.
            this.Left = System.Windows.SystemParameters.WorkArea.Width - this.Width - 5;
            this.Top = 15;
        }

        /// <summary>
        /// Обработка ошибки
        /// </summary>
        /// <param name="place"></param>
        /// <param name="err"></param>
        /// <param name="friendlyError"></param>
        /// <param name="isClose"></param>
        private void Error(string place, string err, string friendlyError, bool isClose)
        {
            // A blank friendly message skips the message box, but the error is still logged and
            // the close flag still applies.
            if (!String.IsNullOrWhiteSpace(friendlyError)) MessageBox.Show(friendlyError);
            ServiceTools.WriteToWebService("SendingWindow/" + place + " : " + err);
            if (isClose) this.Close();
        }                       

        /// <summary>
        /// Переводит строку в массив байтов
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * sizeof(char)];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Entry point that starts the upload. The literal "DEFAULT" directory means the user's
        /// Documents folder, and any other value is used as a folder path. For example, "DEFAULT"
        /// with "a.png" becomes the Documents path plus separator plus "a.png".
        /// </summary>
        public void UploadFiles()
        {
            //Filename
            string file = String.Empty;
            string mydocs = ShellFolder.DocumentsFolder();
            if (_directory == "DEFAULT")
            {                
                file = mydocs + System.IO.Path.DirectorySeparatorChar + _filename;
            }
            else            
                file = _directory + System.IO.Path.DirectorySeparatorChar + _filename;            

            //Проверяем, что файл существует
            if (File.Exists(file))
            {                
                try
                {
                    // Any exception thrown while the upload is being set up is logged, and the
                    // user sees a generic message before the window closes.
                    UploadFiles(file);
                }
                catch (Exception ex)
                {
                    ServiceTools.WriteToWebService("SendingWindow/UploadFiles(file) : can't call", ex);
                    MessageBox.Show("Unknown error, screenshot can't be published");
                    this.Close();
                }
            }
            else
            {
                Error(
                    "UploadFiles",
                    "File '" + file + "' not found",
                    "Screenshot was not published. Please, try again.",
                    true);
            }
        }

        private void UploadFiles(string file)
        {
            // Queued onto the UI thread, so this can be shown before the request exists.
            ThreadSafeUpdateStatus(Properties.Resources.Sending1);

            //это для апдейта инфо о прогрессе, когда обрабатывается
            var progress = new ProgressMessageHandler();
            // The handler raises HttpSendProgress as request bytes go out; it only takes effect
            // because the client below is created with this handler in its pipeline.
            progress.HttpSendProgress += new EventHandler<HttpProgressEventArgs>(HttpSendProgress);            

            //это для того для чего отправляется... помещение на сервер, и добавление инфо о картинке, вроде бы такая структура предпочтительнее
            var request = new HttpRequestMessage();

            //MultiPart контент
            var formData = new MultipartFormDataContent();

            //директория уже проверена на нулл предыдущей функцией, она приватная
                                    
            //Добавляем файл
            if (!System.IO.File.Exists(file))
            {
                Error(
                    "Upload files",
                    "File '" + file + "' not found",
                    "Screenshot was not published. Please, try again.",
                    true);
            }

            // The stream is wrapped by StreamContent and read while the request is sent, so it has
            // to stay open after this method returns.
            FileStream fs = new FileStream(file, FileMode.Open);
            
            // The form field is named "file", and the server receives the name without its
            // directory.
            formData.Add(new StreamContent(fs), "file", this._filename);            
                        
            request.Method = HttpMethod.Post;
            request.Content = formData;            

            //будем пробовать в любой выбранный хост
            request.RequestUri = new Uri(((App)Application.Current).HostRESTful);
            
            try
            { 
                // The client is built around the progress handler so upload progress reaches
                // HttpSendProgress.
                var httpClient = HttpClientFactory.Create(progress);

                // The send is started and not awaited. Everything that follows the upload happens
                // in the continuation, on a thread other than the UI thread.
                sending = httpClient.SendAsync(request);

                //это токен для прерывания операции (отменяется кнопкой отмены)
                var ct = cts.Token;

                // Default text, replaced by the server-unavailable text before it is passed to
                // TryToSendAgain.
                string error = Properties.Resources._SendingFailedUnknownError;

                // The continuation gets the token too, so a cancel before the upload finishes
                // stops it from running at all; the flag check inside covers the same case once it
                // has started.
                sending.ContinueWith(task =>
                {
                    //если нажата кнопка отмены, то выйти из процедуры
                    if (!cts.IsCancellationRequested)
                    {                        
                        // A false result means the upload failed, and the flow goes to
                        // TryToSendAgain in the else branch below.
                        bool resultTask = ServiceTools.HttpResult(task, "SendingWindow/UploadFiles : upload file to server");
                        if (resultTask)
                        {
                            bool resultTask2 = false;
                            try
                            {
                                // Only Major.Minor.Build is sent further down, for example 1.2.3.
                                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                                //я не могу здесь использовать свойства т.к. это поток не видит ресурсов            
                                //текущую установку языка сохраним для статистики на сервере
                                string lang = String.Empty;
                                // Invoke blocks until the UI thread has filled lang, so it is set
                                // before the form values are built.
                                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate()
                                {
                                    lang = Thread.CurrentThread.CurrentCulture.ToString();
                                }));

                                // Separate client without the progress handler, so the details
                                // request does not move the progress bar.
                                HttpClient client = new HttpClient();

                                List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
                                //имя файла
                                values.Add(new KeyValuePair<string, string>("filename", _filename));
                                //дата-время на клиенте (чтобы не было путаницы, что скрин сегодня а на сервере вчера и пр.)
                                values.Add(new KeyValuePair<string, string>("clientDateTime", DateTime.Now.ToString("yyyy.dd.MM HH:mm")));
                                //заголовок и описание
                                values.Add(new KeyValuePair<string, string>("title", _title));
                                values.Add(new KeyValuePair<string, string>("description", _description));
                                // Booleans go out as "True" or "False" from bool.ToString.
                                values.Add(new KeyValuePair<string, string>("isPublic", _isPublic.ToString()));
                                values.Add(new KeyValuePair<string, string>("version", version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString()));
                                values.Add(new KeyValuePair<string, string>("lang", lang));
                                HttpContent content = new FormUrlEncodedContent(values);
                                // The details are sent by PUT to the same host. The result is only
                                // checked and logged in its continuation and is not awaited, so
                                // success is shown and the window closes whether or not this
                                // request succeeds.
                                client.PutAsync(((App)Application.Current).HostRESTful, content).ContinueWith(
                                    (Task<HttpResponseMessage> postTask) => 
                                    {
                                        try
                                        {
                                            bool resultTask3 = ServiceTools.HttpResult(postTask, "SendingWindow/UploadFiles : add description");
                                            if (resultTask3)
                                            {
                                                // EnsureSuccessStatusCode throws on a failure
                                                // status, which the catch below logs.
                                                var rm = postTask.Result.EnsureSuccessStatusCode();
                                                if (rm.IsSuccessStatusCode)
                                                {                                                    
                                                }
                                                else
                                                {
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            ServiceTools.WriteToWebService("SendingWindow/UploadFiles : error during add description", ex);
                                        }
                                    }
                                    );

                                ThreadSafeUpdateStatus(Properties.Resources._SendingSuccess);

                                // Set only when everything from the version lookup to starting the
                                // PUT ran without throwing.
                                resultTask2 = true;
                            }
                            catch (Exception e)
                            {
                                //что не можем добавить описание, то это не критично - скрин то уже на сервере...
                            }
                            // The history entry is marked sent, and the window is closed on the UI
                            // thread because this code runs on a pool thread.
                            if (resultTask2)
                            {
                                //проверить, что файл осн.ть отправился - то обновить запись в истории об отправке на сервер
                                ShellFolder.UpdateElementScreenshotsXmlAsSent(System.IO.Path.GetFileName(file));

                                // Close has to run on the window's own thread, so it is marshalled
                                // through the dispatcher.
                                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate()
                                {
                                    this.Close();
                                }));
                            }
                            else
                            {
                                //картинка не отправилась, ко всем чертям открываемся
                                ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                            }
                        }
                        else
                        {
                            // The upload failed, so the retry path gets the server-unavailable
                            // message to show.
                            error = Properties.Resources._RemoteServerNotAvailable;
                            TryToSendAgain(error);
                        }
                    }
                }, ct);
            }
            catch (Exception ex)
            {
                // Catches synchronous failures while creating the client or starting the send. The
                // continuation's own exceptions do not reach this catch.
                ServiceTools.WriteToWebService("SendingWindow/UploadFiles: publishing", ex);
            }
        }

        /// <summary>
        /// Все, что не свзязано с первоначальным добавлением в XML (про успешную отправку не будет добавляться в XML, как только получится -  сразу читаем XML и проставляем потом успешный статус)
        /// </summary>
        /// <param name="error"></param>
        private void TryToSendAgain(string error)
        {
            //отдать на главный поток
            // Called from a pool thread, so Visibility is read on the window's own thread.
            if (this.Dispatcher.Invoke(() => this.Visibility) != Visibility.Hidden)
            {
                // The window is not hidden here, so it is still in the normal flow. A window
                // hidden by the 100% progress branch or by an earlier handoff skips the retry
                // entirely.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate()
                {
                    // When retries remain, a retry window gets the same file data and the error
                    // text. Cancelling cts first keeps the progress handler from opening the links
                    // window for this failed send.
                    if (this._retryTimesLeft > 0)
                    {
                        WindowSendingRetry wnd = new WindowSendingRetry(
                            this._filename,
                            this._directory,
                            this._title,
                            this._description,
                            this._size,
                            this._retryTimesLeft,
                            error,
                            this._isPublic);

                        this.Hide();
                        this.cts.Cancel();

                        wnd.StartTimer();
                        wnd.Show();                                                
                    }
                    else
                    {
                        ((App)Application.Current).ShowBalloonTip(Properties.Resources._NotifyPublishCancelFirstTimeOrFail);
                    }
                    ((App)Application.Current).IsScreenshotOrSendingPhase = false;
                    // The window closes after a handoff and after a final failure alike; the
                    // sending-phase flag is cleared first.
                    this.Close();
                }));
            }
        }

        /// <summary>
        /// Decimal units with thresholds at 10^9 and 10^6, and values must be strictly greater. For
        /// example, 1,500,000 gives "1.5 Mb" and exactly 1,000,000 gives "1000 Kb". Sizes under 500
        /// bytes round to "0 Kb" and are shown as "1 Kb".
        /// </summary>
        public string GetFileSize(long numBytes)
        {
            string res = "";
            try
            {                
                // Math.Round keeps two decimals for Gb and Mb. The separator comes from the
                // current culture's number formatting.
                if (numBytes > 1000000000) res = Math.Round(numBytes / 1000000000.0d, 2) + " Gb";
                else if (numBytes > 1000000) res = Math.Round(numBytes / 1000000.0d, 2) + " Mb";
                else res = Math.Round(numBytes / 1000.0d, 0) + " Kb";
                if (res == "0 Kb") res = "1 Kb";
                return res;
            }
            catch (Exception e)
            {
                ServiceTools.WriteToWebService("SendingWindow/GetFileSize", e);
                return "Unknown size";
            }            
        }
        
        /// <summary>
        /// Transforms ImageSource (for example, JpegBitmapFrame) to byte
        /// Obsolete - это не понадобилось
        /// </summary>
        /// <param name="image"></param>
        /// <param name="preferredFormat"></param>
        /// <returns></returns>
        [System.Obsolete]
        private static byte[] GetEncodedImageData(ImageSource image, string preferredFormat)
        {
            byte[] result = null;
            BitmapEncoder e = null;

            switch (preferredFormat.ToLower())
            {
                case ".jpg":
                case ".jpeg":
                    e = new JpegBitmapEncoder();
                    break;

                case ".bmp":
                    e = new BmpBitmapEncoder();
                    break;

                case ".png":
                    e = new PngBitmapEncoder();
                    break;

                case ".tif":
                case ".tiff":
                    e = new TiffBitmapEncoder();
                    break;

                case ".gif":
                    e = new GifBitmapEncoder();
                    break;

                case ".wmp":
                    e = new WmpBitmapEncoder();
                    break;
            }

            if (image is BitmapSource)
            {
                MemoryStream ms = new MemoryStream();
                e.Frames.Add(BitmapFrame.Create(image as BitmapSource));
                e.Save(ms);
                ms.Seek(0, SeekOrigin.Begin);
                result = new byte[ms.Length];
                BinaryReader br = new BinaryReader(ms);
                br.Read(result, 0, (int)ms.Length);
                br.Close();
                ms.Close();
            }
            return result;
        }

        /// <summary>
        /// Потокобезопасное обновление UI
        /// </summary>
        /// <param name="status"></param>
        private void ThreadSafeUpdateStatus(string status)
        {
            try
            {
                // BeginInvoke queues the text change on the control's thread and returns at once,
                // so this can be called from the UI thread, progress callbacks or pool threads.
                StatusIndicator.Dispatcher.BeginInvoke(
                   System.Windows.Threading.DispatcherPriority.Normal,
                   new DispatcherOperationCallback(delegate { StatusIndicator.Text = status; return null; }),
                   null);
            }
            catch(Exception ex)
            {
                ServiceTools.WriteToWebService("SendingWindow/ThreadSafeUpdateStatus : can't update status", ex);
            }
        }

        private void HttpSendProgress(object sender, HttpProgressEventArgs e)
        {            
            HttpRequestMessage request = sender as HttpRequestMessage;
            // Values below 100 update the status text and bar. Exactly 100 means the whole request
            // has been sent, which switches to the links window.
            if (e.ProgressPercentage != 100)
            {
                try
                {
                    // Bytes sent are estimated from the percentage. For example, a size of
                    // 2,000,000 at 40% gives 800,000, shown as "800 Kb / 2 Mb".
                    long mProgress = _size * e.ProgressPercentage / 100;                    
                    ThreadSafeUpdateStatus(GetFileSize(mProgress) + " / " + fullSizeFriendly);
                    //Убедиться, что доступ к элементу управления осуществляется из потока пользовательского интерфейса
                    this.ProgressBar.Dispatcher.BeginInvoke(
                        System.Windows.Threading.DispatcherPriority.Normal,
                        new DispatcherOperationCallback(delegate { ProgressBar.Value = e.ProgressPercentage; return null; }),
                        null);
                }
                catch(Exception ex)
                {
                    ServiceTools.WriteToWebService("SendingWindow/HttpSendProgress : error during update progress", ex);
                }
            }
            else
            {                
                //открыть окно с сылками и закрыть - но только когда не отказались от публикации, а то будет высвечиваться с ошибками
                if (!cts.IsCancellationRequested)
                {
                    // The links window opens while this one is only hidden, not closed. Closing is
                    // left to the upload continuation, and the hidden state tells TryToSendAgain
                    // not to offer a retry.
                    Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate()
                    {
                        WindowLinks wndLinks = new WindowLinks(_filename);
                        wndLinks.Show();
                        this.Hide();
                    }));
                }
            }
        }
        
        #region Design
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel comes first so the continuation and the 100% progress branch see it before
            // the window goes away.
            cts.Cancel();
            //если это первый раз как отменили загрузку, или упала загрузка, то уведомим пользователя, как нужно в дальнейшем использовать приложене чтобы публиковать
            if (!Settings.Instance.bUsedCancelOrFailPublish)
            {
                ((App)Application.Current).ShowBalloonTip(Properties.Resources._NotifyPublishCancelFirstTimeOrFail);
                // The tip is shown only once; the flag is saved so it stays off after the
                // application restarts.
                Settings.Instance.bUsedCancelOrFailPublish = true;
                Settings.Instance.Save();
            }
            FadeClosing();
        }

        /// <summary>
        /// Fades the window's opacity from 1 to 0 over 0.1 s, targeting the window by its Name, and
        /// closes it when the animation completes.
        /// </summary>
        private void FadeClosing()
        {
            DoubleAnimation fadeOut;
            Storyboard fadeStoryboard = new Storyboard();
            Duration duration = new Duration(TimeSpan.FromSeconds(0.1));

            fadeOut = new DoubleAnimation(1.0, 0.0, duration);
            fadeOut.Completed += new EventHandler(OnFadeComplete);

            Storyboard.SetTargetName(fadeOut, this.Name);
            Storyboard.SetTargetProperty(fadeOut, new PropertyPath(UIElement.OpacityProperty));

            fadeStoryboard.Children.Add(fadeOut);
            fadeStoryboard.Begin(this);
        }

        private void OnFadeComplete(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on every close path (success, retry handoff, cancel, errors) and clears the
        /// sending-phase flag.
        /// </summary>
        private void wndSending_Closing(object sender, CancelEventArgs e)
        {
            //позволим открыться окну со скриншотом            
            ((App)Application.Current).IsScreenshotOrSendingPhase = false;
        }
        #endregion
    }
}
