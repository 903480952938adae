using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>The article's text rules as the main program's editors import them by this class's name.</summary>
public static class ShopArticleModelExtensions
{
    public static MultiLanguageTextGroup ToMultiLanguageText(this ShopArticleModel model, ShopContext? context = null) =>
        model.ToMultiLanguageText(context);

    public static void FromMultiLanguageText(this ShopArticleModel model, MultiLanguageTextGroup group, ShopContext context) =>
        model.FromMultiLanguageText(group, context);
}
