using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>The shop's own settings ([ShopSettings], one row): owner, invoices, stock, spam protection.</summary>
public partial class ShopSettingsModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public string? ShopName { get; set; }

    public string? EMailAddress { get; set; }

    public string? OwnerPostalAddressMultiLine { get; set; }

    public string? OwnerPostalAddressSingleLine { get; set; }

    /// <summary>The password of the remote shop's backend (its web API).</summary>
    public string? BackendPassword { get; set; }

    public string? ShopPdfInvoice { get; set; }

    public string? ShopInvoiceLogoImage { get; set; }

    public int ShopInvoiceNumberOffset { get; set; }

    public bool UseStockManagement { get; set; }

    public bool AllowOrdersWithZeroInStock { get; set; } = true;

    public bool ShowHelpMenu { get; set; } = true;

    public string? ReCaptchaWebsiteKey { get; set; }

    public string? ReCaptchaSecretKey { get; set; }

    /// <summary>A new settings row: stock management off, orders with zero stock allowed, help menu shown.</summary>
    public ShopSettingsModel Initialize()
    {
        UseStockManagement = false;
        AllowOrdersWithZeroInStock = true;
        ShowHelpMenu = true;
        ShopInvoiceNumberOffset = 0;
        return this;
    }
}
