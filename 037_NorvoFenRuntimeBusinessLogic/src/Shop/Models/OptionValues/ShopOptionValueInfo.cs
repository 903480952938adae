using System.Globalization;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;

/// <summary>
/// A known option of the shop (what the shop on the website reads): its key, where it is shown,
/// its kind and default. A project keeps only the values it sets (<see cref="Primary.ShopOptionValueModel"/>);
/// an option without one has its default.
/// </summary>
public sealed class ShopOptionValueInfo
{
    public string Key { get; init; } = string.Empty;

    public ShopOptionValueCategory? Category { get; init; }

    public string? Description { get; init; }

    public ShopOptionValueKind Kind { get; init; }

    public string? Placeholder { get; init; }

    /// <summary>The value an option has while the project keeps none (as text, like the stored value).</summary>
    public string? DefaultValue { get; init; }

    public ShopOptionValueDropDownValue[] DropDownValues { get; init; } = Array.Empty<ShopOptionValueDropDownValue>();

    public int MinIntValue { get; init; }

    public int MaxIntValue { get; init; }

    /// <summary>Shown in the settings' option lists; the others are the shop's internal values.</summary>
    public bool VisibleInAutomaticPropertyGrid { get; init; } = true;

    /// <summary>The value may hold the program's script placeholders, which the build replaces.</summary>
    public bool CanContainNorvoFenScripting { get; init; }

    public ShopOptionValueValidation? Validation { get; init; }

    public bool Writeable { get; init; } = true;

    public bool ReadOnly { get; init; }

    /// <summary>The default as a value of its kind: bool, int, else the text.</summary>
    public object? GetDefaultValue() => ToTyped(DefaultValue);

    /// <summary>A stored text as a value of the option's kind (null for an empty one).</summary>
    public object? ToTyped(string? value)
    {
        if (string.IsNullOrEmpty(value)) return null;
        return Kind switch
        {
            ShopOptionValueKind.Boolean => bool.TryParse(value, out var b) ? b : null,
            ShopOptionValueKind.Integer => int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : null,
            _ => value,
        };
    }

    /// <summary>A value of the option's kind as the text that is stored (null for none).</summary>
    public string? ToRaw(object? value) => value switch
    {
        null => null,
        bool b => b ? bool.TrueString : bool.FalseString,
        int i => i.ToString(CultureInfo.InvariantCulture),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => string.IsNullOrEmpty(value.ToString()) ? null : value.ToString(),
    };

    /// <summary>Why the text is no value of this option; null when it is one (an empty text means the default).</summary>
    public string? GetValueError(string? value)
    {
        if (string.IsNullOrEmpty(value)) return null;
        switch (Kind)
        {
            case ShopOptionValueKind.Boolean when !bool.TryParse(value, out _):
                return $"Der Shop-Optionswert „{Description ?? Key}“ muss „True“ oder „False“ sein.";
            case ShopOptionValueKind.Integer:
                if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                    return $"Der Shop-Optionswert „{Description ?? Key}“ muss eine ganze Zahl sein.";
                if ((MinIntValue != 0 || MaxIntValue != 0) && (number < MinIntValue || number > MaxIntValue))
                    return $"Der Shop-Optionswert „{Description ?? Key}“ muss zwischen {MinIntValue} und {MaxIntValue} liegen.";
                return null;
            case ShopOptionValueKind.SelectList when DropDownValues.Length > 0 && !DropDownValues.Any(d => string.Equals(d.Key, value, StringComparison.OrdinalIgnoreCase)):
                return $"Der Shop-Optionswert „{Description ?? Key}“ muss einer von {string.Join(", ", DropDownValues.Select(d => d.Key))} sein.";
            default:
                return null;
        }
    }

    /// <summary>The known options.</summary>
    public static IReadOnlyList<ShopOptionValueInfo> GetAll() => KnownShopOptionValues.All;

    /// <summary>The known option of that key (case-insensitive); null when there is none.</summary>
    public static ShopOptionValueInfo? GetByKey(string? key) =>
        KnownShopOptionValues.All.FirstOrDefault(i => string.Equals(i.Key, key?.Trim(), StringComparison.OrdinalIgnoreCase));
}

/// <summary>Where options are shown together (the settings' pages "view" and "email").</summary>
public sealed class ShopOptionValueCategory
{
    public ShopOptionValueCategory(string id, string name)
    {
        Id = id;
        Name = name;
    }

    public string Id { get; }

    public string Name { get; }
}

/// <summary>One choice of a <see cref="ShopOptionValueKind.SelectList"/> option: the stored key and the text shown.</summary>
public sealed class ShopOptionValueDropDownValue
{
    public ShopOptionValueDropDownValue(string key, string value)
    {
        Key = key;
        Value = value;
    }

    public ShopOptionValueDropDownValue()
    {
    }

    public string Key { get; set; }

    public string Value { get; set; }

    /// <summary>The shown text, as a combo box item.</summary>
    public override string ToString() => Value;
}

/// <summary>When an option must have a value.</summary>
public sealed class ShopOptionValueValidation
{
    public bool Required { get; init; }

    /// <summary>The option must have a value while the option <see cref="ShopOptionValueDropDownValue.Key"/> has the value <see cref="ShopOptionValueDropDownValue.Value"/>.</summary>
    public ShopOptionValueDropDownValue? RequiredIfField { get; init; }
}
