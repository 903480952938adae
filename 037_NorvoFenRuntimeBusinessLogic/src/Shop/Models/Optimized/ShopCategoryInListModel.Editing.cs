using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;

public sealed partial class ShopCategoryInListModel
{
    /// <summary>Takes the name and description of the edited category, in the default language as the tree shows them.</summary>
    public void CopyNameFrom(ShopCategoryModel category, ShopContext context)
    {
        if (category == null) throw new ArgumentNullException(nameof(category));
        var entry = category.GetLanguage(new ShopLegalEntityController(context).DefaultLanguageCode, context, null, true);
        Name = entry.Name;
        Description = entry.Description;
    }
}
