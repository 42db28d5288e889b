namespace MagicScreenshotWPF
{
    #region using

    using System;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    #endregion

    /// <summary>
    /// The window feedback.
    /// </summary>
    public partial class WindowFeedback : Window
    {
        #region constructors

        /// <summary>
        ///     Initializes a new instance of the WindowFeedback class.
        /// </summary>
        public WindowFeedback()
        {
            InitializeComponent();
            // Preselecting the first type keeps the subject switch in btnSend_Click from ending
            // with an empty subject.
            this.cbType.SelectedIndex = 0;
        }

        /// <summary>
        ///     Initializes a new instance of the WindowFeedback class.
        /// </summary>
        /// <param name="err_type">
        ///     The err_type.
        /// </param>
        public WindowFeedback(string err_type)
        {
            // Any text passed here is sent in front of the user's message.
            this.exError = err_type;
            this.InitializeComponent();
            this.cbType.SelectedIndex = 0;
        }

        #endregion

        /// <summary>
        ///     Описание последней ошибки
        /// </summary>
        private string exError = string.Empty;

        #region event handling

        /// <summary>
        /// The btn send_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            // IsMatch searches the whole text and the pattern is not anchored, so the field passes
            // when any part of it looks like an address.
            string strRegex = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            if (Regex.IsMatch(this.txtEmail.Text, strRegex))
            {
                if (!String.IsNullOrEmpty(this.txtText.Text))
                {
                    var subject = string.Empty;
                    switch (this.cbType.SelectedIndex)
                    {
                        case 0:
                            subject = Properties.Resources.Subject1;
                            break;
                        case 1:
                            subject = Properties.Resources.Subject2;
                            break;
                        case 2:
                            subject = Properties.Resources.Subject3;
                            break;
                        case 3:
                            subject = Properties.Resources.Subject4;
                            break;
                    }

                    // Both completion paths close the window after the message box, so the button
                    // is never re-enabled.
                    this.btnSend.IsEnabled = false;
                    LogService.LogServiceSoapClient client = new LogService.LogServiceSoapClient();
                    // The body is tagged and puts exError before the user's text. For example, it
                    // becomes "MAGICSCREENSHOT_NEW:  hello" when no error was passed.
                    client.ToolFeedBackAsync(this.txtName.Text, this.txtEmail.Text, subject, "MAGICSCREENSHOT_NEW: " + this.exError + " " + this.txtText.Text);
                    client.ToolFeedBackCompleted += client_ToolFeedBackCompleted;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.FeedbackEmptyField);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.FeedbackWrongEmail);
            }
        }

        private void client_ToolFeedBackCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The call is over either way: the channel is closed, or aborted after a failure.
            var client = (LogService.LogServiceSoapClient)sender;
            if (e.Error == null) client.Close(); else client.Abort();

            // Any failure of the call is reported to the user as being offline.
            if (e.Error == null)
            {
                if (MessageBox.Show(Properties.Resources.FeedbackSuccess) == MessageBoxResult.OK)
                {
                    Close();
                }
            }
            else
            {
                if (MessageBox.Show("You are offline now. Please, connect to internet and try again or write email to support@feedback-desk.example") == MessageBoxResult.OK)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// The window_ closing.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ((App)Application.Current).ActiveMainWindow();
        }

        #endregion
    }
}
