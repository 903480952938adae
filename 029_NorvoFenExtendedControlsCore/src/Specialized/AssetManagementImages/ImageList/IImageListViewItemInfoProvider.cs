namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;

/// <summary>
/// Placed in an image list item's Tag: file facts shown in the details columns and the thumbnail
/// description, known without opening the file.
/// </summary>
public interface IImageListViewItemInfoProvider
{
    DateTime FileDate { get; }

    string FileExtension { get; }

    long FileSize { get; }

    int PixelWidth { get; }

    int PixelHeight { get; }
}
