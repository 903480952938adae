using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>An option of an article (e.g. "Farbe") with its values, as the list shows it, in one language.</summary>
public sealed partial class ShopArticleOptionViewModel
{
    public ShopArticleOptionViewModel(ShopArticleOptionModel model, ShopContext? context, string? languageCode = null, bool useFallback = true)
    {
        Model = model ?? throw new ArgumentNullException(nameof(model));
        var code = ShopViewModelFormat.LanguageCode(context, languageCode);
        Name = ShopArticleOptionValueViewModel.Pick(model.Languages, code, useFallback)?.Name ?? string.Empty;
        Values = string.Join(", ", (model.Values ?? new List<ShopArticleOptionValueModel>())
            .OrderBy(v => v.OrderPosition).ThenBy(v => v.Id ?? 0)
            .Select(v => new ShopArticleOptionValueViewModel(v, context, code, useFallback).Value)
            .Where(v => !string.IsNullOrEmpty(v)));
    }

    public ShopArticleOptionModel Model { get; }

    public string Name { get; }

    /// <summary>The option's values, one after the other ("Rot, Grün").</summary>
    public string Values { get; }

    public override string ToString() => Name;
}

/// <summary>A value of an article option (e.g. "Rot"), in one language; the option lists and choices show its text.</summary>
public sealed partial class ShopArticleOptionValueViewModel
{
    public ShopArticleOptionValueViewModel(ShopArticleOptionValueModel model, ShopContext? context, string? languageCode = null, bool useFallback = true)
    {
        Model = model ?? throw new ArgumentNullException(nameof(model));
        Value = Pick(model.Languages, ShopViewModelFormat.LanguageCode(context, languageCode), useFallback)?.Value;
    }

    public ShopArticleOptionValueModel Model { get; }

    public string? Value { get; }

    public override string ToString() => Value ?? string.Empty;

    /// <summary>The entry of the code; with <paramref name="useFallback"/> else the first one.</summary>
    internal static T? Pick<T>(IEnumerable<T>? languages, string? code, bool useFallback) where T : class, IShopLanguageEntry
    {
        var list = languages?.ToList() ?? new List<T>();
        return list.FirstOrDefault(l => string.Equals(l.LanguageCode, code, StringComparison.OrdinalIgnoreCase))
               ?? (useFallback ? list.FirstOrDefault() : null);
    }
}
