using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>A payment method of a legal entity, as the list shows it.</summary>
public sealed class ShopPaymentMethodViewModel
{
    public ShopPaymentMethodViewModel(ShopPaymentMethodModel model, ShopContext? context)
    {
        Model = model ?? throw new ArgumentNullException(nameof(model));
        var entity = model.LegalEntity ?? ShopViewModelFormat.DefaultEntity(context);
        Amount = ShopViewModelFormat.Amount(model.Amount, model.AmountMode, entity);
    }

    public ShopPaymentMethodModel Model { get; }

    public string? Name => Model.Name;

    public string Type => Model.Type.ToString();

    public string IsActive => ShopViewModelFormat.YesNo(Model.IsActive);

    /// <summary>The fee for the method, in the legal entity's currency or as a percentage.</summary>
    public string Amount { get; }

    public string FilterSearchString => $"{Name} {Type} {Amount}";
}
