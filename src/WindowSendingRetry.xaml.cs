/*
 * Counts down after a failed upload and then sends the file again. The constructor stores the
 * upload arguments and shows the error and remaining tries, but the countdown begins only when the
 * caller calls StartTimer. When it reaches zero, or Retry is clicked, Resend opens a new
 * SendingWindow with one fewer try and closes this window. Cancel stops the timer and closes
 * without sending.
 */
using MagicScreenshotWPF.Core;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace MagicScreenshotWPF
{
    /// <summary>
    /// Логика взаимодействия для WindowSendingRetry.xaml
    /// </summary>
    public partial class WindowSendingRetry : Window
    {
        /// <summary>
        /// Stays null until StartTimer runs, which is why the button handlers check it before
        /// stopping.
        /// </summary>
        System.Windows.Threading.DispatcherTimer dispatcherTimer;

        string _filename;
        string _title;
        string _directory;
        string _description;
        int _retryTimesLeft;
        long _size;
        bool _isPublic;

        int secondsLeftBeforeRetry = 5;

        public WindowSendingRetry( string filename, string directory, string title, string description, long size, int retryTimesLeft, string error, bool isPublic )
        {
            InitializeComponent();

            _description = description;
            _filename = filename;
            _title = title;
            _directory = directory;
            _size = size;
            _retryTimesLeft = retryTimesLeft;
            _isPublic = isPublic;

            tbText.Text = error;
            UpdateSecondsLeft();
            tbTimesLeft.Text = retryTimesLeft + " " + MagicScreenshotWPF.Properties.Resources.Retry2;
        }

        public void StartTimer()
        {
            dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            dispatcherTimer.Tick += dispatcherTimer_Tick;
            dispatcherTimer.Interval = new TimeSpan( 0, 0, 1 );
            dispatcherTimer.Start();
        }

        private void UpdateSecondsLeft()
        {
            tbSecondsLeft.Text = String.Format( MagicScreenshotWPF.Properties.Resources.Retry1, secondsLeftBeforeRetry );
        }

        private void dispatcherTimer_Tick( object sender, EventArgs e )
        {
            // Five one-second ticks take the count 5, 4, 3, 2, 1, 0; on the fifth tick the label
            // shows 0 and the file is resent.
            secondsLeftBeforeRetry--;
            UpdateSecondsLeft();

            // retry sending the file
            if ( secondsLeftBeforeRetry <= 0 )
            {
                dispatcherTimer.Stop();
                Resend();
            }
        }

        private void Resend()
        {
            // Decremented before use, so a window given 3 tries left passes 2 to the next
            // SendingWindow.
            _retryTimesLeft--;
            // Uses the same arguments as the first send except the flag, which is true here to
            // mark a retry.
            SendingWindow sw = new SendingWindow( System.IO.Path.GetFileName( _filename ), _directory, _title, _description, _size, _retryTimesLeft, true, _isPublic );
            this.Hide();
            sw.Show();
            sw.UploadFiles();
            this.Close(); 
        }

        private void btnCancel_Click( object sender, RoutedEventArgs e )
        {
            if ( dispatcherTimer != null ) dispatcherTimer.Stop();
            this.Close();
        }

        private void btnRetry_Click( object sender, RoutedEventArgs e )
        {
            // Stopping the timer first keeps a later tick from calling Resend a second time.
            if ( dispatcherTimer != null ) dispatcherTimer.Stop();
            Resend();
        }
    }
}
