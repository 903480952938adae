/*
 * Outcome of a favicon conversion: the written path and whether a file was written.
 */
namespace NorvoFen.FaviconsEtAl;

public sealed class FaviconConvertResult
{
    public string DestinationFilePath { get; set; }

    public bool DestinationExists { get; set; }
}
