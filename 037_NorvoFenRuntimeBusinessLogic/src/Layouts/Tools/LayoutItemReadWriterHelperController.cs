using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

/// <summary>Reads and writes single configuration values of a layout in a variant.</summary>
public sealed class LayoutItemReadWriterHelperController
{
    private readonly Layout? _layout;
    private readonly LayoutVariant? _variant;

    public LayoutItemReadWriterHelperController(Layout? layout, LayoutVariant? variant)
    {
        _layout = layout;
        _variant = variant;
    }

    /// <summary>The variant's value of the item (its default when the variant holds none); null without an ID or variant.</summary>
    public string? GetItemFromLayout(string? uniqueID) =>
        string.IsNullOrEmpty(uniqueID) || _variant == null
            ? null
            : _variant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = uniqueID, Layout = _layout }).Value;

    /// <summary>
    /// Sets the variant's value of the item (invariant text of the value); with
    /// <paramref name="storeImmediately"/> the variant is stored at once. An empty ID does nothing.
    /// Returns whether the value changed.
    /// </summary>
    public bool SetItemToLayout(string? uniqueID, object? value, bool storeImmediately)
    {
        if (string.IsNullOrEmpty(uniqueID)) return false;
        if (_variant == null) throw new InvalidOperationException("Es ist keine Layout-Variante gewählt.");

        var text = Convert.ToString(value, CultureInfo.InvariantCulture);
        var current = _variant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = uniqueID, Layout = _layout });
        if (string.Equals(current.Value, text, StringComparison.Ordinal)) return false;

        current.Value = text;
        current.ManuallyModified = true;
        if (storeImmediately) _variant.Store();
        return true;
    }
}
