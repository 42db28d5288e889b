/*
 * Shows a full-screen window over a still capture of the primary screen, lets the user select a
 * region or take the whole screen, annotate it, then save, copy or publish it. The constructor
 * captures the screen into source and draws it as the first visual. In part mode the backdrop is
 * grayscale, and the mouse handlers first run a selection phase in which dragging draws a color
 * crop of source into selectVisual. Once ShowToolbars sets mouseAlreadyCouth, the same handlers
 * draw instead: each stroke, arrow or text gets its own DrawingVisual on drawingSurface, and
 * PreviousAction and NextAction move visuals between the surface and removedVisuals. The
 * startPoint, width and height left behind by CropBitmap and the mouse-up handler define the
 * region SaveFile writes.
 */
using MagicScreenshotWPF.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;
using System.IO;
using Microsoft.Win32;
using System.Collections.ObjectModel;

namespace MagicScreenshotWPF
{
    /// <summary>
    /// Interaction logic for WindowScreen.xaml
    /// </summary>
    public partial class WindowScreen : Window, IDisposable
    {
        #region Consts and vars
        /// <summary>
        /// Tool chosen by the toolbar buttons; once the area is fixed, the mouse and text handlers
        /// branch on it.
        /// </summary>
        const PaintMode DEFAULT_PAINT_MODE = PaintMode.PENCIL;
        PaintMode mode = DEFAULT_PAINT_MODE;
        /// <summary>
        /// Full-color capture of the primary screen. CropBitmap crops from this, not from the
        /// backdrop copy, which may be grayscale.
        /// </summary>
        BitmapSource source;
        DrawingVisual arrowVisual;
        DrawingVisual textVisual;
        DrawingVisual inkVisual;
        DrawingVisual markerVisual;
        DrawingVisual markerClearVisual;
        /// <summary>
        /// Holds the selected region. While dragging it holds a rectangle plus the crop of source;
        /// in full mode it holds the whole capture.
        /// </summary>
        DrawingVisual selectVisual = new DrawingVisual();
        /// <summary>
        /// Green crosshair that follows the pointer during selection. It is added only in part mode
        /// and deleted once a valid area is chosen.
        /// </summary>
        DrawingVisual linesForSelectVisual = new DrawingVisual();

        /// <summary>
        /// Paths of the current pencil, marker and second marker strokes. Each mouse-down in those
        /// modes starts a new geometry with one open figure, and each move appends a LineSegment to
        /// Figures[0].
        /// </summary>
        PathGeometry geoInk;
        PathGeometry geoMarker;
        PathGeometry geoMarkerClear;

        /// <summary>
        /// Corner where the selection drag began. After a valid mouse-up it is swapped to the
        /// top-left corner, and it then anchors the toolbars, the hit test and the saved region.
        /// </summary>
        Point startPoint;
        /// <summary>
        /// Tail of the arrow being drawn; the tip follows the pointer.
        /// </summary>
        Point drawStartPoint;
        /// <summary>
        /// Origin at which the current text visual draws inputText.
        /// </summary>
        Point textStartPoint;
        /// <summary>
        /// Last pointer position seen while drawing; MouseMove skips moves that land on this same
        /// point.
        /// </summary>
        Point prevPosition;
        /// <summary>
        /// Fill of the selection rectangle. It is transparent, so only the outline and the crop
        /// drawn over it show.
        /// </summary>
        Brush brush = Brushes.Transparent;
        /// <summary>
        /// Opaque brush for pencil, arrow, text and the selection outline. The next field is a
        /// translucent copy used by the marker; SetColors rebuilds both whenever the picker color
        /// changes.
        /// </summary>
        Brush drawingBrush;
        SolidColorBrush drawingTransparentBrush;

        /// <summary>
        /// True between a mouse-down and mouse-up in the selection phase; MouseMove redraws
        /// selectVisual only while it is set.
        /// </summary>
        bool mouseCatch = false;
        /// <summary>
        /// Set once by ShowToolbars. From then on the mouse handlers draw instead of selecting, and
        /// right-click no longer closes the window.
        /// </summary>
        bool mouseAlreadyCouth = false;
        bool isDrawingLine = false; // for ink, marker and marker clear
        bool isTypingText = false;  // for text
        /// <summary>
        /// Chosen in the constructor from the image type setting and used by every save.
        /// </summary>
        BitmapEncoder encoder;
        string fileExt = ".jpg";
        /// <summary>
        /// Size in whole pixels of the last crop computed by CropBitmap. The mouse-up handler,
        /// ShowToolbars and SaveFile all read it, so it must reflect the final drag before they
        /// run.
        /// </summary>
        int width = 0;
        int height = 0;
        /// <summary>
        /// Area that drawing is confined to. ShowToolbars sets it from startPoint, width and
        /// height, and IsInsideArea tests against it.
        /// </summary>
        Rect selectedArea;
        /// <summary>
        /// Toolbar sizes, used only for placement in ShowToolbars. The draw toolbar is 55 wide and
        /// 300 high when vertical, and swaps these when laid out horizontally.
        /// </summary>
        private int widthDrawToolbar = 55;
        private int heightDrawToolbar = 300;
        private int widthTextToolbar = 500;
        private int heightTextToolbar = 120;
        DrawingVisual textCursorVisual = new DrawingVisual();
        /// <summary>
        /// Set on the first copy command, so later copy commands in this window do nothing.
        /// </summary>
        private bool copyToClipboardOneClick = false;

        /// <summary>
        /// Undo stack: PreviousAction pushes the visual it removes, and NextAction pops the most
        /// recent one back onto the surface. Entries leave the list only through NextAction.
        /// </summary>
        List<Visual> removedVisuals = new List<Visual>();

