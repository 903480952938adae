namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.UrlHandling;

/// <summary>
/// Result of CoreMakeFullUrl. PreviewHttpUrl can only be set at construction, while the path and
/// the anchor stay settable.
/// </summary>
internal sealed class CoreMakeFullUrlResult
{
    /// <summary>
    /// Preview-Url
    /// </summary>
    public string PreviewHttpUrl { get; init; }
    /// <summary>
    /// Dateipfad
    /// </summary>
    public string PreviewFilePath { get; set; }
    /// <summary>
    /// Anker zum Springen auf der Seite.
    /// </summary>
    public string AnchorName { get; set; }
}
