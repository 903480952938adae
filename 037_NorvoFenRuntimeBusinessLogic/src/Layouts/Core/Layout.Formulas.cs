using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

public sealed partial class Layout
{
    private static readonly Regex FormulaPlaceholderRegex = new(@"\{\{\s*([a-zA-Z0-9_.\-]+)\s*\}\}", RegexOptions.Compiled);
    private static readonly Regex LeadingNumberRegex = new(@"^\s*-?\d+(?:\.\d+)?", RegexOptions.Compiled);

    /// <summary>
    /// Gives each configuration item with a "formula" (layout.json, e.g. "{{logo-height}} + 2 * 10") the value it
    /// computes in <paramref name="variant"/>: each <c>{{uniqueID}}</c> stands for the number at the start of that item's
    /// value (0 without one), the rest is arithmetic (+ - * / and brackets). Items are taken in their order, so a
    /// formula sees the results of the formulas before it. The variant is not stored.
    /// </summary>
    public void CalculateFormulas(LayoutVariant? variant)
    {
        if (variant == null) return;
        var values = new LayoutItemReadWriterHelperController(this, variant);
        foreach (var item in Configuration.Items)
        {
            var formula = item.GetAdditionalPropertyByName(@"formula");
            if (string.IsNullOrWhiteSpace(formula) || string.IsNullOrEmpty(item.UniqueID)) continue;

            var expression = FormulaPlaceholderRegex.Replace(formula!, m =>
            {
                var number = LeadingNumberRegex.Match(values.GetItemFromLayout(m.Groups[1].Value) ?? string.Empty);
                return number.Success ? number.Value.Trim() : @"0";
            });
            var result = Convert.ToDouble(new DataTable { Locale = CultureInfo.InvariantCulture }.Compute(expression, null), CultureInfo.InvariantCulture);
            values.SetItemToLayout(item.UniqueID, Math.Round(result, 4).ToString(@"0.####", CultureInfo.InvariantCulture), false);
        }
    }
}
