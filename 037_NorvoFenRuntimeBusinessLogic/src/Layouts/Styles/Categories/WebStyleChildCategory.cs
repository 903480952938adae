namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

/// <summary>A sub-category of article styles (a style names it in widget.json "childCategory").</summary>
public sealed class WebStyleChildCategory : IComparable<WebStyleChildCategory>
{
    /// <summary>What a style without (or with an unknown) sub-category is listed under.</summary>
    public const string DefaultName = @"Allgemein";

    public string? UIName { get; set; }

    public string? InternalName { get; set; }

    public int OrderPosition { get; set; }

    /// <summary>The sub-category a new style of its root category gets.</summary>
    public bool IsDefaultChildCategory { get; set; }

    /// <summary>By order position, then by name.</summary>
    public int CompareTo(WebStyleChildCategory? other) =>
        other == null ? 1 : OrderPosition != other.OrderPosition
            ? OrderPosition.CompareTo(other.OrderPosition)
            : string.Compare(UIName ?? InternalName, other.UIName ?? other.InternalName, StringComparison.CurrentCultureIgnoreCase);

    public override string ToString() => UIName ?? InternalName ?? string.Empty;
}
