using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>
/// The project's own value of a known shop option ([ShopOptionValue], one row per key); an empty
/// <see cref="Value"/> means the option's default.
/// </summary>
public partial class ShopOptionValueModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public string Key { get; set; } = string.Empty;

    /// <summary>The value as text (see <see cref="ShopOptionValueKind"/>).</summary>
    public string? Value { get; set; }

    /// <summary>The value as it is stored: <see cref="Value"/>.</summary>
    [JsonIgnore]
    public string? OptionValueRaw
    {
        get => Value;
        set => Value = value;
    }

    /// <summary>The known option of <see cref="Key"/>.</summary>
    public ShopOptionValueInfo GetInfo() =>
        ShopOptionValueInfo.GetByKey(Key) ?? throw new InvalidOperationException($"Der Shop-Optionswert „{Key}“ ist unbekannt.");

    /// <summary>The value that holds (the own one, else the default) as a value of its kind: bool, int or text.</summary>
    public object? GetTypedOptionValue()
    {
        var info = GetInfo();
        return info.ToTyped(Value) ?? info.GetDefaultValue();
    }

    public void SetTypedOptionValue(object? value) => Value = GetInfo().ToRaw(value);
}

internal static class ShopOptionValueModelRules
{
    /// <summary>Gives the model the key's spelling of the known option (refuses an unknown key).</summary>
    public static ShopOptionValueModel Initialize(this ShopOptionValueModel model, ShopContext context)
    {
        if (model == null) throw new ArgumentNullException(nameof(model));
        model.Key = model.GetInfo().Key;
        return model;
    }

    /// <summary>
    /// Drops the own value when it is the option's default, so that the option follows the default again;
    /// <paramref name="compareAsHtml"/> ignores differences in white space.
    /// </summary>
    public static void CheckResetIfDefault(this ShopOptionValueModel model, ShopContext context, bool compareAsHtml = false)
    {
        if (model == null) throw new ArgumentNullException(nameof(model));
        if (string.IsNullOrEmpty(model.Value)) return;
        var info = ShopOptionValueInfo.GetByKey(model.Key);
        if (info == null || string.IsNullOrEmpty(info.DefaultValue)) return;
        var typed = info.ToTyped(model.Value);
        string text(string value) => compareAsHtml ? System.Text.RegularExpressions.Regex.Replace(value, @"\s+", " ").Trim() : value;
        if (typed is bool or int ? Equals(typed, info.GetDefaultValue()) : string.Equals(text(model.Value!), text(info.DefaultValue), StringComparison.Ordinal))
        {
            model.Value = null;
        }
    }
}
