using NorvoFen.RuntimeBusinessLogic.Layouts.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

/// <summary>Which value <see cref="LayoutVariant.GetValue"/> returns: the item, and the layout that declares it (for its default).</summary>
public sealed class LayoutVariantGetValueInfo
{
    public string? ItemUniqueID { get; set; }

    public Layout? Layout { get; set; }
}
