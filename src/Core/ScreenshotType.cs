namespace MagicScreenshotWPF.Core
{
    /// <summary>
    /// Full captures the whole primary screen; Part lets the user choose an area first.
    /// </summary>
    public enum ScreenshotType
    {
        Full,
        Part
    }
}
