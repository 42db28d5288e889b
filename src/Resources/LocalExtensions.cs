/*
 * Extension that finds the Window a control template belongs to and runs an action on it.
 */
using System;
using System.Windows;

namespace MagicScreenshotWPF.Resources
{
    static class LocalExtensions
    {
        public static void ForWindowFromTemplate(this object templateFrameworkElement, Action<Window> action)
        {
            var window = ((FrameworkElement)templateFrameworkElement).TemplatedParent as Window;
            if (window != null) action(window);
        }
    }
}
