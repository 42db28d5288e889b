/*
 * Shows the saved screenshot history four entries per page in the element1 to element4 controls,
 * reading the list from ShellFolder.LoadScreenshotsXml. The page number is read from and written
 * back to App.HistoryPageNumber, so reopening returns to the same page. When an entry reports an
 * update or deletion, the list is reloaded and the page redrawn. Delete All removes the local
 * files and the list, then sends one HTTP DELETE naming every file. wndHistory_Closing cancels the
 * first close to play a fade-out, and the fade's completion closes the window for real.
 */
using MagicScreenshotWPF.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MessageBox = System.Windows.MessageBox;
using Path = System.IO.Path;

namespace MagicScreenshotWPF
{
    /// <summary>
    /// Логика взаимодействия для WindowHistory.xaml
    /// </summary>
    public partial class WindowHistory : Window
    {
        List<ScreenshotFile> elements;
        /// <summary>
        /// Read during field initialization, before the constructor body runs, so the window opens
        /// on the page last viewed.
        /// </summary>
        int currentPage = ( Application.Current as App ).HistoryPageNumber;

        /// <summary>
        /// Indices into elements for the four slots: page p covers p*4 to p*4+3, so page 2 shows
        /// items 8 to 11.
        /// </summary>
        int firstElement = 0;
        int secondElement = 0;
        int thirdElement = 0;
        int forthElement = 0;

        public WindowHistory()
        {
            InitializeComponent();

            try 
            {
                // If loading fails, the error is reported and the window closes before
                // InitControls runs, so no slot is filled or subscribed.
                elements = ShellFolder.LoadScreenshotsXml();
            }
            catch ( Exception exc )
            {
                ServiceTools.WriteToWebService( "WindowHistory/ctor : Error during LoadScreenshots", exc );
                MessageBox.Show( "Unknown error" );
                this.Close();
                return;
            }

            if ( elements.Count == 0 ) btnDeleteAll.IsEnabled = false;

            InitControls();
        }

        /// <summary>
        /// Fills the four slots for currentPage and sets the paging buttons; it is called again
        /// whenever elements or currentPage changes.
        /// </summary>
        private void InitControls()
        {
            firstElement = currentPage * 4;
            secondElement = firstElement + 1;
            thirdElement = secondElement + 1;
            forthElement = thirdElement + 1;


            // The test index <= Count - 1 means index < Count, and a slot with no item is hidden
            // rather than cleared. Example: 6 items on page 1 fill slots 1 and 2 with items 4 and
            // 5 and hide slots 3 and 4.
            if ( firstElement <= elements.Count - 1 )
            {
                element1.UpdateScreenshot( elements[firstElement] );
                element1.Visibility = Visibility.Visible;
                element1.ScreenshotElementDeleted += element_ScreenshotElementDeleted;
                element1.ScreenshotElementUpdated += element_ScreenshotElementUpdated;
                element1.Close += element_Close;
            }
            else element1.Visibility = Visibility.Hidden;

            if ( secondElement <= elements.Count - 1 )
            {
                element2.UpdateScreenshot( elements[secondElement] );
                element2.Visibility = Visibility.Visible;
                element2.ScreenshotElementDeleted += element_ScreenshotElementDeleted;
                element2.ScreenshotElementUpdated += element_ScreenshotElementUpdated;
                element2.Close += element_Close;
            }
            else element2.Visibility = Visibility.Hidden;

            if ( thirdElement <= elements.Count - 1 )
            {
                element3.UpdateScreenshot( elements[thirdElement] );
                element3.Visibility = Visibility.Visible;
                element3.ScreenshotElementDeleted += element_ScreenshotElementDeleted;
                element3.ScreenshotElementUpdated += element_ScreenshotElementUpdated;
                element3.Close += element_Close;
            }
            else element3.Visibility = Visibility.Hidden;

            if ( forthElement <= elements.Count - 1 )
            {
                element4.UpdateScreenshot( elements[forthElement] );
                element4.Visibility = Visibility.Visible;
                element4.ScreenshotElementDeleted += element_ScreenshotElementDeleted;
                element4.ScreenshotElementUpdated += element_ScreenshotElementUpdated;
                element4.Close += element_Close;
            }
            else element4.Visibility = Visibility.Hidden;

            if ( currentPage == 0 ) 
                btnPrev.IsEnabled = false;
            else btnPrev.IsEnabled = true;

            // Next is enabled only when an item exists past the fourth slot. With 8 items on page
            // 1, forthElement is 7 and Count - 1 is 7, so Next is disabled; a ninth item enables
            // it.
            if ( elements.Count - 1 > forthElement )
                btnNext.IsEnabled = true;
            else btnNext.IsEnabled = false;
        }

        private void element_Close()
        {
            this.Close();
        }

