/*
 * Holds the expanded preview file path and HTTP URL produced for a page.
 */
namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.UrlHandling;

internal sealed class PreviewUrlMakeResult
{
    public string PreviewFilePath { get; init; }
    public string PreviewHttpUrl { get; init; }
}
