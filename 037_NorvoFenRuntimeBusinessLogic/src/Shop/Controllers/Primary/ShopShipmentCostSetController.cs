using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The shipment cost sets of the legal entities.</summary>
public partial class ShopShipmentCostSetController : ShopControllerBase<ShopShipmentCostSetModel>
{
    public ShopShipmentCostSetController(ShopContext shopContext) : base(shopContext)
    {
    }

    protected override string TableName => ShopTables.ShipmentCostSet;

    protected override int GetParentId(ShopShipmentCostSetModel item) => Normalize(item.LegalEntityId > 0 ? item.LegalEntityId : item.LegalEntity?.Id);

    /// <summary>The sets, each with its legal entity and its costs.</summary>
    public ShopShipmentCostSetModel[] GetAllForAutomation()
    {
        var entities = new ShopLegalEntityController(Context).GetAll();
        var costs = new ShopShipmentCostController(Context).GetAll();
        var sets = GetAll();
        foreach (var set in sets)
        {
            set.LegalEntity = entities.FirstOrDefault(e => e.Id == set.LegalEntityId);
            set.ShipmentCosts = costs.Where(c => c.ShipmentCostSetId == set.Id).OrderBy(c => c.OrderPosition).ToList();
            foreach (var cost in set.ShipmentCosts) cost.ShipmentCostSet = set;
        }

        return sets;
    }

    protected override void Validate(ShopShipmentCostSetModel item)
    {
        if (item.LegalEntityId <= 0) item.LegalEntityId = item.LegalEntity?.Id ?? 0;
        if (new ShopLegalEntityController(Context).GetLegalEntityById(Normalize(item.LegalEntityId)) == null)
        {
            throw new InvalidOperationException("Das Versandkosten-Set gehört zu keinem bestehenden Shop-Mandanten.");
        }

        item.CountryCodes = (item.CountryCodes ?? new List<string>()).Select(c => c.Trim().ToUpperInvariant()).Where(c => c.Length > 0).Distinct().ToList();
    }

    protected override void OnDeleting(ShopShipmentCostSetModel item) => Storage.DeleteByParent(ShopTables.ShipmentCost, item.Id!.Value);
}

/// <summary>The costs of the shipment cost sets.</summary>
public class ShopShipmentCostController : ShopControllerBase<ShopShipmentCostModel>
{
    public ShopShipmentCostController(ShopContext shopContext) : base(shopContext)
    {
    }

    protected override string TableName => ShopTables.ShipmentCost;

    /// <summary>The costs of all sets, each with its set (and the set's legal entity).</summary>
    public ShopShipmentCostModel[] GetAllForAutomation() =>
        new ShopShipmentCostSetController(Context).GetAllForAutomation().SelectMany(set => set.ShipmentCosts).ToArray();

    protected override int GetParentId(ShopShipmentCostModel item) => Normalize(item.ShipmentCostSetId > 0 ? item.ShipmentCostSetId : item.ShipmentCostSet?.Id);

    protected override void Validate(ShopShipmentCostModel item)
    {
        if (item.ShipmentCostSetId <= 0) item.ShipmentCostSetId = item.ShipmentCostSet?.Id ?? 0;
        if (!Storage.Exists(ShopTables.ShipmentCostSet, Normalize(item.ShipmentCostSetId)))
        {
            throw new InvalidOperationException("Die Versandkosten gehören zu keinem bestehenden Versandkosten-Set.");
        }

        if (item.Amount < 0) throw new InvalidOperationException("Der Versandkosten-Betrag darf nicht negativ sein.");
    }
}
