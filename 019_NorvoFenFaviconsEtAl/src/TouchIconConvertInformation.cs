/*
 * Settings for one touch icon: paths, a square pixel size, an optional output name and a switch
 * that forces the PNG extension.
 */
namespace NorvoFen.FaviconsEtAl;

public sealed class TouchIconConvertInformation
{
    public string SourceFilePath { get; set; }

    public string DestinationFolderPath { get; set; }

    public int Size { get; set; }

    public bool ForcePng { get; set; }

    public string DestinationFileName { get; set; }

    public string BinaryWritableFolderPath { get; set; }
}
