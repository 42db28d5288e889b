using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MagicScreenshotWPF.Core
{
    /// <summary>
    /// SHGetFolderPath returns 0 on success. The caller must give path a capacity of at least
    /// MAX_PATH (260) characters, and CharSet.Auto binds the Unicode entry point on Windows NT
    /// systems.
    /// </summary>
    public sealed class ShellAPI
    {
        /// <summary>
        /// Retrieves the path of a folder as an IDL. the folder is identified by a Shell CSIDL value
        /// </summary>
        /// <params name="hwnd">A handle to the owner window. If no dialog boxes need be displayed, hwnd can be null.</params>
        /// <params name="folder">CISDL value that identifies what folder we're looking for.</params>
        /// <params name="accessToken">An access token that can be used to represent a particular user. If this parameter is null the calling thread impersonation token will be used.</params>
        /// <params name="flags">Specifies directory creation flags and whether to return the path that a folder is redirected to or the actual file path for a know folder that is redirected.</params>
        /// <params name="path">input buffer that recieves the path</params>
        /// <returns>0 if OK, an error code of failed</returns>
        [DllImport("SHFolder", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int SHGetFolderPath(
            IntPtr hwnd,
            SpecialFolder folder,
            IntPtr accessToken,
            int flags,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder path);
    }
}
