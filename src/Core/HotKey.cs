using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace MagicScreenshotWPF.Core
{
    /// <summary>
    /// A system-wide hotkey registered on a window's handle. The constructor throws when the key
    /// cannot be registered, for example when another program already holds it.
    /// </summary>
    public sealed class HotKey : IDisposable
    {
        private const int WM_HOTKEY = 0x0312;

        private static int nextId = 0;

        private readonly int id;
        private readonly IntPtr handle;
        private HwndSource source;

        public event Action<HotKey> HotKeyPressed;

        public HotKey(ModifierKeys modifierKeys, Key key, Window window)
        {
            // MainWindow registers its hotkeys before it is shown, so the handle is created here.
            handle = new WindowInteropHelper(window).EnsureHandle();
            source = HwndSource.FromHwnd(handle);
            source.AddHook(HwndHook);

            id = ++nextId;
            if (!RegisterHotKey(handle, id, (uint)modifierKeys, (uint)KeyInterop.VirtualKeyFromKey(key)))
            {
                source.RemoveHook(HwndHook);
                throw new InvalidOperationException("Hotkey " + modifierKeys + "+" + key + " can't be registered, error " + Marshal.GetLastWin32Error());
            }
        }

        public void Dispose()
        {
            if (source != null)
            {
                UnregisterHotKey(handle, id);
                source.RemoveHook(HwndHook);
                source = null;
            }
        }

        private IntPtr HwndHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_HOTKEY && wParam.ToInt32() == id)
            {
                if (HotKeyPressed != null) HotKeyPressed(this);
                handled = true;
            }

            return IntPtr.Zero;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