        /// <summary>
        /// Text typed into the current text visual. It is reset on each click inside the area and
        /// redrawn whole after each keystroke.
        /// </summary>
        string inputText = string.Empty;
        #endregion
        /// <summary>
        /// Marks the app as in the screenshot phase, captures the screen and draws the capture as
        /// the backdrop. In full mode it selects the whole screen at once and shows the toolbars;
        /// in part mode it adds the crosshair and waits for a drag.
        /// </summary>
        public WindowScreen(ScreenshotType type)
        {
            (Application.Current as App).IsScreenshotOrSendingPhase = true;

            // Plays the shutter sound when enabled; any failure is logged and the capture carries
            // on.
            if (Settings.Instance.bEnableSounds)
            {
                try
                {
                    MediaElement player = new MediaElement();
                    // With Manual states, playback is driven by the Play call rather than by the
                    // element loading.
                    player.LoadedBehavior = MediaState.Manual;
                    player.UnloadedBehavior = MediaState.Manual;

                    player.BeginInit();
                    player.Source = new Uri("wav/photo.wav", UriKind.Relative);
                    player.EndInit();
                    player.Play();
                }
                catch (Exception ex)
                {
                    ServiceTools.WriteToWebService("WindowScreen/ctor : sound does not play", ex);
                }
            }

            InitializeComponent();

            // Routes the save, publish and copy commands raised from the toolbar to their
            // handlers.
            CommandBinding saveCommand = new CommandBinding(DataCommands.SaveButton);
            saveCommand.Executed += new ExecutedRoutedEventHandler(bindingSaveButton_Executed);
            this.CommandBindings.Add(saveCommand);

            CommandBinding publishCommand = new CommandBinding(DataCommands.PublishButton);
            publishCommand.Executed += new ExecutedRoutedEventHandler(bindingPublishButton_Executed);
            this.CommandBindings.Add(publishCommand);

            CommandBinding copyCommand = new CommandBinding(DataCommands.CopyButton);
            copyCommand.Executed += new ExecutedRoutedEventHandler(bindingCopyButton_Executed);
            this.CommandBindings.Add(copyCommand);

            if (Settings.Instance.isPublicByDefault) {
                chkIsPublic.IsChecked = true;
            }

            // Maps the setting to an encoder and file extension: 0 gives JPEG, 1 BMP and 2 PNG.
            switch (Settings.Instance.sImageType)
            {
                case 0:
                    fileExt = ".jpg";
                    encoder = new JpegBitmapEncoder();
                    break;
                case 1:
                    fileExt = ".bmp";
                    encoder = new BmpBitmapEncoder();
                    break;
                case 2:
                    fileExt = ".png";
                    encoder = new PngBitmapEncoder();
                    break;
            }

            // The color picker is filled through a worker thread that marshals the work back onto
            // the UI dispatcher, so InitColorPicker still runs on the UI thread.
            Thread threadColorPicker = new Thread(new ThreadStart(InitColorPickerThread));
            threadColorPicker.Start();

            CommandBinding closeCommand = new CommandBinding(ApplicationCommands.Close);
            closeCommand.Executed += new ExecutedRoutedEventHandler(bindingClose_Executed);
            this.CommandBindings.Add(closeCommand);

            // The grid spans the primary screen in device-independent units, and so do the drawing
            // surface and the toolbar bounds.
            mainGrid.Width = SystemParameters.PrimaryScreenWidth;
            mainGrid.Height = SystemParameters.PrimaryScreenHeight;

            // The backdrop is drawn stretched to this rectangle.
            Rect rect = new Rect(0, 0, SystemParameters.PrimaryScreenWidth, SystemParameters.PrimaryScreenHeight);

            // source is kept unconverted. Only the backdrop copy becomes 4-bit grayscale in part
            // mode, so the region being selected shows in color over it.
            source = CaptureScreenshotV2.ToBitmapSource();
            FormatConvertedBitmap newFormatedBitmapSource = new FormatConvertedBitmap();
            newFormatedBitmapSource.BeginInit();
            newFormatedBitmapSource.Source = source;
            if (type == ScreenshotType.Part)
                newFormatedBitmapSource.DestinationFormat = PixelFormats.Gray4;
            newFormatedBitmapSource.EndInit();

            // The default title is the resource prefix followed by the current date and time in
            // the current culture's short formats.
            txtTitle.Text = Properties.Resources._Screenshot + " " + DateTime.Now.Date.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            DrawingVisual dv = new DrawingVisual();
            using (DrawingContext dc = dv.RenderOpen())
                dc.DrawImage(newFormatedBitmapSource, rect);
            // The backdrop is the first visual on the surface. PreviousAction never removes the
            // first two visuals, which are this backdrop and selectVisual.
            drawingSurface.AddVisual(dv);

            // Full mode skips the selection phase entirely.
            if (type == ScreenshotType.Full)
            {
                MakeFullScreenshot();
            }
            else
            {
                // In part mode the crosshair becomes the second visual, and the mouse-down handler
                // adds selectVisual as the third.
                drawingSurface.AddVisual(linesForSelectVisual);

                // The override stays until the mouse-up handler clears it after a valid selection
                // or the window closes.
                Mouse.OverrideCursor = Cursors.Cross;
            }
        }

