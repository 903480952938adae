namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.AlbumList;

/// <summary>
/// Album list item info
/// </summary>
public class AlbumListItemInfo
{
    /// <summary>
    /// Gets or sets the text
    /// </summary>
    public string Text { get; set; }
    /// <summary>
    /// Gets or sets the user definable data
    /// </summary>
    public object Tag { get; set; }

    /// <inheritdoc />
    public override string ToString()
    {
        // Never returns null, so the list box can draw items whose Text is unset.
        return Text ?? string.Empty;
    }
}
