using NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// How the shop tools store option values (the text form the option's kind keeps, compared with
/// what is stored) and how they space the order positions of article options.
/// </summary>
public sealed partial class ProjectReadService
{
    /// <summary>Order positions of options and variants go in steps of ten, so that one can be put between two.</summary>
    private const int ShopArticleOptionOrderStep = 10;

    /// <summary>The text to store for a given value (null: the default applies again).</summary>
    private static string? NormalizeShopOptionValueForStorage(ShopOptionValueInfo info, string? value, bool resetToDefault) =>
        resetToDefault ? null : ConvertShopOptionValueInput(info, value ?? string.Empty);

    /// <summary>The stored text of a typed value, to compare it with a normalized input.</summary>
    private static string? NormalizeGivenShopOptionValueRawForComparison(ShopOptionValueInfo info, object? typedValue) =>
        info.ToRaw(typedValue);

    /// <summary>The typed value of a normalized input text, as the option model takes it.</summary>
    private static object? NormalizeGivenShopOptionValueRaw(ShopOptionValueInfo info, string? normalizedValue) =>
        info.ToTyped(normalizedValue);
}
