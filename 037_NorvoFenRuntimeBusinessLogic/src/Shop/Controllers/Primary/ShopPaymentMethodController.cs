using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The payment methods of the legal entities.</summary>
public class ShopPaymentMethodController : ShopControllerBase<ShopPaymentMethodModel>
{
    public ShopPaymentMethodController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.PaymentMethod;

    protected override int GetParentId(ShopPaymentMethodModel item) => Normalize(item.LegalEntityId > 0 ? item.LegalEntityId : item.LegalEntity?.Id);

    /// <summary>The payment methods, each with its legal entity.</summary>
    public ShopPaymentMethodModel[] GetAllForAutomation()
    {
        var entities = new ShopLegalEntityController(Context).GetAll();
        var methods = GetAll();
        foreach (var method in methods) method.LegalEntity = entities.FirstOrDefault(e => e.Id == method.LegalEntityId);
        return methods;
    }

    protected override void Validate(ShopPaymentMethodModel item)
    {
        if (item.LegalEntityId <= 0) item.LegalEntityId = item.LegalEntity?.Id ?? 0;
        if (new ShopLegalEntityController(Context).GetLegalEntityById(Normalize(item.LegalEntityId)) == null)
        {
            throw new InvalidOperationException("Die Zahlungsart gehört zu keinem bestehenden Shop-Mandanten.");
        }

        if (item.Amount < 0) throw new InvalidOperationException("Die Gebühr der Zahlungsart darf nicht negativ sein.");
    }
}
