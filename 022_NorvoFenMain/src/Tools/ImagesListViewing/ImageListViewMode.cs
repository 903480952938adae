namespace NorvoFen.Main.Tools.ImagesListViewing;

/// <summary>
/// How image list items are shown.
/// </summary>
internal enum ViewInfoMode
{
    /// <summary>
    /// View only thumbnails.
    /// </summary>
    Thumbnails,
    ThumbnailsDetails,

    List
}

/// <summary>
/// The view mode of the image list.
/// </summary>
internal enum ImageListViewMode
{
    Thumbnails,
    Details
}
