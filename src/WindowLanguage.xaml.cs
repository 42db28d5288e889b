/*
 * Lets the user pick an interface language, stores it as a locale code in Settings, then turns on
 * autostart, records first-start data, saves the settings and shows the main window. Closing the
 * window without a choice defaults the locale to "en", reports that, and still opens the main
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using MagicScreenshotWPF.Core;

namespace MagicScreenshotWPF
{
    /// <summary>
    /// Interaction logic for WindowLanguage.xaml
    /// </summary>
    public partial class WindowLanguage : Window
    {
        /// <summary>
        /// Close() after a selection also raises Closing, and this flag stops Window_Closing from
        /// opening a second main window.
        /// </summary>
        bool mainWindowOpened = false;
        public WindowLanguage()
        {
            InitializeComponent();
        }

        private void cbLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indexes follow the combo item order; any other index, such as -1, leaves sLocale
            // unchanged, but the window still saves and closes.
            switch (cbLanguage.SelectedIndex)
            {
                case 0: Settings.Instance.sLocale = "en"; break;
                case 1: Settings.Instance.sLocale = "ru"; break;
                case 2: Settings.Instance.sLocale = "es"; break;
                case 3: Settings.Instance.sLocale = "ar"; break;
                case 4: Settings.Instance.sLocale = "zh-cn"; break;
            }

            SaveAndOpenMainWindow();
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(Settings.Instance.sLocale))
            {
                Settings.Instance.sLocale = "en";
                ServiceTools.WriteToWebService("WindowLanguage/Window_Closing : MagicScreenshotWPF.Core.Settings.Instance.sLocale is empty");
            }

            if (!mainWindowOpened)
                SaveAndOpenMainWindow();
        }

        private void SaveAndOpenMainWindow()
        {
            // Autostart is added to the registry before Settings records bAutoStart as true.
            ServiceTools.AddToAutoStart();
            Settings.Instance.firstStart = false;
            Settings.Instance.dateOfFirstStart = DateTime.Now;
            Settings.Instance.bAutoStart = true;
            Settings.Instance.Save();
            mainWindowOpened = true;
            MainWindow mw = new MainWindow();
            mw.Show();
        }
    }
}
