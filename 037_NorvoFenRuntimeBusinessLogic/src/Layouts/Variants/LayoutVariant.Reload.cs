namespace NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

public sealed partial class LayoutVariant
{
    /// <summary>Reads the variant anew from its folder (its values and settings as stored).</summary>
    public void Reload() => Load(BaseFolderPath);

    /// <summary>Puts the given values in place of all the variant's values (none: every item takes its default again).</summary>
    public void ReplaceValues(params LayoutVariantValue[] values)
    {
        _values.Clear();
        _values.AddRange(values ?? Array.Empty<LayoutVariantValue>());
    }
}
