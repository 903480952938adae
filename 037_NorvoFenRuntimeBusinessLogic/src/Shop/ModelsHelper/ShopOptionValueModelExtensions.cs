using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>The option value rules as the main program's editors call them by this class's name.</summary>
public static class ShopOptionValueModelExtensions
{
    public static ShopOptionValueModel Initialize(this ShopOptionValueModel model, ShopContext context) => model.Initialize(context);

    public static void CheckResetIfDefault(this ShopOptionValueModel model, ShopContext context, bool compareAsHtml = false) =>
        model.CheckResetIfDefault(context, compareAsHtml);
}
