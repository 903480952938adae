namespace NorvoFen.Main.Assets.UI.Images.TileGallery;

// <summary>
// A single tile in the tile gallery.
// </summary>
public sealed class TileItem
{
    /// <summary>
    /// Only mutable property; the gallery's refresh methods raise it to change the image URL and
    /// force a reload.
    /// </summary>
    public int ImageRevision
    {
        get; set;
    }

    // <summary>
    // Gets or sets the value of 'Id'.
    // </summary>
    public required int Id
    {
        get; init;
    }

    // <summary>
    // Gets or sets the value of 'ImageUrl'.
    // </summary>
    public string ImageUrl
    {
        // An empty or whitespace URL gives an empty src.
        get; init;
    }

    // <summary>
    // Gets or sets the value of 'IconSvg'.
    // </summary>
    public string IconSvg
    {
        get; init;
    }

    // <summary>
    // Gets or sets the value of 'Title'.
    // </summary>
    public required string Title
    {
        get; init;
    }

    // <summary>
    // Gets or sets the value of 'Subtitle'.
    // </summary>
    public string Subtitle
    {
        get; init;
    }

    // <summary>
    // Gets or sets the value of 'Tag'.
    // </summary>
    public object Tag
    {
        get; init;
    }
}
