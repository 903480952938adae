using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>The layout designer stores a variant with the values its items' formulas compute.</summary>
public sealed class LayoutFormulaTests : IDisposable
{
    private readonly DirectoryInfo _root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "formula-" + Guid.NewGuid().ToString("N")));

    public void Dispose() => _root.Delete(true);

    [Fact]
    public void FormulasTakeTheNumbersOfOtherItemsAndOfFormulasBeforeThem()
    {
        var layoutFolder = _root.CreateSubdirectory("layout");
        File.WriteAllText(Path.Combine(layoutFolder.FullName, "layout.json"), """
            { "id": "f", "name": "F", "version": "1", "items": [
              { "uniqueID": "logo-height", "defaultValue": "40px" },
              { "uniqueID": "header-height", "additionalProperties": { "formula": "{{logo-height}} + 2 * 10" } },
              { "uniqueID": "content-top", "additionalProperties": { "formula": "({{header-height}} + {{gap}}) / 4" } } ] }
            """);
        var layout = new Layout(layoutFolder);
        var variant = new LayoutVariant(_root.CreateSubdirectory("variant"));
        variant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = "logo-height", Layout = layout }).Value = "50px";

        layout.CalculateFormulas(variant);

        string value(string id) => variant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = id, Layout = layout }).Value!;
        Assert.Equal("70", value("header-height"));
        // An item without a number counts as 0.
        Assert.Equal("17.5", value("content-top"));
    }
}
