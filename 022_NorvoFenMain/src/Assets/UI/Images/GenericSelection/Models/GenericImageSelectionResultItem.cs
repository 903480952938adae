namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;

/// <summary>
/// A single selected image, given as a file on disk, an asset ObjectID, or both.
/// </summary>
public sealed class GenericImageSelectionResultItem
{
    /// <summary>
    /// Der Dateiname des Bildes.
    /// </summary>
    public FileInfo? SelectedFilePath { get; set; }
    /// <summary>
    /// Die <seealso cref="WebProjects.Assets.ImageAsset"/>, entweder neu erstellt was auch immer.
    /// Kann auch NULL sein wenn das aktuelle Image von der Diskette kommt.
    /// </summary>
    public string? SelectedImageAssetObjectID { get; set; }
    /// <summary>
    /// Ein Vorschlag zum Dateinamen für das nächste Speichern unter, sehr nützlich, 
    /// wenn das Bild von einem Trader (NCore, AI) kommt.
    /// </summary>
    public string? SuggestedFileName { get; set; }
}
