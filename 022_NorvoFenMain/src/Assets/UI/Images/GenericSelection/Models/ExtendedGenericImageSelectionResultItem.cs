using Zeta.VoyagerLibrary.Core.Tools.Imaging;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;

/// <summary>
/// Same fields as GenericImageSelectionResultItem plus download and ping URLs, used while a
/// selection is still inside the dialog.
/// </summary>
public sealed class ExtendedGenericImageSelectionResultItem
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

    public string? ImageDownloadUrl { get; set; }

    public string? ImagePingEventUrl { get; set; }
}
