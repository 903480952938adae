// Stand-in for settings and calls of Manina.Windows.Forms.ImageListView of the ImageListView library (written from its
// callers): selection events, scrolling an item into view, clearing the selection; the settings of grouping, column
// clicks, item reordering, the persistent cache and thumbnail rotation are kept (the stand-in groups nothing, sorts
// on no header click, reorders no items by dragging and caches thumbnails in memory only).
using System.ComponentModel;
using System.Drawing;

namespace Manina.Windows.Forms;

public partial class ImageListView
{
    /// <summary>Column the items are grouped by; -1: no grouping.</summary>
    [DefaultValue(-1)]
    public int GroupColumn { get; set; } = -1;

    [DefaultValue(SortOrder.None)]
    public SortOrder GroupOrder { get; set; } = SortOrder.None;

    /// <summary>Whether a click on a column header sorts by it.</summary>
    [DefaultValue(true)]
    public bool AllowColumnClick { get; set; } = true;

    /// <summary>Whether items may be reordered by dragging.</summary>
    [DefaultValue(false)]
    public bool AllowItemReorder { get; set; }

    /// <summary>Folder of the thumbnail cache on disk; empty: memory only.</summary>
    [DefaultValue("")]
    public string PersistentCacheDirectory { get; set; } = string.Empty;

    /// <summary>Whether a thumbnail that failed is made again at its next showing (else the error image stays).</summary>
    [DefaultValue(false)]
    public bool RetryOnError { get; set; }

    /// <summary>Whether thumbnails are turned as the image's EXIF orientation says.</summary>
    [DefaultValue(true)]
    public bool AutoRotateThumbnails { get; set; } = true;

    /// <summary>Raises <see cref="SelectionChanged"/>.</summary>
    protected virtual void OnSelectionChanged(EventArgs e) => SelectionChanged?.Invoke(this, e);

    /// <summary>Unselects all items.</summary>
    public void ClearSelection() => clearSelection();

    /// <summary>Scrolls the list so that the item with the index is visible.</summary>
    public void EnsureVisible(int itemIndex)
    {
        if (itemIndex < 0 || itemIndex >= Items.Count) return;
        var bounds = GetItemBounds(itemIndex);
        var client = ClientRectangle;
        if (client.Contains(bounds)) return;

        var scroll = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y);
        if (bounds.Top < client.Top) scroll.Y += bounds.Top - client.Top;
        else if (bounds.Bottom > client.Bottom) scroll.Y += bounds.Bottom - client.Bottom;
        AutoScrollPosition = scroll;
        Invalidate();
    }
}
