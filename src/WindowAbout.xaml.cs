using System.Windows;

namespace MagicScreenshotWPF
{
    /// <summary>
    /// The program's name and version, and the way to the feedback window.
    /// </summary>
    public partial class WindowAbout : Window
    {
        public WindowAbout()
        {
            InitializeComponent();

            tbVersion.Text = "Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void btnFeedback_Click(object sender, RoutedEventArgs e)
        {
            WindowFeedback wFeedback = new WindowFeedback();
            wFeedback.Show();
            this.Close();
        }
    }
}
