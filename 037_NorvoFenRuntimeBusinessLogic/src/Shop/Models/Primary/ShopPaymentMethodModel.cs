using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>A payment method of a legal entity ([ShopPaymentMethod], parent: the legal entity), with its fee and the provider's access data.</summary>
public partial class ShopPaymentMethodModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public int LegalEntityId { get; set; }

    [JsonIgnore]
    public ShopLegalEntityModel? LegalEntity { get; set; }

    public ShopPaymentMethod Type { get; set; }

    public string? Name { get; set; }

    public bool IsActive { get; set; } = true;

    public int OrderPosition { get; set; }

    public int VatFactorToUse { get; set; }

    /// <summary>The fee of the payment method (as money or as a percentage of the order).</summary>
    public decimal Amount { get; set; }

    public ShopAmountMode AmountMode { get; set; } = ShopAmountMode.Absolute;

    public string? AdditionalDetails { get; set; }

    public string? PaymentInstructions { get; set; }

    public string? PayPalApiUserName { get; set; }

    public string? PayPalApiPassword { get; set; }

    public string? PayPalSignature { get; set; }

    public string? StripePublicApiKey { get; set; }

    public string? StripeApiKey { get; set; }

    public string? InvoiceIban { get; set; }

    public string? InvoiceBic { get; set; }

    public string? InvoiceBankName { get; set; }

    public int InvoiceDueDays { get; set; }

    public ShopPaymentMethodModel Initialize(ShopLegalEntityModel legalEntity, ShopContext context)
    {
        LegalEntity = legalEntity;
        LegalEntityId = legalEntity.Id ?? 0;
        return this;
    }
}
