namespace MagicScreenshotWPF.Core
{
    /// <summary>
    /// CSIDL values that identify a shell folder for ShellAPI.SHGetFolderPath.
    /// </summary>
    public enum SpecialFolder
    {
        CSIDL_DESKTOP = 0x0000,
        CSIDL_PERSONAL = 0x0005,
        CSIDL_APPDATA = 0x001a,
        CSIDL_LOCAL_APPDATA = 0x001c,
        CSIDL_MYPICTURES = 0x0027
    }
}
