using System.Globalization;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>
/// Sizes of a field's layout expression that the input form resolves itself: negative codes
/// (the form's "ResolveMagics"). An expression may give them as numbers or by name ("auto", "100%" ...).
/// </summary>
public static class FieldLayoutMagicValues
{
    public const double OneLineHeight = -1;
    public const double ControlToControlDistanceY = -2;
    public const double LabelToControlDistanceX = -3;
    public const double Auto = -4;
    public const double FullSize = -5;
    public const double LabelYOffsetForOneRow = -6;

    /// <summary>A negative value is a code, not a size.</summary>
    public static bool IsMagic(double value) => value < 0;

    /// <summary>The size an expression's result stands for; null for none (null, empty, not a number or name).</summary>
    public static double? ToSize(object? value)
    {
        switch (value)
        {
            case null:
                return null;
            case IConvertible c when value is not string:
                return c.ToDouble(CultureInfo.InvariantCulture);
        }

        var text = value.ToString()?.Trim();
        switch (text?.ToLowerInvariant())
        {
            case null or "":
                return null;
            case "auto":
                return Auto;
            case "100%" or "full" or "fill":
                return FullSize;
            case "line" or "onelineheight":
                return OneLineHeight;
        }

        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : null;
    }
}
