using NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>A known shop option with the project's value, as the option lists show it.</summary>
public sealed class ShopOptionValueViewModel
{
    private const int ExcerptLength = 80;

    public ShopOptionValueViewModel(ShopOptionValueInfo info, ShopOptionValueModel model)
    {
        Info = info ?? throw new ArgumentNullException(nameof(info));
        Model = model ?? throw new ArgumentNullException(nameof(model));
        ValueExcerpt = excerpt();
    }

    public ShopOptionValueInfo Info { get; }

    public ShopOptionValueModel Model { get; }

    /// <summary>What the option is called in the lists.</summary>
    public string Name => Info.Description ?? Info.Key;

    /// <summary>The name of the option's category.</summary>
    public string? Category => Info.Category?.Name;

    /// <summary>The value that holds: the project's own, else the default.</summary>
    public string? ValueFullIntelli => string.IsNullOrEmpty(Model.Value) ? Info.DefaultValue : Model.Value;

    /// <summary>The project's own value (empty: the default holds).</summary>
    public string? ValueFromDB => Model.Value;

    /// <summary>The known default of the option.</summary>
    public string? ValueDefault => Info.DefaultValue;

    /// <summary>The value that holds, shortened to one line (a password only as dots).</summary>
    public string? ValueExcerpt { get; set; }

    /// <summary>What a search in the list looks at: description, key and value.</summary>
    public string FilterSearchString => $"{Info.Description} {Info.Key} {(Info.Kind == ShopOptionValueKind.Password ? null : ValueExcerpt)}";

    private string? excerpt()
    {
        var value = ValueFullIntelli;
        if (string.IsNullOrEmpty(value)) return null;
        if (Info.Kind == ShopOptionValueKind.Password) return @"••••••";
        if (Info.Kind == ShopOptionValueKind.SelectList)
            value = Info.DropDownValues.FirstOrDefault(d => string.Equals(d.Key, value, StringComparison.OrdinalIgnoreCase))?.Value ?? value;
        var line = value!.Replace("\r", string.Empty).Split('\n').FirstOrDefault(l => l.Trim().Length > 0)?.Trim() ?? string.Empty;
        return line.Length > ExcerptLength ? line.Substring(0, ExcerptLength) + "…" : line;
    }
}
