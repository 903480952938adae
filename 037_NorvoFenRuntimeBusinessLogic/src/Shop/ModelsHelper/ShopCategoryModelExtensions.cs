using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>The category's language entries as the main program's pickers call them by this class's name.</summary>
public static class ShopCategoryModelExtensions
{
    /// <summary>The entry for the language (a new, empty one is added when there is none).</summary>
    public static ShopCategoryLanguageModel GetLanguage(this ShopCategoryModel category, string languageCode, ShopContext context) =>
        (category ?? throw new ArgumentNullException(nameof(category))).GetLanguage(languageCode, context);
}
