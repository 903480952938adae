namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;

/// <summary>
/// Placed in an image list item's Tag: the ready description shown under the thumbnail.
/// </summary>
public interface IImageListViewItemDetailsProvider
{
    string Details { get; }
}
