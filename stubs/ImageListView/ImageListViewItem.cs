// Stand-in for Manina.Windows.Forms.ImageListViewItem of the ImageListView library (written from its
// callers): one image file shown in the list, with its thumbnail made on first use.
using System.Drawing;
using System.IO;

namespace Manina.Windows.Forms;

public partial class ImageListViewItem
{
    private string _text;
    private bool _selected;
    private bool _focused;
    private Image _thumbnail;
    private Size _thumbnailSize;
    private bool _failed;

    public ImageListViewItem()
    {
    }

    public ImageListViewItem(string filename)
    {
        FileName = filename;
    }

    /// <summary>Identity of the item, stable for its lifetime.</summary>
    public Guid Guid { get; } = Guid.NewGuid();

    /// <summary>Position in the owner's item list; -1 while not in a list.</summary>
    public int Index { get; internal set; } = -1;

    public ImageListView ImageListView { get; internal set; }

    public object Tag { get; set; }

    public string FileName { get; set; }

    public bool Enabled { get; set; } = true;

    /// <summary>Caption; the file name without folder unless set.</summary>
    public string Text
    {
        get => _text ?? (string.IsNullOrEmpty(FileName) ? string.Empty : Path.GetFileName(FileName));
        set => _text = value;
    }

    /// <summary>Texts of the custom columns, by column key.</summary>
    public ImageListViewSubItemCollection SubItems { get; } = new();

    public bool Selected
    {
        get => _selected;
        set
        {
            if (_selected == value) return;
            _selected = value;
            ImageListView?.OnItemSelectionChanged(this);
        }
    }

    public bool Focused
    {
        get => _focused;
        set
        {
            if (_focused == value) return;
            _focused = value;
            if (value) ImageListView?.OnItemFocused(this);
            ImageListView?.Invalidate();
        }
    }

    /// <summary>
    /// The thumbnail, made from the file at the owner's thumbnail size; the owner's DefaultImage
    /// when there is no file and its ErrorImage when the file cannot be read.
    /// </summary>
    /// <summary>Reads the thumbnail instead of the file itself (set by <see cref="ImageListView.ImageListViewItemCollection.AddRange(IEnumerable{ImageListViewItem}, ImageListViewItemAdaptors.FileSystemAdaptor)"/>).</summary>
    internal ImageListViewItemAdaptors.FileSystemAdaptor Adaptor { get; set; }

    public Image GetCachedImage(CachedImageType imageType)
    {
        var size = ImageListView?.ThumbnailSize ?? new Size(96, 96);
        if (_thumbnail != null && _thumbnailSize == size)
        {
            return _thumbnail;
        }

        if (_failed && _thumbnailSize == size && ImageListView is { RetryOnError: false })
        {
            return ImageListView.ErrorImage;
        }

        _failed = false;

        _thumbnail?.Dispose();
        _thumbnail = null;
        _thumbnailSize = size;

        if (string.IsNullOrEmpty(FileName) || !File.Exists(FileName))
        {
            return ImageListView?.DefaultImage;
        }

        try
        {
            if (Adaptor != null)
            {
                _thumbnail = Adaptor.GetThumbnail(FileName, size, ImageListView?.UseEmbeddedThumbnails ?? UseEmbeddedThumbnails.Auto, ImageListView?.AutoRotateThumbnails ?? true);
                return _thumbnail ?? ImageListView?.DefaultImage;
            }

            using var source = Image.FromFile(FileName);
            var bounds = Utility.GetSizedImageBounds(source, new Rectangle(Point.Empty, size));
            _thumbnail = new Bitmap(source, bounds.Size);
            if (ImageListView is { AutoRotateThumbnails: true }) GDIExtractor.rotateByOrientation(_thumbnail, GDIExtractor.readOrientation(source));
            return _thumbnail;
        }
        catch (Exception error)
        {
            _failed = true;
            ImageListView?.RaiseCacheError(this, error, CacheThread.Thumbnail);
            return ImageListView?.ErrorImage;
        }
    }

    /// <summary>The text shown in a column of the details view.</summary>
    public string GetSubItemText(ColumnType type)
    {
        var info = !string.IsNullOrEmpty(FileName) && File.Exists(FileName) ? new FileInfo(FileName) : null;
        switch (type)
        {
            case ColumnType.Name:
                return Text;
            case ColumnType.FileName:
                return string.IsNullOrEmpty(FileName) ? string.Empty : Path.GetFileName(FileName);
            case ColumnType.FilePath:
                return string.IsNullOrEmpty(FileName) ? string.Empty : Path.GetDirectoryName(FileName);
            case ColumnType.FileType:
                return string.IsNullOrEmpty(FileName) ? string.Empty : Path.GetExtension(FileName);
            case ColumnType.FileSize:
                return info != null ? info.Length.ToString() : string.Empty;
            case ColumnType.DateCreated:
                return info != null ? info.CreationTime.ToString("g") : string.Empty;
            case ColumnType.DateModified:
                return info != null ? info.LastWriteTime.ToString("g") : string.Empty;
            case ColumnType.DateAccessed:
                return info != null ? info.LastAccessTime.ToString("g") : string.Empty;
            case ColumnType.Dimensions:
                var image = GetCachedImage(CachedImageType.Thumbnail);
                return info != null && image != null ? readDimensions() : string.Empty;
            default:
                return string.Empty;
        }
    }

    /// <summary>The text of a custom column.</summary>
    public string GetSubItemText(string key)
    {
        return key != null ? SubItems[key]?.Text ?? string.Empty : string.Empty;
    }

    /// <summary>
    /// The star rating (0 to 5) stored in the file's Exif/XMP rating tag; 0 when there is none.
    /// </summary>
    private int GetSimpleRating()
    {
        const int ratingPropertyId = 0x4746;
        try
        {
            if (string.IsNullOrEmpty(FileName) || !File.Exists(FileName)) return 0;
            using var image = Image.FromFile(FileName);
            if (Array.IndexOf(image.PropertyIdList, ratingPropertyId) < 0) return 0;
            var value = image.GetPropertyItem(ratingPropertyId).Value;
            return value.Length >= 2 ? Math.Max(0, Math.Min(5, (int)BitConverter.ToUInt16(value, 0))) : 0;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    private string readDimensions()
    {
        try
        {
            using var image = Image.FromFile(FileName);
            return $"{image.Width} x {image.Height}";
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }
}
