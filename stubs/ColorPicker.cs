// Stand-in for the ColorPicker of the Xceed WPF Toolkit, which no package source here serves.
// It holds only the members that WindowScreen uses: a drop-down of AvailableColors whose choice
// sets SelectedColor and raises SelectedColorChanged.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class ColorItem
    {
        public ColorItem(Color color, string name)
        {
            Color = color;
            Name = name;
        }

        public Color Color { get; private set; }

        public string Name { get; private set; }
    }

    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(ColorPicker), new FrameworkPropertyMetadata(Colors.Black, OnSelectedColorPropertyChanged));

        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedColorChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color>), typeof(ColorPicker));

        private bool displayColorAndName;

        public ColorPicker()
        {
            // Both lists start empty in this stub, unlike the Xceed ColorPicker, which fills them
            // with a default palette.
            AvailableColors = new ObservableCollection<ColorItem>();
            StandardColors = new ObservableCollection<ColorItem>();
            ItemsSource = AvailableColors;
            ItemTemplate = BuildTemplate();
        }

        public event RoutedPropertyChangedEventHandler<Color> SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public ObservableCollection<ColorItem> AvailableColors { get; private set; }

        public ObservableCollection<ColorItem> StandardColors { get; private set; }

        public bool DisplayColorAndName
        {
            get { return displayColorAndName; }
            set { displayColorAndName = value; ItemTemplate = BuildTemplate(); }
        }

        /// <summary>
        /// ShowRecentColors, ShowStandardColors and AvailableColorsHeader are only stored in this
        /// stub and change nothing on screen, whereas in the Xceed control they show or title
        /// sections of the drop-down.
        /// </summary>
        public bool ShowRecentColors { get; set; }

        public bool ShowStandardColors { get; set; }

        public string AvailableColorsHeader { get; set; }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            var item = SelectedItem as ColorItem;
            if (item != null) SelectedColor = item.Color;
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (SelectedItem == null) SelectedItem = AvailableColors.FirstOrDefault(c => c.Color == SelectedColor);
        }

        private static void OnSelectedColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (ColorPicker)d;
            picker.SelectedItem = picker.AvailableColors.FirstOrDefault(c => c.Color == (Color)e.NewValue);
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<Color>((Color)e.OldValue, (Color)e.NewValue, SelectedColorChangedEvent));
        }

        private DataTemplate BuildTemplate()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            var swatch = new FrameworkElementFactory(typeof(Border));
            swatch.SetValue(FrameworkElement.WidthProperty, 16.0);
            swatch.SetValue(FrameworkElement.HeightProperty, 16.0);
            swatch.SetBinding(Border.BackgroundProperty, new Binding("Color") { Converter = new ColorToBrushConverter() });
            swatch.SetBinding(FrameworkElement.ToolTipProperty, new Binding("Name"));
            panel.AppendChild(swatch);

            if (displayColorAndName)
            {
                var name = new FrameworkElementFactory(typeof(TextBlock));
                name.SetValue(FrameworkElement.MarginProperty, new Thickness(4, 0, 0, 0));
                name.SetBinding(TextBlock.TextProperty, new Binding("Name"));
                panel.AppendChild(name);
            }

            return new DataTemplate { VisualTree = panel };
        }

        private sealed class ColorToBrushConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return new SolidColorBrush((Color)value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
