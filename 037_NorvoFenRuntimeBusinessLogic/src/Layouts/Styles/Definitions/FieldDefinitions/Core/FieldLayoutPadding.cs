using System.Globalization;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>
/// The space inside or around a field's control in pixels (widget.json field "padding" or "margin": "4" for all
/// four sides, or "left, top, right, bottom").
/// </summary>
public readonly record struct FieldLayoutPadding(int Left, int Top, int Right, int Bottom)
{
    /// <summary>Null for an empty or unreadable text.</summary>
    public static FieldLayoutPadding? Parse(string? text)
    {
        var parts = (text ?? string.Empty).Split(',').Select(p => int.TryParse(p.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : (int?)null).ToArray();
        if (parts.Any(p => p == null)) return null;
        return parts.Length switch
        {
            1 => new FieldLayoutPadding(parts[0]!.Value, parts[0]!.Value, parts[0]!.Value, parts[0]!.Value),
            4 => new FieldLayoutPadding(parts[0]!.Value, parts[1]!.Value, parts[2]!.Value, parts[3]!.Value),
            _ => null,
        };
    }

    public override string ToString() => string.Join(", ", new[] { Left, Top, Right, Bottom }.Select(v => v.ToString(CultureInfo.InvariantCulture)));
}
