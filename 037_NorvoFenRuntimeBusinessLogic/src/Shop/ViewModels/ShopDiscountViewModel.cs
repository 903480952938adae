using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>A voucher, as the list shows it; the amount is the one for the default legal entity's currency.</summary>
public sealed class ShopDiscountViewModel
{
    public ShopDiscountViewModel(ShopDiscountModel model, ShopContext? context)
    {
        Model = model ?? throw new ArgumentNullException(nameof(model));
        var entity = ShopViewModelFormat.DefaultEntity(context);
        var amount = model.Languages?.FirstOrDefault(l => string.Equals(l.LanguageCode, entity.LanguageCode, StringComparison.OrdinalIgnoreCase))
                     ?? model.Languages?.FirstOrDefault();
        AmountIntelli = amount == null ? null : ShopViewModelFormat.Amount(amount.Amount, model.AmountMode, entity);
    }

    public ShopDiscountModel Model { get; }

    public string? Code => Model.Code;

    /// <summary>The first day of validity; empty when not limited.</summary>
    public string From => Model.LimitValidFrom ? ShopViewModelFormat.Date(Model.ValidFrom) : string.Empty;

    /// <summary>The last day of validity; empty when not limited.</summary>
    public string Until => Model.LimitValidUntil ? ShopViewModelFormat.Date(Model.ValidUntil) : string.Empty;

    /// <summary>The amount for the default currency, or the percentage.</summary>
    public string? AmountIntelli { get; }

    public string IsActive => ShopViewModelFormat.YesNo(Model.IsActive);
}
