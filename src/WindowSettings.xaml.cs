/*
 * Edits the shared Settings.Instance values. The constructor copies them into the list boxes and
 * check boxes; Save writes the controls back, persists them, and applies them to the running app.
 * Applying sets the taskbar pin, adds or removes autostart, and registers or unregisters each of
 * the four Print Screen hotkeys to match. Save closes with a 0.3 second fade, while the Close
 * command closes at once. The Alt+PrtScr help button is shown only for the "ru" locale.
 */
using MagicScreenshotWPF.Core;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MessageBox = System.Windows.MessageBox;

namespace MagicScreenshotWPF
{
    public partial class WindowSettings : Window
    {
        public WindowSettings()
        {
            InitializeComponent();

            // Binding ApplicationCommands.Close here means invoking it closes the window without
            // saving and without the fade.
            CommandBinding bindingClose = new CommandBinding( ApplicationCommands.Close );
            bindingClose.Executed += bindingClose_Executed;
            CommandBindings.Add( bindingClose );

            LoadCurrentSettings();

            if ( Core.Settings.Instance.sLocale != "ru" ) btnOpenWebAltPrtScr.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Only reads settings into controls; nothing is written back until Save.
        /// </summary>
        private void LoadCurrentSettings()
        {
            // The index must match the order of the ListBoxItems in the XAML (JPG, BMP, PNG). A
            // stored value outside 0..2 falls back to the first item.
            if ( Core.Settings.Instance.sImageType < 0 || Core.Settings.Instance.sImageType > 2 )
            {
                lbImageType.SelectedIndex = 0;
            }
            else
            {
                lbImageType.SelectedIndex = Core.Settings.Instance.sImageType;
            }

            // Same rule for quality: 0..2 maps to Low, Medium, High, and anything else falls back
            // to Low.
            if ( Core.Settings.Instance.iQualityImg < 0 || Core.Settings.Instance.iQualityImg > 2 )
            {
                lbImageQuality.SelectedIndex = 0;
            }
            else
            {
                lbImageQuality.SelectedIndex = Core.Settings.Instance.iQualityImg;
            }

            chkAutoStart.IsChecked = Core.Settings.Instance.bAutoStart;

            chkCtrlPrintHook.IsChecked = Core.Settings.Instance.bCtrlPrint;
            chkPrintHook.IsChecked = Core.Settings.Instance.bPrint;
            chkShiftPrintHook.IsChecked = Core.Settings.Instance.bShiftPrint;
            chkAltPrintHook.IsChecked = Core.Settings.Instance.bAltPrint;
            chkEnableSounds.IsChecked = Core.Settings.Instance.bEnableSounds;
            chkPinToTaskbar.IsChecked = Core.Settings.Instance.isPinToTaskbar;
            chkPublicByDefault.IsChecked = Core.Settings.Instance.isPublicByDefault;
        }

        private void bindingClose_Executed( object sender, ExecutedRoutedEventArgs e )
        {
            this.Close();
        }

        /// <summary>
        /// Save current settings to Setting file and apply settings
        /// </summary>
        private void btnSave_Click( object sender, RoutedEventArgs e )
        {
            // SelectedIndex is -1 when nothing is selected. That value is stored as is, and
            // LoadCurrentSettings maps it back to 0 on the next open.
            Core.Settings.Instance.sImageType = lbImageType.SelectedIndex;
            Core.Settings.Instance.iQualityImg = lbImageQuality.SelectedIndex;
            // The casts assume each box is either checked or unchecked; a null IsChecked would
            // throw here before anything is saved.
            Core.Settings.Instance.bAutoStart = (bool)chkAutoStart.IsChecked;
            Core.Settings.Instance.bEnableSounds = (bool)chkEnableSounds.IsChecked;
            Core.Settings.Instance.bCtrlPrint = (bool)chkCtrlPrintHook.IsChecked;
            Core.Settings.Instance.bPrint = (bool)chkPrintHook.IsChecked;
            Core.Settings.Instance.bShiftPrint = (bool)chkShiftPrintHook.IsChecked;
            Core.Settings.Instance.bAltPrint = (bool)chkAltPrintHook.IsChecked;
            Core.Settings.Instance.isPinToTaskbar = (bool)chkPinToTaskbar.IsChecked;
            Core.Settings.Instance.isPublicByDefault = (bool)chkPublicByDefault.IsChecked;
            // Settings are persisted before they are applied, so an error in the steps below still
            // leaves the new values saved.
            Core.Settings.Instance.Save();

            if ( Core.Settings.Instance.isPinToTaskbar )
            {
                ( (App)Application.Current ).PinUnpinTaskBar( true );
            }
            else
            {
                ( (App)Application.Current ).PinUnpinTaskBar( false );
            }

            // Runs on every save, whether or not the box changed.
            if ( Core.Settings.Instance.bAutoStart )
            {
                Core.ServiceTools.AddToAutoStart();
            }
            else
            {
                Core.ServiceTools.DeleteFromAutoStart();
            }

            // Each hotkey is registered or unregistered on every save to match its check box, not
            // only when that box changed.
            if ( Core.Settings.Instance.bCtrlPrint ) ( (App)Application.Current ).RegisterCtrlPrntScrn(); else ( (App)Application.Current ).UnregisterCtrlPrntScrn();
            if ( Core.Settings.Instance.bPrint ) ( (App)Application.Current ).RegisterPrntScrn(); else ( (App)Application.Current ).UnregisterPrntScrn();
            if ( Core.Settings.Instance.bShiftPrint ) ( (App)Application.Current ).RegisterShiftPrntScrn(); else ( (App)Application.Current ).UnregisterShiftPrntScrn();
            if ( Core.Settings.Instance.bAltPrint ) ( (App)Application.Current ).RegisterAltPrntScrn(); else ( (App)Application.Current ).UnregisterAltPrntScrn();

            FadeClosing();
        }

        private void FadeClosing()
        {
            Storyboard storyboard = new Storyboard();

            DoubleAnimation anim = new DoubleAnimation( 1.0, 0.0, new Duration( TimeSpan.FromSeconds( 0.3 ) ) );
            anim.Completed += OnFadeComplete;
            Storyboard.SetTargetName( anim, this.Name );
            Storyboard.SetTargetProperty( anim, new PropertyPath( UIElement.OpacityProperty ) );
            storyboard.Children.Add( anim );

            storyboard.Begin( this );
        }

        /// <summary>
        /// Reached when the fade started by Save finishes.
        /// </summary>
        private void OnFadeComplete( object sender, EventArgs e )
        {
            this.Close();
        }

        private void btnOpenWebAltPrtScr_Click( object sender, RoutedEventArgs e )
        {
            ShellFolder.StartExternal( "http://blog.example/2013/07/alt-prtscr.html" );
        }
    }
}
