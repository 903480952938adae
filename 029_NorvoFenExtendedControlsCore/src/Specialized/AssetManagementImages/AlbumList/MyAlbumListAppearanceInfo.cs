namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.AlbumList;

/// <summary>
/// My album list appearance info
/// </summary>
public sealed class MyAlbumListAppearanceInfo
{
    /// <summary>
    /// Font of the items
    /// </summary>
    public Font Font { get; init; }
    
    /// <summary>
    /// Normal color of the text
    /// </summary>
    public Color NormalTextColor { get; init; }
    /// <summary>
    /// Text color of the selected item
    /// </summary>
    public Color SelectedTextColor { get; init; }
    /// <summary>
    /// Text color of the hovered item
    /// </summary>
    public Color HoverTextColor { get; init; }
    /// <summary>
    /// Normal back color
    /// </summary>
    public Color BackColor { get; init; }
    /// <summary>
    /// Back color of the selected item
    /// </summary>
    public Color SelectedBackColor { get; init; }
    /// <summary>
    /// Back color of the hovered item
    /// </summary>
    public Color HoverBackColor { get; init; }
    /// <summary>
    /// Normal image color
    /// </summary>
    public Color NormalImageColor { get; init; }
    /// <summary>
    /// Image color of the hovered item
    /// </summary>
    public Color HoverImageColor { get; init; }
    /// <summary>
    /// Image color of the selected item
    /// </summary>
    public Color SelectedImageColor { get; init; }
}
