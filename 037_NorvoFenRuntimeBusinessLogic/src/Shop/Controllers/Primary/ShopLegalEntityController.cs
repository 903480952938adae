using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The shop's legal entities; the first one (lowest ID) is the default.</summary>
public class ShopLegalEntityController : ShopControllerBase<ShopLegalEntityModel>
{
    public ShopLegalEntityController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.LegalEntity;

    public ShopLegalEntityModel? GetLegalEntityById(int id) => GetById(id);

    public ShopLegalEntityModel? GetDefaultEntity() => GetAll().FirstOrDefault();

    public int CountAllLegelEntities() => Storage.Count(TableName);

    /// <summary>The legal entities with their payment methods and shipment cost sets (with their costs).</summary>
    public ShopLegalEntityModel[] GetAllForAutomation()
    {
        var paymentMethods = new ShopPaymentMethodController(Context).GetAll();
        var shipmentCostSets = new ShopShipmentCostSetController(Context).GetAllForAutomation();
        var entities = GetAll();
        foreach (var entity in entities)
        {
            entity.PaymentMethods = paymentMethods.Where(p => p.LegalEntityId == entity.Id).OrderBy(p => p.OrderPosition).ToList();
            entity.ShipmentCostSets = shipmentCostSets.Where(s => s.LegalEntityId == entity.Id).OrderBy(s => s.OrderPosition).ToList();
            foreach (var p in entity.PaymentMethods) p.LegalEntity = entity;
            foreach (var s in entity.ShipmentCostSets) s.LegalEntity = entity;
        }

        return entities;
    }

    /// <summary>Makes sure the shop has a legal entity: one from the project's shop defaults when none is stored.</summary>
    public ShopLegalEntityModel EnsureLegalEntitesSetUp()
    {
        if (GetDefaultEntity() is { } existing) return existing;
        var entity = new ShopLegalEntityModel { Name = new ShopSettingsController(Context).GetSettings().CoreModel.ShopName }.Initialize(Context);
        Store(entity);
        return entity;
    }

    public string DefaultLanguageCode => GetDefaultEntity()?.LanguageCode ?? new ShopLegalEntityModel().Initialize(Context).LanguageCode;

    public string DefaultCurrencyCode => GetDefaultEntity()?.CurrencyCode ?? new ShopLegalEntityModel().Initialize(Context).CurrencyCode;

    public string DefaultDecimalSeparator => GetDefaultEntity()?.DecimalSeparator ?? new ShopLegalEntityModel().Initialize(Context).DecimalSeparator;

    public string DefaultThousandsSeparator => GetDefaultEntity()?.ThousandsSeparator ?? new ShopLegalEntityModel().Initialize(Context).ThousandsSeparator;

    /// <summary>The first (standard) VAT rate of the default legal entity.</summary>
    public decimal DefaultVatFactor1 => (GetDefaultEntity() ?? new ShopLegalEntityModel().Initialize(Context)).GetVatFactors().FirstOrDefault();

    protected override void Validate(ShopLegalEntityModel item)
    {
        if (string.IsNullOrWhiteSpace(item.LanguageCode)) throw new InvalidOperationException("Bitte geben Sie einen Sprach-Code für den Shop-Mandanten an.");
        if (string.IsNullOrWhiteSpace(item.CurrencyCode)) throw new InvalidOperationException("Bitte geben Sie einen Währungs-Code für den Shop-Mandanten an.");
        item.LanguageCode = item.LanguageCode.Trim().ToUpperInvariant();
        item.CurrencyCode = item.CurrencyCode.Trim().ToUpperInvariant();
        item.SetVatFactors(item.VatFactors ?? new List<decimal>());
    }

    protected override void OnDeleting(ShopLegalEntityModel item)
    {
        var id = item.Id!.Value;
        foreach (var set in new ShopShipmentCostSetController(Context).GetAll().Where(s => s.LegalEntityId == id))
        {
            new ShopShipmentCostSetController(Context).Delete(set);
        }

        Storage.DeleteByParent(ShopTables.PaymentMethod, id);
    }
}
