/*
 * Offers actions on the link for an uploaded file after the upload reaches 100%. The Open and Copy
 * application commands open the link in an external browser or copy it, and the combo box copies a
 * forum or HTML form of the link. Each action shows a one-time tip on first use, tracked by a
 * saved Settings flag, then fades the window out. Escape closes it at once.
 */
using MagicScreenshotWPF.Core;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace MagicScreenshotWPF
{
    public partial class WindowLinks : Window
    {
        private string _filename = string.Empty;
        private bool closing = false;
        /// <summary>
        /// The file name is checked before InitializeComponent, and every link is later built from
        /// this name.
        /// </summary>
        public WindowLinks(string filename)
        {
            _filename = filename;
            CheckFilename(filename);

            InitializeComponent();

            // The buttons in the XAML raise the standard Open and Copy commands. These bindings
            // send them to the handlers below.
            CommandBinding openButtonCommandBinding = new CommandBinding(ApplicationCommands.Open);
            openButtonCommandBinding.Executed += bindingOpenButton_Executed;
            this.CommandBindings.Add(openButtonCommandBinding);

            CommandBinding copyButtonCommandBinding = new CommandBinding(ApplicationCommands.Copy);
            copyButtonCommandBinding.Executed += bindingCopyButton_Executed;
            this.CommandBindings.Add(copyButtonCommandBinding);

            // Shows the first-publish tip once and saves the flag so it does not show again.
            if (!Settings.Instance.bPublishScreenshot)
            {
                ((App)Application.Current).ShowBalloonTip(Properties.Resources._NotifyPublishedFirstTime);
                Settings.Instance.bPublishScreenshot = true;
                Settings.Instance.Save();
            }
        }

        private void bindingCopyButton_Executed(object sender, ExecutedRoutedEventArgs e)
        {            
            // Copies the plain web link built from the file name.
            ShellFolder.CopyToClipboard(ShellFolder.PrepareWebLinkFromFilename(_filename));
            //если это первый скопированная ссылка, то уведомим пользователя, как можно использовать это
            if (!Settings.Instance.bUsedCopyLink)
            {
                ((App)Application.Current).ShowBalloonTip(Properties.Resources._NotifyCopyLink);
                Settings.Instance.bUsedCopyLink = true;
                Settings.Instance.Save();
            }

            FadeClosing();
        }

        void bindingOpenButton_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            string web = ShellFolder.PrepareWebLinkFromFilename(_filename);
            // If the browser can't be started, the user is told and the link is copied instead, so
            // the action still gives the user the link.
            bool mres = ShellFolder.StartExternal(web);
            if (!mres)
            {
                //если не смогли открыть внешний браузер скопируем в буфер обмена сылку
                MessageBox.Show(Properties.Resources._ErrorExternalBrowserCannotBeStarted);
                ShellFolder.CopyToClipboard(web);
            }

            FadeClosing();
        }

        private void CheckFilename(string filename)
        {
            if (String.IsNullOrWhiteSpace(filename))
            {
                ServiceTools.WriteToWebService("WindowLinks/CheckFilename : filename is empty");
                MessageBox.Show("Unknown error");
                this.Close();
            }            
        }
        
        private void FadeClosing()
        {            
            DoubleAnimation fadeOut;
            Storyboard fadeStoryboard = new Storyboard();
            // Same fade-and-close as the sending window, but it lasts 0.15 s.
            Duration duration = new Duration(TimeSpan.FromSeconds(0.15));

            fadeOut = new DoubleAnimation(1.0, 0.0, duration);
            fadeOut.Completed += new EventHandler(OnFadeComplete);

            Storyboard.SetTargetName(fadeOut, this.Name);
            Storyboard.SetTargetProperty(fadeOut, new PropertyPath(Window.OpacityProperty));

            fadeStoryboard.Children.Add(fadeOut);
            fadeStoryboard.Begin(this);
        }

        private void OnFadeComplete(object sender, EventArgs e)
        {
            this.Close();
        }

        private void wndLinks_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void wndLinks_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {            
            // Escape closes the window at once, without the fade.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        #region Comboboxes
        private void cbActions_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Item 0 copies the forum form of the link and item 1 the HTML form. Any other valid
            // index copies nothing, but still resets the selection and fades the window out.
            if (cbActions.SelectedIndex >= 0)
            {
                if (cbActions.SelectedIndex == 0)
                {
                    ShellFolder.CopyToClipboard(ShellFolder.PrepareWebLinkForForumFromFilename(_filename));
                    if (!Settings.Instance.bUsedDropdownListCopyForumLink)
                    {
                        ((App)Application.Current).ShowBalloonTip(Properties.Resources._NotifyCopyLinkForum);
                        Settings.Instance.bUsedDropdownListCopyForumLink = true;
                        Settings.Instance.Save();
                    }
                }
                
                if (cbActions.SelectedIndex == 1)
                {
                    ShellFolder.CopyToClipboard(ShellFolder.PrepareWebLinkForHtmlFromFilename(_filename));
                    if (!Settings.Instance.bUsedDropdownListCopyHtmlLink)
                    {
                        ((App)Application.Current).ShowBalloonTip(Properties.Resources._NotifyCopyLinkHtml);
                        Settings.Instance.bUsedDropdownListCopyHtmlLink = true;
                        Settings.Instance.Save();

                    }
                }

                // Resetting lets the same item be picked again. It raises SelectionChanged with -1,
                // and the check above keeps that pass from copying anything or fading again.
                cbActions.SelectedIndex = -1;
                FadeClosing();
            }
        }
        #endregion
    }
}