        /// <summary>
        /// Runs on the worker thread started by the constructor; Invoke blocks that thread until
        /// the UI thread has run InitColorPicker.
        /// </summary>
        private void InitColorPickerThread()
        {
            if (Application.Current.Dispatcher.CheckAccess()) InitColorPicker();
            else
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { InitColorPicker(); }));
        }

        /// <summary>
        /// Replaces the picker's palette with a fixed list of fourteen named colors and hides the
        /// standard and recent sections. It then subscribes to color changes and builds the drawing
        /// brushes from the current color.
        /// </summary>
        private void InitColorPicker()
        {
            colorPicker.AvailableColors.Clear();
            colorPicker.AvailableColors.Add(new ColorItem(Colors.Red, "Red"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.Orange, "Orange"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.DarkOrange, "Dark Orange"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.Pink, "Pink"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.Blue, "Blue"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.DarkBlue, "Dark Blue"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.Green, "Green"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.DarkGreen, "Dark Green"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.Yellow, "Yellow"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.Gold, "Gold"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.Brown, "Brown"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.Black, "Black"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.Gray, "Gray"));
            colorPicker.AvailableColors.Add(new ColorItem(Colors.White, "White"));

            colorPicker.StandardColors.Clear();
            colorPicker.DisplayColorAndName = false;
            colorPicker.ShowRecentColors = false;
            colorPicker.ShowStandardColors = false;
            colorPicker.AvailableColorsHeader = string.Empty;
            colorPicker.MaxWidth = 50;

            // Subscribed only here, so the brushes follow the picker only after this method has
            // run.
            colorPicker.SelectedColorChanged += new RoutedPropertyChangedEventHandler<Color>(colorPicker_SelectedColorChanged);

            SetColors(colorPicker.SelectedColor);
        }

        void colorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            SetColors(e.NewValue);
        }

        /// <summary>
        /// Builds an opaque brush for the pen and a copy with alpha 55 of 255, about 22% opacity,
        /// for the marker. For example, pure red gives ARGB 55,255,0,0 for the marker.
        /// </summary>
        private void SetColors(Color color)
        {
            drawingBrush = new SolidColorBrush(color);
            drawingTransparentBrush = new SolidColorBrush(Color.FromArgb(55, color.R, color.G, color.B));
        }
        /// <summary>
        /// Make share of all desktop area
        /// </summary>
        private void MakeFullScreenshot()
        {
            // Treats the whole screen as the selection. startPoint becomes the origin, and
            // CropBitmap sets width and height to the screen size, which ShowToolbars then turns
            // into selectedArea.
            startPoint.X = 0;
            startPoint.Y = 0;
            Point transformPoint = new Point(SystemParameters.PrimaryScreenWidth, SystemParameters.PrimaryScreenHeight);
            using (DrawingContext dc = selectVisual.RenderOpen())
            {
                Rect cla = new Rect(startPoint, transformPoint);
                CroppedBitmap crpBmp = CropBitmap(startPoint, transformPoint);
                dc.DrawImage(crpBmp, cla);
            }
            // selectVisual becomes the second visual, right after the backdrop.
            drawingSurface.AddVisual(selectVisual);
            ShowToolbars();
        }

        /// <summary>
        /// Only closes; callers that need the phase flag cleared clear it themselves first.
        /// </summary>
        private void bindingClose_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Right-click cancels only during the selection phase; after an area is chosen it is
        /// ignored.
        /// </summary>
        private void Window_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!mouseAlreadyCouth)
            {
                (Application.Current as App).IsScreenshotOrSendingPhase = false;
                (Application.Current as App).ActiveMainWindow();
                ApplicationCommands.Close.Execute(null, this);
            }
        }

        #region Paint methods

        [Obsolete]
        private void DrawPoint(Point pointClicked)
        {
            // Each call adds a separate visual, so each dot is its own undo step.
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                Pen pen = new Pen(drawingBrush, 2);
                const int p = 1;
                dc.DrawEllipse(drawingBrush, pen, pointClicked, p, p);

                drawingSurface.AddVisual(visual);

                btnBack.IsEnabled = true;
            }
        }

        [Obsolete]
        private void DrawTransparentPoint(Point pointClicked)
        {
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                Pen pen = new Pen(drawingTransparentBrush, 0);
                const int p = 10;
                dc.DrawEllipse(drawingTransparentBrush, pen, pointClicked, p, p);

                drawingSurface.AddVisual(visual);

                btnBack.IsEnabled = true;
            }
        }

        [Obsolete]
        private void DrawLine(Point p1, Point p2)
        {
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                Pen pen = new Pen(drawingBrush, 1);
                dc.DrawLine(pen, p1, p2);
                drawingSurface.AddVisual(visual);

                btnBack.IsEnabled = true;
            }
        }

        [Obsolete]
        private void DrawTransparentLine(Point p1, Point p2)
        {
            // As with the other single-shape helpers, each call adds a separate visual and enables
            // undo.
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                Pen pen = new Pen(drawingTransparentBrush, 20);
                dc.DrawLine(pen, p1, p2);
                drawingSurface.AddVisual(visual);

                btnBack.IsEnabled = true;
            }
        }

        /// <summary>
        /// Re-renders the whole pencil stroke: it appends p to the first figure of geo and redraws
        /// the full geometry into inkVisual, replacing the previous content. The Beige fill does
        /// not show because the figure is created with IsFilled false.
        /// </summary>
        private void DrawInk(Point p, PathGeometry geo)
        {
            using (DrawingContext dc = inkVisual.RenderOpen())
            {
                Pen pen = new Pen(drawingBrush, 2);
                geo.Figures[0].Segments.Add(new LineSegment(p, true));
                dc.DrawGeometry(Brushes.Beige, pen, geo);
            }

            btnBack.IsEnabled = true;
        }

        /// <summary>
        /// Works like DrawInk for the marker, with the translucent brush and a 20-wide pen. It
        /// extends geoMarker, which the mouse-down handler created for this stroke.
        /// </summary>
        private void DrawMarker(Point p, PathGeometry geo)
        {
            using (DrawingContext dc = markerVisual.RenderOpen())
            {
                Pen pen = new Pen(drawingTransparentBrush, 20);
                geoMarker.Figures[0].Segments.Add(new LineSegment(p, true));
                dc.DrawGeometry(Brushes.Beige, pen, geoMarker);
            }

            btnBack.IsEnabled = true;
        }

        /// <summary>
        /// Works like DrawMarker but with the opaque brush, so the 20-wide stroke covers what lies
        /// under it. It extends geoMarkerClear.
        /// </summary>
        private void DrawMarkerClear(Point p, PathGeometry geo)
        {
            using (DrawingContext dc = markerClearVisual.RenderOpen())
            {
                Pen pen = new Pen(drawingBrush, 20);
                geoMarkerClear.Figures[0].Segments.Add(new LineSegment(p, true));
                dc.DrawGeometry(Brushes.Beige, pen, geoMarkerClear);
            }

            btnBack.IsEnabled = true;
        }

        /// <summary>
        /// Redraws the arrow visual from scratch on every move. The dot drawn at mouse-down is
        /// replaced by a shaft from p1 to p2 and a two-barbed head at p2.
        /// </summary>
        private void DrawArrow(Point p1, Point p2)
        {
            using (DrawingContext dc = arrowVisual.RenderOpen())
            {
                Pen pen = new Pen(drawingBrush, 2);

                PathGeometry geometry = new PathGeometry();
                PathFigureCollection figureCollection = new PathFigureCollection();
                ObservableCollection<Point> pointCollection = new ObservableCollection<Point>();
                pointCollection.Add(p1);
                pointCollection.Add(p2);
                figureCollection.Add(CreateFigure(pointCollection));
                figureCollection.Add(CalculateArrow(p1, p2)); //индекс [1]
                geometry.Figures = figureCollection;

                dc.DrawGeometry(drawingBrush, pen, geometry);
            }
        }
        /// <summary>
        /// Draws one vertical and one horizontal line through p across the whole grid, replacing
        /// the previous pair.
        /// </summary>
        private void DrawLinesForSelect(Point p)
        {
            using (DrawingContext dc = linesForSelectVisual.RenderOpen())
            {
                Pen pen = new Pen(Brushes.Green, 2);
                dc.DrawLine(pen, new Point(p.X, 0), new Point(p.X, mainGrid.Height));
                dc.DrawLine(pen, new Point(0, p.Y), new Point(mainGrid.Width, p.Y));
            }
        }

        /// <summary>
        /// Builds an open, unfilled polyline from the first point, with one line segment to each
        /// later point. It needs at least one point.
        /// </summary>
        private PathFigure CreateFigure(ObservableCollection<Point> rawData)
        {
            PathFigure pf = new PathFigure();
            pf.IsClosed = false;
            pf.IsFilled = false;

            //add the start point
            pf.StartPoint = rawData[0];
            PathSegmentCollection segments = new PathSegmentCollection();

            //add the line points
            for (int i = 1; i < rawData.Count; i++)
            {
                LineSegment ls = new LineSegment();
                ls.Point = rawData[i];
                segments.Add(ls);
            }
            pf.Segments = segments;
            return pf;
        }

        /// <summary>
        /// Builds the arrow head as a three-point polyline: a barb, the tip pt2, then the other
        /// barb. The direction from pt2 back toward pt1 is scaled to 12 and turned by +30 and then
        /// −30 degrees, half of the 60 degree angle each way. For pt1 (0,0) and pt2 (100,0) the
        /// vector is (−12,0), giving barbs at about (89.6,−6) and (89.6,6).
        /// </summary>
        private PathFigure CalculateArrow(Point pt1, Point pt2)
        {
            PathFigure pthFigure = new PathFigure();
            PolyLineSegment movement = new PolyLineSegment();
            pthFigure.Segments.Add(movement);

            double arrowLength = 12;
            double arrowAngle = 60;
            bool isFilled = false;

            Matrix matrix = new Matrix();

            Vector pathDirection = pt1 - pt2;
            pathDirection.Normalize();
            pathDirection *= arrowLength;

            PolyLineSegment polyLineSegment = (PolyLineSegment)(pthFigure.Segments[0]);
            polyLineSegment.Points.Clear();

            // Rotate accumulates on the matrix, so the later −60 leaves it at −30 degrees.
            matrix.Rotate(arrowAngle / 2);
            pthFigure.StartPoint = pt2 + pathDirection * matrix;
            polyLineSegment.Points.Add(pt2);

            matrix.Rotate(-arrowAngle);
            polyLineSegment.Points.Add(pt2 + pathDirection * matrix);

            // With IsClosed false, no segment joins the two barbs.
            pthFigure.IsClosed = isFilled;

            return pthFigure;
        }

        /// <summary>
        /// Replaces textCursorVisual's content with a one-pixel beige line between the two points.
        /// </summary>
        private void DrawTextCursor(Point start, Point end)
        {
            using (DrawingContext dc = textCursorVisual.RenderOpen())
            {
                dc.DrawLine(new Pen(Brushes.Beige, 1), start, end);
            }
        }
        #endregion

        #region Screenshot methods
        /// <summary>
        /// Fixes the selected area, lays out the two toolbars around it and switches the window
        /// into drawing. The text toolbar (500 by 120) goes below the area, else above it, else
        /// along the bottom edge to the left or right of the area, clamped to the screen. The draw
        /// toolbar (55 by 300) goes left of the area, else right of it, else horizontally above or
        /// below it, else at the top-left corner.
        /// </summary>
        private void ShowToolbars()
        {
            selectedArea = new Rect(startPoint.X, startPoint.Y, width, height);

            // From here on the mouse handlers draw inside selectedArea instead of selecting.
            mouseAlreadyCouth = true;

            pnlProperties.Visibility = pnlDraw.Visibility = Visibility.Visible;

            // FIRST SHOW toolbar for text

            //check if area bottom of form
            if (startPoint.Y + height + heightTextToolbar < mainGrid.Height)
            {
                //check if TextToolbar out of form's limit
                if (startPoint.X + widthTextToolbar < mainGrid.Width)
                {
                    // Below the area, left-aligned with it.
                    Canvas.SetTop(pnlProperties, startPoint.Y + height);
                    Canvas.SetLeft(pnlProperties, startPoint.X);
                }
                else
                {
                    // Too close to the right edge, so the toolbar's right side is aligned with the
                    // screen's. On a 1920-wide grid its left becomes 1420.
                    Canvas.SetTop(pnlProperties, startPoint.Y + height);
                    Canvas.SetLeft(pnlProperties, mainGrid.Width - widthTextToolbar);
                }
            }
            else // check if area top of form
                if (startPoint.Y > heightTextToolbar)
                {
                    // Above the area, with the same right-edge clamp. Example on a 1920 by 1080
                    // grid: an area at (1600,900) of 200 by 100 gives 900+100+120 = 1120, which
                    // does not fit below. It therefore goes above, at top 780 and left 1420.
                    if (startPoint.X + widthTextToolbar < mainGrid.Width)
                    {
                        Canvas.SetTop(pnlProperties, startPoint.Y - heightTextToolbar);
                        Canvas.SetLeft(pnlProperties, startPoint.X);
                    }
                    else
                    {
                        Canvas.SetTop(pnlProperties, startPoint.Y - heightTextToolbar);
                        Canvas.SetLeft(pnlProperties, mainGrid.Width - widthTextToolbar);
                    }
                }
                else
                {
                    // With no room above or below, the toolbar sits on the bottom edge, left of
                    // the area if it fits there.
                    if (startPoint.X > widthTextToolbar)
                    {
                        Canvas.SetLeft(pnlProperties, startPoint.X - widthTextToolbar);
                        Canvas.SetTop(pnlProperties, mainGrid.Height - heightTextToolbar);
                    }
                    else
                        if (startPoint.X + width + widthTextToolbar < mainGrid.Width)
                        {
                            // Otherwise it goes right of the area, or at the left edge if that
                            // does not fit either.
                            Canvas.SetLeft(pnlProperties, startPoint.X + width);
                            Canvas.SetTop(pnlProperties, mainGrid.Height - heightTextToolbar);
                        }
                        else
                        {
                            Canvas.SetTop(pnlProperties, mainGrid.Height - heightTextToolbar);
                            Canvas.SetLeft(pnlProperties, 0);
                        }
                }

            //  THEN SHOW toolbar for draw form widht=55, height=300

            //check if area left of form
            if (startPoint.X > widthDrawToolbar)
            {
                // Left of the area and top-aligned with it, unless that would run past the bottom;
                // in that case its bottom meets the screen's.
                if (startPoint.Y + heightDrawToolbar < mainGrid.Height)
                {
                    Canvas.SetLeft(pnlDraw, startPoint.X - widthDrawToolbar);
                    Canvas.SetTop(pnlDraw, startPoint.Y);
                }
                else
                {
                    Canvas.SetLeft(pnlDraw, startPoint.X - widthDrawToolbar);
                    Canvas.SetTop(pnlDraw, mainGrid.Height - heightDrawToolbar);
                }
            }
            else // check if area right of form
                if (startPoint.X + width + widthDrawToolbar < mainGrid.Width)
                {
                    // Right of the area, top-aligned with it.
                    Canvas.SetLeft(pnlDraw, startPoint.X + width);
                    Canvas.SetTop(pnlDraw, startPoint.Y);
                }
                else //check if area top of form
                    if (startPoint.Y > widthDrawToolbar)
                    {
                        // With no room on either side, the toolbar is turned horizontal by
                        // swapping its panel orientations and its width and height, then placed
                        // just above the area. The test uses 55 because that is the toolbar's
                        // height once horizontal.
                        spDraw.Orientation = Orientation.Horizontal;
                        spBackNext.Orientation = Orientation.Vertical;
                        pnlDraw.Width = heightDrawToolbar;
                        pnlDraw.Height = widthDrawToolbar;

                        Canvas.SetLeft(pnlDraw, startPoint.X);
                        Canvas.SetTop(pnlDraw, startPoint.Y - widthDrawToolbar);
                    }
                    else
                        if (startPoint.Y + height + widthDrawToolbar < mainGrid.Height)
                        {
                            // Below the area, right-aligned with it, in the horizontal layout.
                            spDraw.Orientation = Orientation.Horizontal;
                            spBackNext.Orientation = Orientation.Vertical;
                            pnlDraw.Width = heightDrawToolbar;
                            pnlDraw.Height = widthDrawToolbar;

                            Canvas.SetLeft(pnlDraw, startPoint.X + width - pnlDraw.Width);
                            Canvas.SetTop(pnlDraw, startPoint.Y + height);
                        }
                        else
                        {
                            // With no room anywhere around the area, it goes to the top-left
                            // corner without changing its layout.
                            Canvas.SetLeft(pnlDraw, 0);
                            Canvas.SetTop(pnlDraw, 0);
                        }
        }

        /// <summary>
        /// In the selection phase a press starts the drag and adds selectVisual. After that, a
        /// press inside the area starts a new annotation for the current mode on its own visual, so
        /// each annotation is one undo step. Presses outside the area do nothing.
        /// </summary>
        private void drawingSurface_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var clickPosition = e.GetPosition(drawingSurface);

            if (!mouseAlreadyCouth)
            {
                mouseCatch = true;
                startPoint = clickPosition;

                // Added on every selection press; the mouse-up handler removes it again if the
                // drag was too small.
                drawingSurface.AddVisual(selectVisual);
            }
            else
            {
                if (IsInsideArea(clickPosition))
                {
                    // Any press inside the area starts a fresh text buffer, whatever the mode.
                    inputText = string.Empty;
                    if (mode == PaintMode.PENCIL)
                    {
                        isDrawingLine = true;
                        // A new visual and geometry for each stroke; DrawInk extends this figure
                        // as the pointer moves.
                        inkVisual = new DrawingVisual();
                        drawingSurface.AddVisual(inkVisual);
                        geoInk = new PathGeometry();
                        geoInk.Figures = new PathFigureCollection();
                        PathFigure figure = new PathFigure();
                        figure.StartPoint = clickPosition;
                        if (clickPosition.X<0 ||clickPosition.Y<0) throw new Exception("XXXX");
                        figure.IsClosed = false;
                        figure.IsFilled = false;
                        figure.Segments = new PathSegmentCollection();
                        
                        geoInk.Figures.Add(figure);
                    }
                    else if (mode == PaintMode.MARKER)
                    {
                        isDrawingLine = true;
                        markerVisual = new DrawingVisual();
                        drawingSurface.AddVisual(markerVisual);
                        geoMarker = new PathGeometry();
                        geoMarker.Figures = new PathFigureCollection();
                        PathFigure figure = new PathFigure();
                        figure.StartPoint = clickPosition;
                        figure.IsClosed = false;
                        figure.IsFilled = false;
                        figure.Segments = new PathSegmentCollection();
                        geoMarker.Figures.Add(figure);
                    }
                    else if (mode == PaintMode.MARKERCLEAR)
                    {
                        isDrawingLine = true;
                        markerClearVisual = new DrawingVisual();
                        drawingSurface.AddVisual(markerClearVisual);
                        geoMarkerClear = new PathGeometry();
                        geoMarkerClear.Figures = new PathFigureCollection();
                        PathFigure figure = new PathFigure();
                        figure.StartPoint = clickPosition;
                        figure.IsClosed = false;
                        figure.IsFilled = false;
                        figure.Segments = new PathSegmentCollection();
                        geoMarkerClear.Figures.Add(figure);
                    }
                    else if (mode == PaintMode.ARROW)
                    {
                        // The visual starts as a dot at the tail; DrawArrow replaces its content
                        // once the pointer moves.
                        isDrawingLine = true;
                        drawStartPoint = clickPosition;
                        arrowVisual = new DrawingVisual();
                        using (DrawingContext dc = arrowVisual.RenderOpen())
                        {
                            Pen pen = new Pen(drawingBrush, 1);
                            const int p = 1;
                            dc.DrawEllipse(drawingBrush, pen, clickPosition, p, p);

                            drawingSurface.AddVisual(arrowVisual);
                            btnBack.IsEnabled = true;
                        }
                    }
                    else if (mode == PaintMode.TEXT)
                    {
                        // Text mode starts an empty visual at the click point; Window_TextInput
                        // and TypeText fill it.
                        isTypingText = true;
                        textStartPoint = clickPosition;
                        textVisual = new DrawingVisual();
                        using (DrawingContext dc = textVisual.RenderOpen())
                        {
                            drawingSurface.AddVisual(textVisual);
                            btnBack.IsEnabled = true;
                        }
                    }
                    // Lets MouseMove skip a move event at the press position.
                    prevPosition = clickPosition;
                }
            }
        }

        /// <summary>
        /// Ends the selection drag or the current stroke. A selection counts only if the last crop
        /// was more than 5 pixels in both directions: startPoint is then moved to the top-left
        /// corner, the crosshair and cursor override are removed and the toolbars appear. A smaller
        /// drag removes selectVisual so the user can try again.
        /// </summary>
        private void drawingSurface_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!mouseAlreadyCouth)
            {
                mouseCatch = false;
                // width and height were set by CropBitmap during the last MouseMove of the drag.
                if (width > 5 && height > 5)
                {
                    Point transformPoint = e.GetPosition(drawingSurface);
                    double tempPoint = 0;
                    // Moves startPoint to the top-left corner. Example: a drag from (300,200)
                    // released at (100,150) leaves startPoint at (100,150). With a last crop of
                    // 200 by 50, ShowToolbars then builds selectedArea (100,150,200,50).
                    if (transformPoint.X < startPoint.X)
                    {
                        tempPoint = startPoint.X;
                        startPoint.X = transformPoint.X;
                        transformPoint.X = tempPoint;
                    }
                    if (transformPoint.Y < startPoint.Y)
                    {
                        tempPoint = startPoint.Y;
                        startPoint.Y = transformPoint.Y;
                        transformPoint.Y = tempPoint;
                    }

                    // Once the crosshair is gone, selectVisual is the second visual, right after
                    // the backdrop.
                    drawingSurface.DeleteVisual(linesForSelectVisual);
                    Mouse.OverrideCursor = null;
                    ShowToolbars();
                }
                else
                {
                    drawingSurface.DeleteVisual(selectVisual);
                }
            }
            else
            {
                // A release anywhere ends a stroke, so moving back into the area without the button
                // draws nothing.
                if (mode == PaintMode.PENCIL || mode == PaintMode.MARKER || mode == PaintMode.MARKERCLEAR || mode == PaintMode.ARROW) isDrawingLine = false;

                // A press and release with no movement in between leaves the stroke's figure with
                // no segments. That visual is removed, so an empty stroke is not kept as an undo
                // step.
                if (IsInsideArea(e.GetPosition(drawingSurface)))
                {
                    if (mode == PaintMode.PENCIL)
                    {
                        if (geoInk != null && geoInk.Figures != null && geoInk.Figures.Count > 0 && geoInk.Figures[0].Segments != null && geoInk.Figures[0].Segments.Count == 0)
                        {
                            drawingSurface.DeleteVisual(inkVisual);
                        }
                    }
                    if (mode == PaintMode.MARKER)
                    {
                        if (geoMarker != null && geoMarker.Figures != null && geoMarker.Figures.Count > 0 && geoMarker.Figures[0].Segments != null && geoMarker.Figures[0].Segments.Count == 0)
                        {
                            drawingSurface.DeleteVisual(markerVisual);
                        }
                    }
                    if (mode == PaintMode.MARKERCLEAR)
                    {
                        if (geoMarkerClear != null && geoMarkerClear.Figures != null && geoMarkerClear.Figures.Count > 0 && geoMarkerClear.Figures[0].Segments != null && geoMarkerClear.Figures[0].Segments.Count == 0)
                        {
                            drawingSurface.DeleteVisual(markerClearVisual);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// During selection, it redraws the crosshair on every move. While the button is held it
        /// also redraws selectVisual as an outlined rectangle from startPoint to the pointer,
        /// filled with the matching crop of the color capture. During drawing, it sets the cursor
        /// for the mode inside the area and extends the current stroke or arrow; outside the area
        /// it clears the override and draws nothing.
        /// </summary>
        private void drawingSurface_MouseMove(object sender, MouseEventArgs e)
        {
            Point currentPosition = e.GetPosition(drawingSurface);
            if (!mouseAlreadyCouth)
            {
                DrawLinesForSelect(currentPosition);
                if (mouseCatch)
                {
                    using (DrawingContext dc = selectVisual.RenderOpen())
                    {
                        Pen selfPen = new Pen(drawingBrush, 2);

                        Rect cla = new Rect(startPoint, currentPosition);

                        dc.DrawRectangle(brush, selfPen, cla);

                        // This call also updates width and height, which the mouse-up handler then
                        // tests.
                        CroppedBitmap crpBmp = CropBitmap(startPoint, currentPosition);
                        dc.DrawImage(crpBmp, cla);
                    }
                }
            }
            else
            {
                if (IsInsideArea(currentPosition))
                {
                    switch (mode)
                    {
                        case PaintMode.PENCIL:
                            // The pencil and marker cursors come from TextBlock resources of the
                            // window. A missing or wrong resource is logged, and the cursor is
                            // left as it was.
                            try
                            {
                                Mouse.OverrideCursor = ((TextBlock)this.Resources["CursorPencil"]).Cursor;
                            }
                            catch (Exception ex)
                            {
                                ServiceTools.WriteToWebService("WindowScreen/drawingSurface_MouseMove : can't set cursor pencil", ex);
                            }
                            break;
                        case PaintMode.MARKER:
                            try
                            {
                                Mouse.OverrideCursor = ((TextBlock)this.Resources["CursorMarker"]).Cursor;
                            }
                            catch (Exception ex)
                            {
                                ServiceTools.WriteToWebService("WindowScreen/drawingSurface_MouseMove : can't set cursor marker", ex);
                            }
                            break;
                        case PaintMode.MARKERCLEAR:
                            try
                            {
                                // This mode reuses the marker cursor.
                                Mouse.OverrideCursor = ((TextBlock)this.Resources["CursorMarker"]).Cursor;
                            }
                            catch (Exception ex)
                            {
                                ServiceTools.WriteToWebService("WindowScreen/drawingSurface_MouseMove : can't set cursor marker clear", ex);
                            }
                            break;
                        case PaintMode.ARROW:
                            Mouse.OverrideCursor = Cursors.Cross;
                            break;
                        case PaintMode.TEXT:
                            Mouse.OverrideCursor = Cursors.IBeam;
                            break;
                    }

                    if ((mode == PaintMode.PENCIL || mode == PaintMode.MARKER || mode == PaintMode.MARKERCLEAR || mode == PaintMode.ARROW) && isDrawingLine)
                    {
                        // Skips moves that land on the previous point, so no zero-length segment
                        // is added.
                        if (prevPosition != currentPosition)
                        {
                            if (mode == PaintMode.PENCIL)
                            {
                                DrawInk(currentPosition, geoInk);
                            }
                            else if (mode == PaintMode.MARKER)
                            {
                                DrawMarker(currentPosition, geoMarker);
                            }
                            else if (mode == PaintMode.MARKERCLEAR)
                            {
                                DrawMarkerClear(currentPosition, geoMarkerClear);
                            }
                            else if (mode == PaintMode.ARROW) DrawArrow(drawStartPoint, currentPosition);
                        }
                        prevPosition = currentPosition;
                    }
                }
                else
                {
                    Mouse.OverrideCursor = null;
                }
            }
        }

        /// <summary>
        /// Crops source to the rectangle spanned by two corners given in any order, rounding with
        /// Convert.ToInt32. As a side effect it stores the size in the width and height fields.
        /// Example: sPoint (100,50) and cPoint (40,80) give x 40, y 50, width 60 and height 30. If
        /// either size is zero it returns null.
        /// </summary>
        private CroppedBitmap CropBitmap(Point sPoint, Point cPoint)
        {
            CroppedBitmap bmp = new CroppedBitmap();
            bmp.BeginInit();
            bmp.Source = source;

            int x = Convert.ToInt32(sPoint.X);
            int y = Convert.ToInt32(sPoint.Y);

            if (cPoint.X > sPoint.X)
            {
                width = Convert.ToInt32(cPoint.X - sPoint.X);
            }
            else
            {
                width = Convert.ToInt32(sPoint.X - cPoint.X);
                x = Convert.ToInt32(cPoint.X);
            }
            if (cPoint.Y > sPoint.Y)
            {
                height = Convert.ToInt32(cPoint.Y - sPoint.Y);
            }
            else
            {
                height = Convert.ToInt32(sPoint.Y - cPoint.Y);
                y = Convert.ToInt32(cPoint.Y);
            }

            if (width > 0 && height > 0)
            {
                bmp.SourceRect = new Int32Rect(x, y, width, height);
                bmp.EndInit();
                return bmp;
            }
            else
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Performs the publish button command
        /// </summary>
        private void bindingPublishButton_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Saves the selection under a generated name in the documents folder, then hands it to
            // a SendingWindow for upload. The quality setting maps 0, 1 and 2 to 40, 60 and 95.
            var path = ShellFolder.DocumentsFolder() + SaveScreenshotToFile.GenerateFileName(fileExt);
            int quality = 0;
            switch (Settings.Instance.iQualityImg) {
                case 0: quality = 40; break;
                case 1: quality = 60; break;
                case 2: quality = 95; break;
            }
            // SaveFile returns the value reported by the save, which is recorded as the file size,
            // or 0 if the save threw; only a positive value is sent.
            long result = SaveFile(path, quality);
            if (result > 0)
            {
                SendingWindow newBalloon = new SendingWindow(System.IO.Path.GetFileName(path), "DEFAULT", txtTitle.Text, txtDescription.Text, result, 5, false, chkIsPublic.IsChecked.Value);
                Hide();
                newBalloon.Show();
                newBalloon.UploadFiles();
            }
            else
            {
                System.Windows.MessageBox.Show("File is empty");
                (Application.Current as App).IsScreenshotOrSendingPhase = false;
            }
            // The window closes in both branches. Only the empty-file branch clears the phase
            // flag; the success branch leaves it set.
            Close();
        }
        /// <summary>
        /// Writes the region of drawingSurface that starts at startPoint, with the current width
        /// and height, through the encoder chosen in the constructor. Any exception is logged and
        /// reported as 0, so callers treat 0 as failure.
        /// </summary>
        private long SaveFile(string filename, int quality)
        {
            SaveScreenshotToFile sstf = new SaveScreenshotToFile(drawingSurface, startPoint, width, height, quality);
            long result = 0;

            try
            {
                result = sstf.Save(filename, encoder);
            }
            catch (Exception ex)
            {
                ServiceTools.WriteToWebService("WindowScreen/SaveFile", ex);
            }

            return result;
        }
        /// <summary>
        /// Cancel clears the phase flag before closing, but does not reactivate the main window as
        /// Escape does.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            (Application.Current as App).IsScreenshotOrSendingPhase = false;
            Close();
        }

        public void Dispose() { }

        /// <summary>
        /// Performs the save button command
        /// </summary>
        private void bindingSaveButton_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Lets the user choose a path, saves at quality 95 and records the file in the
            // screenshots XML. Cancelling the dialog leaves the window open.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = fileExt;
            sfd.Filter = @"Inages (" + fileExt + @")|*" + fileExt;
            // Present the dialog and process the result
            if (sfd.ShowDialog() == true)
            {
                string filename = sfd.FileName;
                // Appends the configured extension when the name has none; for example, "shot"
                // becomes "shot.png" with the PNG setting.
                if (string.IsNullOrWhiteSpace(System.IO.Path.GetExtension(filename))) filename += fileExt;
                // Save the document
                long length = 0;
                try
                {
                    // SaveFile logs and swallows its own exceptions and then returns 0, so a zero
                    // length is passed on to the catch, and nothing is recorded.
                    length = SaveFile(filename, 95);
                    if (length == 0) throw new CannotAccessException();
                }
                catch (Exception ex)
                {
                    ServiceTools.WriteToWebService("WindowScreen/SaveFile : screenshot can't be saved by unknown reasons", ex);
                    System.Windows.MessageBox.Show(Properties.Resources._ScreenshotFailed);
                    (Application.Current as App).IsScreenshotOrSendingPhase = false;
                    Close();
                    return;
                }

                // The record uses the folder of the chosen path as its category and an empty
                // title, unlike the copy command.
                ScreenshotFile sf = new ScreenshotFile()
                {
                    DateCreated = DateTime.Now,
                    Category = System.IO.Path.GetDirectoryName(sfd.FileName),
                    Filename = System.IO.Path.GetFileName(filename),
                    Size = length,
                    IsSent = false.ToString(),
                    IsPublic = chkIsPublic.IsChecked.Value.ToString(),
                    Title = string.Empty
                };
                ShellFolder.AddElementScreenshotsXml(sf);

                (Application.Current as App).IsScreenshotOrSendingPhase = false;
                Close();
            }
        }

        /// <summary>
        /// Performs the copy button command
        /// </summary>
        private void bindingCopyButton_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // не вбирати більше двох разів!
            if (!copyToClipboardOneClick)
            {
                // Set before saving, so any later copy command in this window is ignored, even
                // after a failed save.
                copyToClipboardOneClick = true;
                var path = ShellFolder.DocumentsFolder() + SaveScreenshotToFile.GenerateFileName(fileExt);
                // Copies are saved at quality 100 under a generated name in the documents folder
                // before going to the clipboard.
                int quality = 100;
                long result = SaveFile(path, quality);
                // 0 means SaveFile failed and logged it: there is no file to record or copy.
                if (result == 0)
                {
                    System.Windows.MessageBox.Show(Properties.Resources._ScreenshotFailed);
                    (Application.Current as App).IsScreenshotOrSendingPhase = false;
                    Close();
                    return;
                }
                ScreenshotFile sf = new ScreenshotFile()
                {
                    DateCreated = DateTime.Now,
                    Category = "DEFAULT",
                    Filename = System.IO.Path.GetFileName(path),
                    Size = result,
                    IsSent = false.ToString(),
                    IsPublic = chkIsPublic.IsChecked.Value.ToString(),
                    Title = txtTitle.Text
                };
                ShellFolder.AddElementScreenshotsXml(sf);

                // The clipboard image is loaded back from the saved file, so it carries the
                // encoder's output, including JPEG compression when that type is set.
                System.Windows.Media.Imaging.BitmapImage img = new System.Windows.Media.Imaging.BitmapImage(new Uri(path));

                Clipboard.SetData(DataFormats.Bitmap, img);

                (Application.Current as App).IsScreenshotOrSendingPhase = false;
                Close();

                // The first copy ever shows a one-time notice and saves the flag in settings.
                if (!Settings.Instance.bUsedCopyToClipboard)
                {
                    (Application.Current as App).ShowBalloonTip(Properties.Resources._NotifyCopyToClipboardFirstTime);
                    Settings.Instance.bUsedCopyToClipboard = true;
                    Settings.Instance.Save();
                }
            }
        }

        /// <summary>
        /// Each tool button sets the mode and ends text typing, so a new click in the area is
        /// needed before keys draw any text.
        /// </summary>
        private void btnPencil_Click(object sender, RoutedEventArgs e)
        {
            mode = PaintMode.PENCIL;
            isTypingText = false;
        }

        private void btnMarker_Click(object sender, RoutedEventArgs e)
        {
            mode = PaintMode.MARKER;
            isTypingText = false;
        }

        private void btnMarkerClear_Click(object sender, RoutedEventArgs e)
        {
            mode = PaintMode.MARKERCLEAR;
            isTypingText = false;
        }

        private void btnPointer_Click(object sender, RoutedEventArgs e)
        {
            mode = PaintMode.ARROW; isTypingText = false;
        }

        private void btnText_Click(object sender, RoutedEventArgs e)
        {
            mode = PaintMode.TEXT;

            // Focus goes to the draw panel so that key input is routed through this window's
            // handlers.
            pnlDraw.Focusable = true;
            Keyboard.Focus(pnlDraw);

            isTypingText = false;
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            PreviousAction();
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            NextAction();
        }

        /// <summary>
        /// Undo: removes the topmost visual and pushes it onto removedVisuals while more than two
        /// visuals remain. The back button is disabled only by a call that finds nothing to undo,
        /// so it stays enabled after the last undo until it is pressed once more.
        /// </summary>
        private void PreviousAction()
        {
            if (drawingSurface.VisualChildrenCountX > 2)
            {
                Visual lastVis = drawingSurface.GetVisualChildX(drawingSurface.VisualChildrenCountX - 1);
                removedVisuals.Add(lastVis);
                drawingSurface.DeleteVisual(lastVis);
                btnNext.IsEnabled = true;
            }
            else { btnBack.IsEnabled = false; }
        }
        /// <summary>
        /// Redo: puts the most recently undone visual back on top and re-enables undo. The next
        /// button is disabled only by a call that finds the list empty.
        /// </summary>
        private void NextAction()
        {
            if (removedVisuals != null && removedVisuals.Count > 0)
            {
                Visual lastVisual = removedVisuals.Last();
                drawingSurface.AddVisual(lastVisual);
                removedVisuals.Remove(lastVisual);
                btnBack.IsEnabled = true;
            }
            else { btnNext.IsEnabled = false; }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Clears any cursor override so the crosshair or tool cursor does not outlive the
            // window.
            Mouse.OverrideCursor = null;
        }

        private void Window_TextInput(object sender, TextCompositionEventArgs e)
        {
            // Typed text is drawn only in text mode and after an area has been chosen.
            if (mode == PaintMode.TEXT && mouseAlreadyCouth) {
                TypeText(e.Text);
            }
        }

        /// <summary>
        /// Edits inputText and redraws the whole string into the current text visual at
        /// textStartPoint, replacing its previous content. A backspace character removes the last
        /// character and does nothing on an empty buffer. Without a prior click in the area, a
        /// message asks for one.
        /// </summary>
        private void TypeText(string symbol)
        {
            if (isTypingText)
            {
                using (DrawingContext dc = textVisual.RenderOpen())
                {
                    if (symbol != "\u0008")
                        inputText += symbol;
                    else
                    {
                        if (inputText.Length > 0)
                            inputText = inputText.Substring(0, inputText.Length - 1);
                    }

                    // The text is Arial 16, laid out left to right in the en-US culture. The brush
                    // is the one current at each keystroke, so changing color mid-text recolors
                    // the whole string.
                    FormattedText formatText = new FormattedText(inputText, System.Globalization.CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight, new Typeface(new FontFamily("Arial").ToString()), 16, drawingBrush);

                    dc.DrawText(formatText, textStartPoint);
                }
            }
            else
            {
                System.Windows.MessageBox.Show("Please, set cursor for typing text");
            }
        }

        private void pnlProperties_MouseMove(object sender, MouseEventArgs e)
        {
            // Over either toolbar the tool cursor override is cleared.
            Mouse.OverrideCursor = null;
        }

        private void pnlDraw_MouseMove(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape closes the window and reactivates the main window, but not while text is
            // being typed. Ctrl+Z and Ctrl+Y run undo and redo only while the matching button is
            // enabled.
            if (!isTypingText)
            {
                if (e.Key == Key.Escape)
                {
                    (Application.Current as App).IsScreenshotOrSendingPhase = false;
                    (Application.Current as App).ActiveMainWindow();
                    Close();
                }
            }

            if (btnBack.IsEnabled)
            {
                if ((e.Key == Key.Z) && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    PreviousAction();
                }
            }
            if (btnNext.IsEnabled)
            {
                if (e.Key == Key.Y && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    NextAction();
                }
            }
        }

        private void txtTitle_GotMouseCapture(object sender, MouseEventArgs e)
        {
            // Selecting the whole title on click or focus lets typing replace the generated
            // default.
            txtTitle.SelectAll();
        }

        private void txtTitle_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            txtTitle.SelectAll();
        }

        private bool IsInsideArea(Point currentPosition)
        {
            // The comparisons are strict, so the border is excluded. For selectedArea
            // (100,150,200,50), a point passes only with X strictly between 100 and 300 and Y
            // strictly between 150 and 200, so (100,160) is outside.
            if (currentPosition.X > selectedArea.X && currentPosition.X < selectedArea.Width + selectedArea.X &&
                currentPosition.Y > selectedArea.Y && currentPosition.Y < selectedArea.Height + selectedArea.Y)
                return true;
            else
                return false;
        }
    }
}
