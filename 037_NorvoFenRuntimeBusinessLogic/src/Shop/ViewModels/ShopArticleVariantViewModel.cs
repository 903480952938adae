using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>A variant of an article, as the list shows it: its option values ("Rot / XL"), price of the default legal entity, EAN, weight.</summary>
public sealed class ShopArticleVariantViewModel
{
    public ShopArticleVariantViewModel(ShopArticleVariantModel model, ShopContext? context, bool useFallback = true)
    {
        Model = model ?? throw new ArgumentNullException(nameof(model));
        var entity = ShopViewModelFormat.DefaultEntity(context);
        Options = string.Join(" / ", (model.OptionValues ?? new List<ShopArticleOptionValueModel>())
            .Select(v => new ShopArticleOptionValueViewModel(v, context, entity.LanguageCode, useFallback).Value)
            .Where(v => !string.IsNullOrEmpty(v)));
        var price = ShopArticleOptionValueViewModel.Pick(model.Languages, entity.LanguageCode, useFallback);
        Price = price == null ? null : ShopViewModelFormat.Amount(price.Price, ShopAmountMode.Absolute, entity);
        Weight = ShopViewModelFormat.Number(model.Weight, entity, 3) + " kg";
    }

    public ShopArticleVariantModel Model { get; }

    public string Options { get; }

    public string? Price { get; }

    public string? Ean => Model.Ean;

    public string Weight { get; }
}
