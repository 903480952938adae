using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;

/// <summary>An article style as one row of the styles' lists.</summary>
public sealed class StyleWrapper
{
    public StyleWrapper(WebArticleStyle style)
    {
        Style = style ?? throw new ArgumentNullException(nameof(style));
    }

    public WebArticleStyle Style { get; }

    public string? Name => Style.UINameIntelligent;

    public string? Description => Style.Description;

    public string Version => Style.Version.ToString();

    public FolderScope Scope => Style.LoadedFromScope;

    /// <summary>Orders the rows by category (internal name, case-insensitive).</summary>
    public int CompareRootCategory(StyleWrapper? other) =>
        string.Compare(Style.RootCategoryInternalName, other?.Style.RootCategoryInternalName, StringComparison.OrdinalIgnoreCase);

    public int CompareCategory(StyleWrapper? other) =>
        string.Compare(Style.ChildCategoryInternalName, other?.Style.ChildCategoryInternalName, StringComparison.OrdinalIgnoreCase);

    /// <summary>By order position, then by name.</summary>
    public int CompareStyle(StyleWrapper? other) =>
        other == null ? 1 : Style.OrderPosition != other.Style.OrderPosition
            ? Style.OrderPosition.CompareTo(other.Style.OrderPosition)
            : string.Compare(Name, other.Name, StringComparison.CurrentCultureIgnoreCase);

    public override string ToString() => Name ?? string.Empty;
}
