// Stand-in for the enums of the ImageListView library (Manina.Windows.Forms), written from its callers.
namespace Manina.Windows.Forms;

/// <summary>How the list shows its items.</summary>
public enum View
{
    Thumbnails,
    Details,
}

/// <summary>State of an item as the renderer draws it; states combine.</summary>
[Flags]
public enum ItemState
{
    None = 0,
    Hovered = 1,
    Selected = 2,
    Focused = 4,
    Disabled = 8,
    Checked = 16,
    Hot = 32,
}

/// <summary>State of a column header as the renderer draws it; states combine.</summary>
[Flags]
public enum ColumnState
{
    None = 0,
    Hot = 1,
    Sorted = 2,
}

/// <summary>Sort order of the items.</summary>
public enum SortOrder
{
    None,
    Ascending,
    Descending,
    AscendingNaturalOrder,
    DescendingNaturalOrder,
}

/// <summary>What a details column shows.</summary>
public enum ColumnType
{
    Name,
    DateAccessed,
    DateCreated,
    DateModified,
    FileType,
    FileName,
    FilePath,
    FileSize,
    Dimensions,
    Resolution,
    ImageDescription,
    EquipmentModel,
    DateTaken,
    Artist,
    Copyright,
    ExposureTime,
    FNumber,
    ISOSpeed,
    UserComment,
    Rating,
    Software,
    FocalLength,
    Custom,
}

/// <summary>Which cached image of an item is asked for.</summary>
public enum CachedImageType
{
    Thumbnail,
}
