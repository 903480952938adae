/*
 * Carries the expanded preview file path and HTTP URL for one page.
 */
namespace NorvoFen.Main.Preview.UrlHandling;

internal sealed class PreviewUrlMakeResult
{
    public required string PreviewFilePath { get; init; }
    public required string PreviewHttpUrl { get; init; }
}
