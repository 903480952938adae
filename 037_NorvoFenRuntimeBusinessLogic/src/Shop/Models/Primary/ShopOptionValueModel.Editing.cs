using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

// The option value editors of the main program call these on the model.
public partial class ShopOptionValueModel
{
    /// <summary>Gives the model the key's spelling of the known option (refuses an unknown key).</summary>
    public ShopOptionValueModel Initialize(ShopContext context) => ShopOptionValueModelRules.Initialize(this, context);

    /// <summary>Drops the own value when it is the option's default; <paramref name="compareAsHtml"/> ignores differences in white space.</summary>
    public void CheckResetIfDefault(ShopContext context, bool compareAsHtml = false) => ShopOptionValueModelRules.CheckResetIfDefault(this, context, compareAsHtml);
}
