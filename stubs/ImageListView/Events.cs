// Stand-in for the events of Manina.Windows.Forms.ImageListView of the ImageListView library (written from its
// callers): errors while making thumbnails, item clicks and double clicks, files dropped onto the list; the
// item's Update, the colour set read from its text form, and the embedded-thumbnail setting.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Manina.Windows.Forms;

/// <summary>Which background work of the list failed.</summary>
public enum CacheThread
{
    Thumbnail,
    Details
}

/// <summary>Whether thumbnails embedded in image files (EXIF) are used instead of reading the whole image.</summary>
public enum UseEmbeddedThumbnails
{
    Auto,
    Always,
    Never
}

public class CacheErrorEventArgs : EventArgs
{
    public CacheErrorEventArgs(ImageListViewItem item, Exception error, CacheThread cacheThread)
    {
        Item = item;
        Error = error;
        CacheThread = cacheThread;
    }

    /// <summary>The item whose image failed; null when the error concerns no item.</summary>
    public ImageListViewItem Item { get; }

    public Exception Error { get; }

    public CacheThread CacheThread { get; }
}

public delegate void CacheErrorEventHandler(object sender, CacheErrorEventArgs e);

public class ItemClickEventArgs : EventArgs
{
    public ItemClickEventArgs(ImageListViewItem item, Point location, MouseButtons buttons)
    {
        Item = item;
        Location = location;
        Buttons = buttons;
    }

    public ImageListViewItem Item { get; }

    /// <summary>Where the click was, in client coordinates.</summary>
    public Point Location { get; }

    public MouseButtons Buttons { get; }
}

public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

public delegate void ItemDoubleClickEventHandler(object sender, ItemClickEventArgs e);

public class DropFileEventArgs : EventArgs
{
    public DropFileEventArgs(int index, string[] fileNames)
    {
        Index = index;
        FileNames = fileNames;
    }

    /// <summary>Set by a handler that adds the files itself; the list then adds none.</summary>
    public bool Cancel { get; set; }

    /// <summary>Position in the list the files were dropped at.</summary>
    public int Index { get; }

    public string[] FileNames { get; }
}

public delegate void DropFilesEventHandler(object sender, DropFileEventArgs e);

public partial class ImageListView
{
    /// <summary>Raised when the thumbnail of an item cannot be made.</summary>
    public event CacheErrorEventHandler CacheError;

    public event ItemClickEventHandler ItemClick;

    public event ItemDoubleClickEventHandler ItemDoubleClick;

    /// <summary>Raised when files from outside are dropped onto the list (with <see cref="Control.AllowDrop"/>).</summary>
    public event DropFilesEventHandler DropFiles;

    [DefaultValue(UseEmbeddedThumbnails.Auto)]
    public UseEmbeddedThumbnails UseEmbeddedThumbnails { get; set; } = UseEmbeddedThumbnails.Auto;

    internal void RaiseCacheError(ImageListViewItem item, Exception error, CacheThread cacheThread)
    {
        OnCacheError(new CacheErrorEventArgs(item, error, cacheThread));
    }

    protected virtual void OnCacheError(CacheErrorEventArgs e) => CacheError?.Invoke(this, e);

    protected virtual void OnItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);

    protected virtual void OnItemDoubleClick(ItemClickEventArgs e) => ItemDoubleClick?.Invoke(this, e);

    /// <summary>Adds the files at the index unless a handler cancels.</summary>
    protected virtual void OnDropFiles(DropFileEventArgs e)
    {
        DropFiles?.Invoke(this, e);
        if (e.Cancel) return;
        foreach (var fileName in e.FileNames) Items.Add(fileName);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);
        HitTest(e.Location, out var info);
        if (info.ItemHit) OnItemClick(new ItemClickEventArgs(Items[info.ItemIndex], e.Location, e.Button));
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
        base.OnMouseDoubleClick(e);
        HitTest(e.Location, out var info);
        if (info.ItemHit) OnItemDoubleClick(new ItemClickEventArgs(Items[info.ItemIndex], e.Location, e.Button));
    }

    protected override void OnDragEnter(DragEventArgs e)
    {
        base.OnDragEnter(e);
        if (e.Effect == DragDropEffects.None && e.Data != null && e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
    }

    protected override void OnDragDrop(DragEventArgs e)
    {
        base.OnDragDrop(e);
        if (e.Data?.GetData(DataFormats.FileDrop) is not string[] fileNames || fileNames.Length == 0) return;
        HitTest(PointToClient(new Point(e.X, e.Y)), out var info);
        OnDropFiles(new DropFileEventArgs(info.ItemHit ? info.ItemIndex : Items.Count, fileNames));
    }
}

public partial class ImageListViewItem
{
    /// <summary>Makes the thumbnail and details anew (after the file changed) and repaints the item.</summary>
    public void Update()
    {
        _thumbnail?.Dispose();
        _thumbnail = null;
        _failed = false;
        ImageListView?.Invalidate();
    }
}

/// <summary>The text of an item in a custom column.</summary>
public class ImageListViewSubItem
{
    public ImageListViewSubItem(string text)
    {
        Text = text;
    }

    public string Text { get; set; }
}

/// <summary>The texts of an item's custom columns, by column key; a key without text gives null.</summary>
public class ImageListViewSubItemCollection
{
    private readonly Dictionary<string, ImageListViewSubItem> _items = new();

    public ImageListViewSubItem this[string key]
    {
        get => key != null && _items.TryGetValue(key, out var item) ? item : null;
        set
        {
            if (value == null) _items.Remove(key); else _items[key] = value;
        }
    }

    public int Count => _items.Count;
}

public partial class ImageListViewColor
{
    public ImageListViewColor()
    {
    }

    /// <summary>
    /// A colour set from its text form, as designers store it: "Property = colour" pairs separated
    /// by ';' (a colour as the colour converter reads it, e.g. "Window", "#FF336699", "255, 51, 102, 153").
    /// Unknown properties and unreadable colours are skipped.
    /// </summary>
    public ImageListViewColor(string definition)
    {
        if (string.IsNullOrEmpty(definition)) return;
        var converter = TypeDescriptor.GetConverter(typeof(Color));
        foreach (var pair in definition.Split(';'))
        {
            var parts = pair.Split(new[] { '=' }, 2);
            if (parts.Length != 2) continue;
            var property = GetType().GetProperty(parts[0].Trim());
            if (property == null || property.PropertyType != typeof(Color) || !property.CanWrite) continue;
            try
            {
                property.SetValue(this, (Color)converter.ConvertFromInvariantString(parts[1].Trim()));
            }
            catch (Exception)
            {
                // An unreadable colour keeps the default.
            }
        }
    }
}