        /// <summary>
        /// Reloads from the XML rather than patching elements, so the page reflects what the
        /// element saved.
        /// </summary>
        private void element_ScreenshotElementUpdated()
        {
            elements = ShellFolder.LoadScreenshotsXml();
            InitControls();
        }

        private void element_ScreenshotElementDeleted()
        {
            elements = ShellFolder.LoadScreenshotsXml();
            if ( elements.Count == 0 ) btnDeleteAll.IsEnabled = false;
            InitControls();
        }

        private void btnPrev_Click( object sender, RoutedEventArgs e )
        {
            // The new page is stored on App so the next WindowHistory opens on it. Prev is enabled
            // only above page 0, so this does not go below zero.
            currentPage--;
            ( Application.Current as App ).HistoryPageNumber = currentPage;
            InitControls();
        }

        private void btnNext_Click( object sender, RoutedEventArgs e )
        {
            currentPage++;
            ( Application.Current as App ).HistoryPageNumber = currentPage;
            InitControls();
        }

        /// <summary>
        /// Lets the first close request be cancelled to run the fade; once it is set, the Close
        /// from OnFadeComplete goes through.
        /// </summary>
        private bool closing = false;

        private void wndHistory_Closing( object sender, System.ComponentModel.CancelEventArgs e )
        {
            if ( !closing )
            {
                FadeClosing();
                e.Cancel = true;
                closing = true;
            }
        }

        private void FadeClosing()
        {
            Storyboard storyboard = new Storyboard();

            DoubleAnimation anim = new DoubleAnimation( 1.0, 0.0, new Duration( TimeSpan.FromSeconds( 0.15 ) ) );
            anim.Completed += OnFadeComplete;
            // The animation targets this window by its Name, resolved when Begin(this) runs
            // against the window's name scope.
            Storyboard.SetTargetName( anim, this.Name );
            Storyboard.SetTargetProperty( anim, new PropertyPath( UIElement.OpacityProperty ) );
            storyboard.Children.Add( anim );

            storyboard.Begin( this );
        }

        private void OnFadeComplete( object sender, EventArgs e )
        {
            this.Close();
        }

        private void btnDeleteAll_Click( object sender, RoutedEventArgs e )
        {
            if ( MessageBox.Show( MagicScreenshotWPF.Properties.Resources._HistoryDeleteAllAnswer, "Delete All", MessageBoxButton.YesNo ) == MessageBoxResult.Yes )
            {
                // Deletion works from a fresh load rather than from elements, which is cleared
                // just below for display.
                List<ScreenshotFile> els = new List<ScreenshotFile>();
                try
                {
                    els = ShellFolder.LoadScreenshotsXml();
                }
                catch ( Exception exc )
                {
                    ServiceTools.WriteToWebService( "WindowHistory/btnDeleteAll_Click : Error during LoadScreenshots", exc );
                    MessageBox.Show( "Unknown error during deleting files" );
                    this.Close();
                    return;
                }

                // Empties the view first, so all four slots are hidden and both paging buttons
                // disabled before the slower deletion runs.
                elements.Clear();
                InitControls();

                // Collects the names joined by semicolons with a trailing one, e.g.
                // "a.jpg;b.png;", and this string is appended to HostRESTful as the DELETE
                // address.
                string array_to_delete = string.Empty;

                foreach ( ScreenshotFile el in els )
                {
                    array_to_delete += el.Filename + ";";

                    try
                    {
                        // A file that fails to delete is logged and skipped, but its name is still
                        // sent to the server.
                        ShellFolder.DeleteScreenshotAsFile( el.Filename );
                    }
                    catch ( Exception exc )
                    {
                        ServiceTools.WriteToWebService( "WindowHistory/btnDeleteAll_Click : Error during deleting file '" + el.Filename + "'", exc );
                    }
                }

                try
                {
                    ShellFolder.DeleteAllElementsScreenshotsXml();
                }
                catch ( Exception exc )
                {
                    ServiceTools.WriteToWebService( "WindowHistory/btnDeleteAll_Click : Error during clearing screenshot file", exc );
                }

                HttpClient http = new HttpClient();
                // The request runs in the background; the continuation disposes the client once
                // the request finishes, and the window closes below without waiting for it.
                http.DeleteAsync( ( Application.Current as App ).HostRESTful + array_to_delete ).ContinueWith( postTask =>
                {
                    http.Dispose();
                    bool result = ServiceTools.HttpResult( postTask, "ControlHistoryElement/btnDeleteAll_Click : Delete all screenshots from server" );

                    if ( result )
                    {
                        postTask.Result.EnsureSuccessStatusCode();
                    }
                } );


                // Passes through wndHistory_Closing, so the window fades out before it closes.
                this.Close();
            }
        }
    }
}
