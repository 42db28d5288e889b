namespace MagicScreenshotWPF.Core
{
    #region using

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Brushes = System.Windows.Media.Brushes;
    using Color = System.Windows.Media.Color;
    using Point = System.Windows.Point;
    using Size = System.Windows.Size;

    #endregion

    /// <summary>
    /// The my standard button.
    /// </summary>
    public class MyStandardButton : Button
    {
        #region dependency properties

        /// <summary>
        /// The image source property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(string), typeof(MyStandardButton), new UIPropertyMetadata());

        /// <summary>
        /// The image width property.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty = DependencyProperty.Register("ImageWidth", typeof(int), typeof(MyStandardButton), new UIPropertyMetadata());

        /// <summary>
        /// The image height property.
        /// </summary>
        public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(int), typeof(MyStandardButton), new UIPropertyMetadata());

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        public string ImageSource
        {
            get
            {
                // XAML and bindings set this value through ImageSourceProperty without calling the
                // wrapper, so the accessors must do nothing but GetValue and SetValue. With no
                // default in the metadata, it reads null until set.
                return (string)this.GetValue(ImageSourceProperty);
            }

            set
            {
                this.SetValue(ImageSourceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the image width.
        /// </summary>
        public int ImageWidth
        {
            get
            {
                // The metadata sets no default, so width and height read 0 until assigned. The
                // casts rely on these properties staying registered as int.
                return (int)this.GetValue(ImageWidthProperty);
            }

            set
            {
                this.SetValue(ImageWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the image height.
        /// </summary>
        public int ImageHeight
        {
            get
            {
                return (int)this.GetValue(ImageHeightProperty);
            }

            set
            {
                this.SetValue(ImageHeightProperty, value);
            }
        }

        #endregion
    }

    /// <summary>
    /// The my button.
    /// </summary>
    public class MyButton : Button
    {
        #region dependency properties

        /// <summary>
        /// The image source property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(string), typeof(MyButton), new UIPropertyMetadata());

        /// <summary>
        /// The border color property.
        /// </summary>
        public static readonly DependencyProperty BorderColorProperty = DependencyProperty.Register("BorderColor", typeof(object), typeof(MyButton), new UIPropertyMetadata());

        /// <summary>
        /// The background start property.
        /// </summary>
        public static readonly DependencyProperty BackgroundStartProperty = DependencyProperty.Register("BackgroundStart", typeof(object), typeof(MyButton), new UIPropertyMetadata());

        /// <summary>
        /// The background end property.
        /// </summary>
        public static readonly DependencyProperty BackgroundEndProperty = DependencyProperty.Register("BackgroundEnd", typeof(object), typeof(MyButton), new UIPropertyMetadata());

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        public string ImageSource
        {
            get
            {
                // MyStandardButton also registers the name "ImageSource"; this is allowed because
                // the owner types differ.
                return (string)this.GetValue(ImageSourceProperty);
            }

            set
            {
                this.SetValue(ImageSourceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the border color.
        /// </summary>
        public object BorderColor
        {
            get
            {
                // Registered as object, so whatever is assigned (a Color, a Brush, or a plain
                // string from XAML) is stored unconverted, and the default is null. Templates
                // reading it must accept that type. BackgroundStart and BackgroundEnd behave the
                // same way.
                return this.GetValue(BorderColorProperty);
            }

            set
            {
                this.SetValue(BorderColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the background start.
        /// </summary>
        public object BackgroundStart
        {
            get
            {
                return this.GetValue(BackgroundStartProperty);
            }

            set
            {
                this.SetValue(BackgroundStartProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the background end.
        /// </summary>
        public object BackgroundEnd
        {
            get
            {
                return this.GetValue(BackgroundEndProperty);
            }

            set
            {
                this.SetValue(BackgroundEndProperty, value);
            }
        }

        #endregion
    }
}
