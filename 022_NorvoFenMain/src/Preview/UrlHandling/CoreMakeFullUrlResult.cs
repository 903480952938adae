/*
 * Holds a finished preview URL, its local file path and an optional anchor name.
 */
using NorvoFen.Main.Preview.InternalWebServer;

namespace NorvoFen.Main.Preview.UrlHandling;

internal sealed class CoreMakeFullUrlResult
{
    public required string PreviewHttpUrl { get; init; }
    public required string? PreviewFilePath { get; set; } = null!;
    public string? AnchorName { get; set; }
}
