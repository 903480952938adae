namespace NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

/// <summary>The value of one layout configuration item in a variant.</summary>
public sealed class LayoutVariantValue
{
    public LayoutVariantValue(string itemUniqueID) => ItemUniqueID = itemUniqueID;

    public string ItemUniqueID { get; }

    public string? Value { get; set; }

    /// <summary>Set by the user (not taken over from the layout's default).</summary>
    public bool ManuallyModified { get; set; }
}
