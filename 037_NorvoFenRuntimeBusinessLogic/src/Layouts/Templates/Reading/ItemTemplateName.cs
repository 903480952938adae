namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;

/// <summary>An item template to choose from: its file name without extension (what an article keeps) and its display name.</summary>
public sealed class ItemTemplateName
{
    public ItemTemplateName(string? internalName, string? uiName)
    {
        InternalName = internalName;
        UIName = string.IsNullOrWhiteSpace(uiName) ? internalName : uiName;
    }

    public string? InternalName { get; }

    public string? UIName { get; }

    public override string ToString() => UIName ?? string.Empty;
}
