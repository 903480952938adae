/*
 * Outcome of a touch icon conversion: the saved path and whether a file was written.
 */
namespace NorvoFen.FaviconsEtAl;

public sealed class TouchIconConvertResult
{
    public string DestinationFilePath { get; set; }

    public bool DestinationExists { get; set; }
}
