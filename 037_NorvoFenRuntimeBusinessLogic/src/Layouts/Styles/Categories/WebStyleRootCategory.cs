using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

/// <summary>
/// A category of article styles as the insert dialog lists them (a style names it in widget.json
/// "rootCategory"), with its sub-categories. Kept in categories.json (see <see cref="WebStyleCategoriesStorage"/>).
/// </summary>
public sealed class WebStyleRootCategory : IComparable<WebStyleRootCategory>
{
    /// <summary>What a style without (or with an unknown) category is listed under.</summary>
    public const string DefaultName = @"Allgemein";

    public string? UIName { get; set; }

    public string? InternalName { get; set; }

    public int OrderPosition { get; set; }

    /// <summary>Shown in the insert dialog (else only used to group).</summary>
    public bool IsSelectable { get; set; } = true;

    /// <summary>The category a new style gets.</summary>
    public bool IsDefaultCategory { get; set; }

    /// <summary>The category an exported article group gets.</summary>
    public bool IsDefaultForExport { get; set; }

    /// <summary>Takes the styles whose category is not there.</summary>
    public bool IsFallbackForWidgetsWithNonExistingCategory { get; set; }

    public bool IsForOnlineShop { get; set; }

    [JsonIgnore]
    public string? LoadedFromJsonFilePath { get; set; }

    [JsonIgnore]
    public FolderScope Scope { get; set; }

    [JsonConverter(typeof(VersionConverter))]
    public Version? Version { get; set; }

    public WebStyleChildCategoryCollection ChildCategories { get; set; } = new();

    public int CompareTo(WebStyleRootCategory? other) =>
        other == null ? 1 : OrderPosition != other.OrderPosition
            ? OrderPosition.CompareTo(other.OrderPosition)
            : string.Compare(UIName ?? InternalName, other.UIName ?? other.InternalName, StringComparison.CurrentCultureIgnoreCase);

    public override string ToString() => UIName ?? InternalName ?? string.Empty;
}
