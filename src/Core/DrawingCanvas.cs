namespace MagicScreenshotWPF.Core
{
    #region using

    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    #endregion

    /// <summary>
    /// The drawing canvas.
    /// </summary>
    public class DrawingCanvas : Canvas
    {
        #region static fields & constants

        /// <summary>
        /// The visuals.
        /// </summary>
        private List<Visual> visuals = new List<Visual>();

        #endregion

        #region properties

        /// <summary>
        /// Gets the visual children count.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                // These overrides replace the Canvas's own Children for rendering and hit testing,
                // so only visuals added through AddVisual are shown. List order is drawing order,
                // with later visuals on top.
                return this.visuals.Count;
            }
        }

        /// <summary>
        /// Gets the visual children count x.
        /// </summary>
        public int VisualChildrenCountX
        {
            get
            {
                // Public mirrors of the protected overrides, for code outside the canvas.
                return this.visuals.Count;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// The get visual child.
        /// </summary>
        /// <param name="index">
        ///     The index.
        /// </param>
        /// <returns>
        ///     The System.Windows.Media.Visual.
        /// </returns>
        protected override Visual GetVisualChild(int index)
        {
            return this.visuals[index];
        }

        /// <summary>
        /// The get visual child x.
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <returns>
        /// The System.Windows.Media.Visual.
        /// </returns>
        public Visual GetVisualChildX(int index)
        {
            return this.visuals[index];
        }

        /// <summary>
        /// The add visual.
        /// </summary>
        /// <param name="visual">
        /// The visual.
        /// </param>
        public void AddVisual(Visual visual)
        {
            // The list and the visual and logical child links must change together. AddVisualChild
            // throws if the visual already has a parent.
            this.visuals.Add(visual);

            this.AddVisualChild(visual);
            this.AddLogicalChild(visual);
        }

        /// <summary>
        /// The delete visual.
        /// </summary>
        /// <param name="visual">
        /// The visual.
        /// </param>
        public void DeleteVisual(Visual visual)
        {
            this.visuals.Remove(visual);

            this.RemoveVisualChild(visual);
            this.RemoveLogicalChild(visual);
        }

        /// <summary>
        /// The get visual.
        /// </summary>
        /// <param name="point">
        /// The point.
        /// </param>
        /// <returns>
        /// The System.Windows.Media.DrawingVisual.
        /// </returns>
        public DrawingVisual GetVisual(Point point)
        {
            // Returns the topmost visual under the point, or null when nothing is hit or that
            // visual is not a DrawingVisual.
            HitTestResult hitResult = VisualTreeHelper.HitTest(this, point);
            return hitResult?.VisualHit as DrawingVisual;
        }

        #endregion
    }
}
