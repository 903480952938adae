using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>
/// One shipment cost of a set, as the list shows it: its range (order price or weight) and what it costs.
/// </summary>
public sealed class ShopShipmentCostViewModel
{
    public ShopShipmentCostViewModel(ShopShipmentCostModel model, ShopLegalEntityModel? entity)
    {
        Model = model ?? throw new ArgumentNullException(nameof(model));
        Kind = model.Kind == ShopShipmentCostKind.WeightBased ? "Gewicht" : "Bestellwert";
        Value = model.Kind == ShopShipmentCostKind.WeightBased
            ? $"{ShopViewModelFormat.Number(model.StartWeight, entity, 3)} – {ShopViewModelFormat.Number(model.EndWeight, entity, 3)} kg"
            : $"{ShopViewModelFormat.Amount(model.StartOrderPrice, ShopAmountMode.Absolute, entity)} – {ShopViewModelFormat.Amount(model.EndOrderPrice, ShopAmountMode.Absolute, entity)}";
        Amount = model.IsFreeShipping ? "versandkostenfrei" : ShopViewModelFormat.Amount(model.Amount, model.AmountMode, entity);
    }

    public ShopShipmentCostModel Model { get; }

    public string? Name => Model.Name;

    /// <summary>What the range is of: "Bestellwert" or "Gewicht".</summary>
    public string Kind { get; }

    /// <summary>The range the cost applies to.</summary>
    public string Value { get; }

    public string Amount { get; }

    public string IsActive => ShopViewModelFormat.YesNo(Model.IsActive);
}
