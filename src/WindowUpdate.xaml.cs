/*
 * Shows an update notice at the bottom-right of the work area with version text, an optional
 * more-info link, and Skip and Update buttons. The owner sets Info and MoreInfoLink and subscribes
 * to Update; pressing Update runs that handler, opens the more-info page unless the link was
 * already used, then closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.ServiceModel;
using MagicScreenshotWPF.Core;
namespace MagicScreenshotWPF
{
    public partial class WindowUpdate : Window
    {
        public WindowUpdate()
        {
            InitializeComponent();

            // Manual placement lets Left and Top take effect; they use the XAML Width and Height,
            // putting the window against the right and bottom work-area edges.
            WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            this.Left = SystemParameters.WorkArea.Width - this.Width;
            this.Top = SystemParameters.WorkArea.Height - this.Height;
        }

        public delegate void UpdateDelegate();
        public event UpdateDelegate Update;

        string _moreInfoLink = null;
        public string MoreInfoLink
        {
            get { return _moreInfoLink; }
            set { _moreInfoLink = value; SetMoreInfoLink(); }
        }

        /// <summary>
        /// Set once the more-info page is opened by either path, so clicking the link and then
        /// Update opens it only once.
        /// </summary>
        bool newFeaturesLinkOpened = false;

        public string Info
        {
            get { return tbNewVersion.Text; }
            set { this.tbNewVersion.Text = value; }
        }

        private void SetMoreInfoLink()
        {
            // Null or blank hides the whole more-info text; any other value must form an absolute
            // URI or the Uri constructor throws.
            if (!String.IsNullOrWhiteSpace(_moreInfoLink))
                hlMoreInfo.NavigateUri = new Uri(_moreInfoLink);
            else
                tbMoreInfo.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void FadeClosing()
        {
            Storyboard storyboard = new Storyboard();

            // Opacity falls from 1 to 0 over 0.15 seconds; closing waits for Completed so the fade
            // is seen.
            DoubleAnimation anim = new DoubleAnimation(1, 0, new Duration(TimeSpan.FromSeconds(0.15)));
            anim.Completed += OnFadeComplete;
            Storyboard.SetTargetName(anim, this.Name);
            Storyboard.SetTargetProperty(anim, new PropertyPath(UIElement.OpacityProperty));
            storyboard.Children.Add(anim);
            storyboard.Begin(this);
        }
        private void OnFadeComplete(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSkip_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // With no Update subscriber the button does nothing and the window stays open.
            if (Update != null)
            {
                Update();
                OpenNewFeatures();
                this.Close();
            }
        }

        private void OpenNewFeatures()
        {
            // Skips when no link was set, since NavigateUri then stays null.
            if (!newFeaturesLinkOpened && hlMoreInfo.NavigateUri != null)
            {
                ShellFolder.StartExternal(hlMoreInfo.NavigateUri.ToString());
                newFeaturesLinkOpened = true;
            }
        }

        private void hlMoreInfo_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            ShellFolder.StartExternal(hlMoreInfo.NavigateUri.ToString());
            newFeaturesLinkOpened = true;
        }
    }
}
