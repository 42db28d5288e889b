namespace MagicScreenshotWPF.Core
{
    /// <summary>
    /// The drawing tools of the capture window.
    /// </summary>
    public enum PaintMode
    {
        PENCIL,
        MARKER,
        MARKERCLEAR,
        ARROW,
        TEXT
    }
}
