using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>
/// The shipment costs of a legal entity for some countries (or all others: catch-all)
/// ([ShopShipmentCostSet], parent: the legal entity); its costs are rows of [ShopShipmentCost].
/// </summary>
public partial class ShopShipmentCostSetModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public int LegalEntityId { get; set; }

    [JsonIgnore]
    public ShopLegalEntityModel? LegalEntity { get; set; }

    public string? Name { get; set; }

    public bool IsActive { get; set; } = true;

    public int OrderPosition { get; set; }

    public int VatFactorToUse { get; set; }

    public bool IsCatchAllCountries { get; set; }

    public List<string> CountryCodes { get; set; } = new();

    [JsonIgnore]
    public List<ShopShipmentCostModel> ShipmentCosts { get; set; } = new();

    public ShopShipmentCostSetModel Initialize(ShopLegalEntityModel legalEntity, ShopContext context)
    {
        LegalEntity = legalEntity;
        LegalEntityId = legalEntity.Id ?? 0;
        return this;
    }
}

/// <summary>One cost of a shipment cost set: an amount for orders within a price or weight range ([ShopShipmentCost], parent: the set).</summary>
public partial class ShopShipmentCostModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public int ShipmentCostSetId { get; set; }

    [JsonIgnore]
    public ShopShipmentCostSetModel? ShipmentCostSet { get; set; }

    public string? Name { get; set; }

    public ShopShipmentCostKind Kind { get; set; }

    public bool IsActive { get; set; } = true;

    public int OrderPosition { get; set; }

    public decimal Amount { get; set; }

    public ShopAmountMode AmountMode { get; set; } = ShopAmountMode.Absolute;

    public bool IsFreeShipping { get; set; }

    public decimal StartOrderPrice { get; set; }

    public decimal EndOrderPrice { get; set; }

    public decimal StartWeight { get; set; }

    public decimal EndWeight { get; set; }

    public ShopShipmentCostModel Initialize(ShopShipmentCostKind kind, ShopShipmentCostSetModel shipmentCostSet, WebProject project)
    {
        Kind = kind;
        ShipmentCostSet = shipmentCostSet;
        ShipmentCostSetId = shipmentCostSet.Id ?? 0;
        return this;
    }
}
