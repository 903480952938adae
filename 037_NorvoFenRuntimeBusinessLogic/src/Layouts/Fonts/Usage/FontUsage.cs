namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;

/// <summary>One font family in use; two are equal when their families are (case-insensitive).</summary>
public sealed class FontUsage : IEquatable<FontUsage>
{
    public string? Family { get; set; }

    public FontUsageKind Kind { get; set; }

    /// <summary>The article (or other element) that uses it; 0 for none.</summary>
    public int UsingElementID { get; set; }

    public bool Equals(FontUsage? other) => other != null && string.Equals(Family, other.Family, StringComparison.OrdinalIgnoreCase);

    public override bool Equals(object? obj) => Equals(obj as FontUsage);

    public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Family ?? string.Empty);

    public override string ToString() => Family ?? string.Empty;
}
