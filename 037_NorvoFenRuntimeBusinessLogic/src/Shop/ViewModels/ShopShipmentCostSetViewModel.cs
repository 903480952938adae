using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>A set of shipment costs of a legal entity, as the list shows it.</summary>
public sealed class ShopShipmentCostSetViewModel
{
    public ShopShipmentCostSetViewModel(ShopShipmentCostSetModel model)
    {
        Model = model ?? throw new ArgumentNullException(nameof(model));
    }

    public ShopShipmentCostSetModel Model { get; }

    public string? Name => Model.Name;

    public string IsActive => ShopViewModelFormat.YesNo(Model.IsActive);

    /// <summary>The countries the set applies to ("alle" for the catch-all set).</summary>
    public string Countries => Model.IsCatchAllCountries ? "alle" : string.Join(", ", Model.CountryCodes ?? new List<string>());
}
