using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

/// <summary>
/// The value macros of a layout's text, <c>{{config:&lt;uniqueID&gt;}}</c> (see CORE.md, "Placeholders the rendering
/// fills"): the variant's value of that configuration item, or the item's default without a variant.
/// </summary>
public static class LayoutValExpansionHelper
{
    private static readonly Regex ValMacroRegex = new(@"\{\{\s*config:([^}]*?)\s*\}\}", RegexOptions.IgnoreCase | RegexOptions.Compiled);

    public static bool DoesContainValMacros(string? text) => !string.IsNullOrEmpty(text) && ValMacroRegex.IsMatch(text);

    /// <summary>Fills the value macros from the layout and variant of <paramref name="readController"/>'s context; a macro of an unknown item gives an empty text.</summary>
    public static string ExandValMacros(ScopedTemplateContentReadController readController, string text)
    {
        var layout = readController.Context.Layout;
        var variant = readController.Context.Variant;
        return ValMacroRegex.Replace(text, m =>
            (variant == null || layout == null
                ? layout?.Configuration.GetItemByUniqueID(m.Groups[1].Value)?.DefaultValue
                : variant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = m.Groups[1].Value, Layout = layout }).Value) ?? string.Empty);
    }
}
