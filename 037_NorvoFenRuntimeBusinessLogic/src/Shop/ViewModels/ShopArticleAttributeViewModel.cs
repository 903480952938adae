using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>An attribute of an attribute set, as the list shows it (its name in the default language).</summary>
public sealed class ShopArticleAttributeViewModel
{
    public ShopArticleAttributeViewModel(ShopArticleAttributeModel model, ShopContext? context)
    {
        Model = model ?? throw new ArgumentNullException(nameof(model));
        var code = ShopViewModelFormat.LanguageCode(context, null);
        Name = (model.Languages?.FirstOrDefault(l => string.Equals(l.LanguageCode, code, StringComparison.OrdinalIgnoreCase))
                ?? model.Languages?.FirstOrDefault())?.Name;
    }

    public ShopArticleAttributeModel Model { get; }

    public string? Name { get; }

    public string Type => Model.Type.ToString();

    public string FilterSearchString => $"{Name} {Type}";
}

/// <summary>An attribute set, as the list shows it.</summary>
public sealed class ShopArticleAttributeSetViewModel
{
    public ShopArticleAttributeSetViewModel(ShopArticleAttributeSetModel model)
    {
        Model = model ?? throw new ArgumentNullException(nameof(model));
    }

    public ShopArticleAttributeSetModel Model { get; }

    public string? Name => Model.Name;

    public string FilterSearchString => Name ?? string.Empty;
}
