/*
 * Shows one saved capture in the history list and carries out the user's actions on it.
 * UpdateScreenshot must be called first, because it stores the ScreenshotFile that every handler
 * reads, and it fills the title, date, public box and thumbnail. The handlers change the local
 * file and the screenshots XML through ShellFolder, and contact the server only when the capture
 * is marked as sent. Each handler then raises Close, ScreenshotElementDeleted or
 * ScreenshotElementUpdated so the owner can react.
 */
using MagicScreenshotWPF.Core;
using MagicScreenshotWPF.MagicScreenshotWebService;
using System;
using System.IO;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace MagicScreenshotWPF
{
    /// <summary>
    /// One capture of the history: its thumbnail, title and date, and the buttons to open or
    /// delete it and to switch whether it is public.
    /// </summary>
    public partial class ControlHistoryElement : UserControl
    {
        private ScreenshotFile screenshot;

        public event Action ScreenshotElementDeleted;
        public event Action ScreenshotElementUpdated;
        public event Action Close;

        public ControlHistoryElement()
        {
            InitializeComponent();
        }

        public void UpdateScreenshot(ScreenshotFile screenshotFile)
        {
            screenshot = screenshotFile;

            tbTitle.Text = String.IsNullOrWhiteSpace(screenshot.Title) ? screenshot.Filename : screenshot.Title;
            tbDate.Text = screenshot.DateCreated.ToString();
            // IsPublic is stored as text, so the box is ticked only when it equals "True" exactly
            // as bool.ToString() writes it; "true" or any other text leaves it unticked.
            chkPublic.IsChecked = screenshot.IsPublic == true.ToString();

            string file = GetFilePath();
            if (File.Exists(file))
            {
                // OnLoad reads the file at once and releases it, so Delete can remove it.
                BitmapImage thumbnail = new BitmapImage();
                thumbnail.BeginInit();
                thumbnail.CacheOption = BitmapCacheOption.OnLoad;
                // Decoding at 220 pixels wide keeps only a small image in memory, and the height
                // keeps the aspect ratio because DecodePixelHeight is left unset.
                thumbnail.DecodePixelWidth = 220;
                thumbnail.UriSource = new Uri(file);
                thumbnail.EndInit();

                imgScreenshot.Source = thumbnail;
                tbNotFound.Visibility = Visibility.Collapsed;
            }
            else
            {
                imgScreenshot.Source = null;
                tbNotFound.Text = Properties.Resources._HistoryScreenshotNotFound;
                tbNotFound.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// "DEFAULT" stands for the program's folder in Documents; any other category is the
        /// folder the capture was saved to.
        /// </summary>
        private string GetFilePath()
        {
            // The Documents path is joined to the file name directly, while a category gets a
            // separator added: category C:\Shots and file a.png give C:\Shots\a.png.
            if (screenshot.Category == ScreenshotFileKeys.DEFAULT)
                return ShellFolder.DocumentsFolder() + screenshot.Filename;
            return screenshot.Category + Path.DirectorySeparatorChar + screenshot.Filename;
        }

        private bool IsSent()
        {
            return screenshot.IsSent == true.ToString();
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            // A published capture opens its web page, any other one the file itself.
            if (IsSent())
                ShellFolder.StartExternal(ShellFolder.PrepareWebLinkFromFilename(screenshot.Filename));
            else
                ShellFolder.StartExternal(GetFilePath());

            if (Close != null) Close();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both local removals share one try, so if deleting the file throws, the XML entry
                // is left in place; the error is reported and the handler goes on.
                ShellFolder.DeleteScreenshotAsFile(screenshot.Filename);
                ShellFolder.DeleteElementScreenshotsXml(screenshot.Filename);
            }
            catch (Exception ex)
            {
                ServiceTools.WriteToWebService("ControlHistoryElement/btnDelete_Click : Error during deleting '" + screenshot.Filename + "'", ex);
            }

            if (IsSent())
            {
                // The server delete is not awaited, so ScreenshotElementDeleted is raised before
                // the request finishes and its result is handled only in the continuation.
                HttpClient http = new HttpClient();
                http.DeleteAsync((Application.Current as App).HostRESTful + screenshot.Filename).ContinueWith(postTask =>
                {
                    if (ServiceTools.HttpResult(postTask, "ControlHistoryElement/btnDelete_Click : Delete screenshot from server"))
                    {
                        postTask.Result.EnsureSuccessStatusCode();
                    }
                });
            }

            if (ScreenshotElementDeleted != null) ScreenshotElementDeleted();
        }

        private void chkPublic_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate box counts as not public.
            bool isPublic = chkPublic.IsChecked == true;
            try
            {
                // Only a published capture is known to the server.
                if (IsSent())
                {
                    MagicScreenshotNewSoapClient client = new MagicScreenshotNewSoapClient();
                    client.SetScreenshotAsPublic(screenshot.Filename, isPublic);
                }

                // If the server call throws, this local update is skipped too because both are in
                // one try, yet ScreenshotElementUpdated is still raised.
                ShellFolder.UpdateElementScreenshotsXmlAsPublic(screenshot.Filename, isPublic);
            }
            catch (Exception ex)
            {
                ServiceTools.WriteToWebService("ControlHistoryElement/chkPublic_Click : public can't be set for '" + screenshot.Filename + "'", ex);
                MessageBox.Show(Properties.Resources._RemoteServerNotAvailable);
            }

            if (ScreenshotElementUpdated != null) ScreenshotElementUpdated();
        }
    }
}
