/*
 * Captures a rectangle of a drawing canvas into an image file, and copies an image picked from
 * disk into the documents folder before starting its upload. An instance is given the canvas, crop
 * origin, size and JPEG quality once. Save then renders the whole canvas, crops it and writes it
 * with whatever encoder the caller passes. On the static path, OpenAndPublishImageFromDisc sets
 * App flags around an open-file dialog and calls PrepareToSending. PrepareToSending checks the
 * file, re-encodes it in its own format under a name from GenerateFileName, and opens a
 * SendingWindow to upload it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using Microsoft.Win32;
using System.Windows.Ink;

namespace MagicScreenshotWPF.Core
{
    public class SaveScreenshotToFile
    {
        private DrawingCanvas _canvas;
        private Point _startPoint;
        private int _width;
        private int _height;
        /// <summary>
        /// Applied only when Save is handed a JpegBitmapEncoder, whose QualityLevel accepts 1 to
        /// 100; other encoders ignore it.
        /// </summary>
        private int _quality;

        public SaveScreenshotToFile( DrawingCanvas canvas, Point startPoint, int width, int height, int quality )
        {
            _canvas = canvas;
            _startPoint = startPoint;
            _width = width;
            _height = height;
            _quality = quality;
        }

        /// <summary>
        /// Builds an 11-character name from the first 8 bytes of a new GUID. Base64 of 8 bytes
        /// gives 12 characters ending in one '=' pad; Substring(0, 11) drops the pad, and '+' and
        /// '/' become 'K' and 'D' so the name is valid on disk. The extension is appended as given,
        /// except that any casing of ".jpeg" becomes ".jpg".
        /// </summary>
        public static string GenerateFileName( string ext )
        {
            var bytes = new byte[ 8 ];
            var guid = Guid.NewGuid().ToByteArray();
            Array.Copy( guid, bytes, 8 );
            string s = Convert.ToBase64String( bytes ).Substring( 0, 11 ).Replace( '+', 'K' ).Replace( '/', 'D' ).Replace( "\\", "A" );

            if ( ext.ToLower() == ".jpeg" ) ext = ".jpg";
            s += ext;
            return s;
        }

        /// <summary>
        /// Save canvas
        /// </summary>
        /// <param name="filename">File to create</param>
        /// <returns>Length of file</returns>
        public long Save( string filename, BitmapEncoder encoder )
        {
            // Renders the canvas at its current layout size, truncated to whole units. At 96 DPI
            // one pixel equals one device-independent unit, so the crop rectangle can use canvas
            // coordinates directly.
            RenderTargetBitmap rtb = new RenderTargetBitmap( (int)_canvas.RenderSize.Width, (int)_canvas.RenderSize.Height, 96d, 96d, PixelFormats.Default );
            rtb.Render( _canvas );

            // The rectangle has to fit inside the rendered bitmap, so _startPoint plus _width and
            // _height must stay within the canvas RenderSize.
            CroppedBitmap crop = new CroppedBitmap( rtb, new Int32Rect( (int)_startPoint.X, (int)_startPoint.Y, _width, _height ) );

            // The caller's encoder decides the file format; each call adds another frame, so every
            // save needs a fresh encoder.
            encoder.Frames.Add( BitmapFrame.Create( crop ) );

            if ( encoder is JpegBitmapEncoder )
            {
                ( (JpegBitmapEncoder)encoder ).QualityLevel = _quality;
            }

            // File.Create truncates an existing file, so no old bytes are left after the image.
            using ( FileStream stream = File.Create( filename ) )
            {
                encoder.Save( stream );
                return stream.Length;
            }
        }

        /// <summary>
        /// Checks the extension first (compared lowercased, so ".PNG" passes), then existence, so a
        /// missing file with a bad extension reports the extension error.
        /// </summary>
        public static void PrepareToSending( string orig_filename, bool isPublic )
        {
            string ext = Path.GetExtension( orig_filename ).ToLower();
            if ( ext != ".jpg" && ext != ".jpeg" && ext != ".png" && ext != ".bmp" )
                throw new UploadFileInvalidExtentionException();

            if ( !File.Exists( orig_filename ) )
                throw new FileNotFoundException();

            string destination = ShellFolder.DocumentsFolder() + GenerateFileName( ext );
            long size = 0;

            // For JPEG, any failure building the Uri or decoding the image becomes
            // UploadFileInvalidFormatException. The copy is written at quality 95 regardless of
            // the user's quality setting.
            if ( ext == ".jpg" || ext == ".jpeg" )
            {
                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                try
                {
                    Uri uri = new Uri( orig_filename );
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.UriSource = uri;
                    bitmapImage.EndInit();

                    encoder.Frames.Add( BitmapFrame.Create( bitmapImage ) );
                    encoder.QualityLevel = 95;
                }
                catch
                {
                    throw new UploadFileInvalidFormatException();
                }

                try
                {
                    // File.OpenWrite creates the file, or opens it without truncating; any open or
                    // write error is rethrown as CannotAccessException.
                    using ( FileStream stream = File.OpenWrite( destination ) )
                    {
                        encoder.Save( stream );
                        size = stream.Length;
                    }
                }
                catch
                {
                    throw new CannotAccessException();
                }
            }

            if ( ext == ".png" )
            {
                // Unlike the JPEG branch, Uri and decode errors here, and in the BMP branch below,
                // are not translated and leave the method as thrown.
                PngBitmapEncoder encoder = new PngBitmapEncoder();

                Uri uri = new Uri( orig_filename );
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.UriSource = uri;
                bitmapImage.EndInit();

                encoder.Frames.Add( BitmapFrame.Create( bitmapImage ) );

                try
                {
                    using ( FileStream stream = File.OpenWrite( destination ) )
                    {
                        encoder.Save( stream );
                        size = stream.Length;
                    }
                }
                catch
                {
                    throw new CannotAccessException();
                }
            }

            if ( ext == ".bmp" )
            {
                BmpBitmapEncoder encoder = new BmpBitmapEncoder();

                Uri uri = new Uri( orig_filename );
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.UriSource = uri;
                bitmapImage.EndInit();

                encoder.Frames.Add( BitmapFrame.Create( bitmapImage ) );

                try
                {
                    using ( FileStream stream = File.OpenWrite( destination ) )
                    {
                        encoder.Save( stream );
                        size = stream.Length;
                    }
                }
                catch
                {
                    throw new CannotAccessException();
                }
            }

            // Only the file name is passed, not the full path. Arguments follow the order used by
            // WindowSendingRetry.Resend: directory, title, description, byte size, retries left (5
            // here), and a flag that is false on this first send and true on a retry.
            SendingWindow sw = new SendingWindow( System.IO.Path.GetFileName( destination ), "DEFAULT", string.Empty, string.Empty, size, 5, false, isPublic );

            ( (App)Application.Current ).ActiveMainWindow();
            sw.Show();
            sw.UploadFiles();
            
        }

        /// <summary>
        /// IsUploadOpenFileDialog is set only around the dialog and the hand-off.
        /// IsScreenshotOrSendingPhase is cleared here only on cancel; otherwise it is left set for
        /// the sending phase.
        /// </summary>
        public static void OpenAndPublishImageFromDisc()
        {
            ( (App)Application.Current ).IsUploadOpenFileDialog = true;
            ( (App)Application.Current ).IsScreenshotOrSendingPhase = true;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image files |*.jpg;*.jpeg;*.png;*.bmp";
            // ShowDialog returns bool?, so comparing with true treats both false and null as
            // cancel.
            if ( openFileDialog.ShowDialog() == true )
            {
                PrepareToSending( openFileDialog.FileName, Settings.Instance.isPublicByDefault );
            }
            else
            {
                ( (App)Application.Current ).IsScreenshotOrSendingPhase = false;
            }

            ( (App)Application.Current ).IsUploadOpenFileDialog = false;
        }
    }
}
