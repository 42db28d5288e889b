/*
 * Handles the close button of a window template by closing its templated window.
 */
using System.Windows;

namespace MagicScreenshotWPF.Resources
{
    public partial class MyWindowStyle : ResourceDictionary
    {
        private void CloseButtonClick(object sender, RoutedEventArgs e)
        {
            sender.ForWindowFromTemplate(w => w.Close());
        }
    }
}
