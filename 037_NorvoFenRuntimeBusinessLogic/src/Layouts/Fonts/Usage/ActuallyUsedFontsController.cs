using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;

/// <summary>
/// The fonts the project's content uses: the values of the layout's font items (editor "zeta.fontfamilyselection")
/// in the selected variant, and the values of the article fields of the type FontFamily.
/// </summary>
public sealed class ActuallyUsedFontsController : BaseUsedFontsController
{
    public const string FontFamilyEditorTypeName = @"zeta.fontfamilyselection";

    public ActuallyUsedFontsController(WebProject project)
        : base(project)
    {
    }

    protected override IEnumerable<FontUsage> GetFontUsages()
    {
        var layout = Project.GetLayout(false);
        var variant = Project.GetVariant();
        if (layout != null && variant != null && !layout.IsLayoutIncomplete())
        {
            foreach (var item in layout.Configuration.Items.Where(i => i.EditorTypeName.Equals(FontFamilyEditorTypeName, StringComparison.OrdinalIgnoreCase)))
            {
                var value = variant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = item.UniqueID, Layout = layout }).Value;
                yield return new FontUsage { Family = WebFontsQuotationHelper.ExtractPrimaryFamily(value), Kind = FontUsageKind.FontFamilyName };
            }
        }

        foreach (var article in Project.ArticleManager.GetAllArticles())
        {
            var style = article.GetStyle();
            if (style == null) continue;
            foreach (var field in style.GetFieldDefinitionsDeepFlat().Where(f => f.FieldType == StyleFieldType.FontFamily && f.Name != null))
            {
                if (article.RawFieldValues.TryGetValue(field.Name!, out var value) && !string.IsNullOrWhiteSpace(value))
                    yield return new FontUsage { Family = WebFontsQuotationHelper.ExtractPrimaryFamily(value), Kind = FontUsageKind.FontFamilyName, UsingElementID = article.ID };
            }
        }
    }
}
