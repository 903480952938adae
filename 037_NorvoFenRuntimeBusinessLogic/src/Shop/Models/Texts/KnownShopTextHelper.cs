using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;

/// <summary>
/// The catalogue of the shop's known texts: the one installed with the shop's files
/// (<c>ShopFiles/Content/shop-texts.json</c>, a JSON array of <see cref="ShopTextInfo"/>), else the one
/// built in here.
/// </summary>
public static class KnownShopTextHelper
{
    public const string CatalogueFileName = @"shop-texts.json";

    public static ShopTextInfo[] GetAllInfos(IGlobalFolderEnvironment? environment)
    {
        var file = environment?.FolderStorageManager is { } folders
            ? new FileInfo(Path.Combine(folders.ShopFilesFolder.FullName, @"Content", CatalogueFileName))
            : null;
        if (file is { Exists: true })
        {
            var installed = JsonConvert.DeserializeObject<ShopTextInfo[]>(File.ReadAllText(file.FullName), new StringEnumConverter());
            if (installed is { Length: > 0 }) return installed;
        }

        return BuiltIn();
    }

    /// <summary>The known text of that key (case-insensitive); null when there is none.</summary>
    public static ShopTextInfo? GetInfo(IGlobalFolderEnvironment? environment, string? key) =>
        GetAllInfos(environment).FirstOrDefault(i => string.Equals(i.Key, key?.Trim(), StringComparison.OrdinalIgnoreCase));

    private static ShopTextInfo[] BuiltIn() => new[]
    {
        text(@"basket-title", @"Warenkorb", @"Überschrift des Warenkorbs", ShopTextKind.SingleLine, @"Warenkorb", @"Shopping cart"),
        text(@"basket-empty", @"Warenkorb", @"Hinweis bei leerem Warenkorb", ShopTextKind.MultiLineHtml, @"<p>Ihr Warenkorb ist leer.</p>", @"<p>Your shopping cart is empty.</p>"),
        text(@"add-to-basket", @"Artikel", @"Schaltfläche „In den Warenkorb“", ShopTextKind.SingleLine, @"In den Warenkorb", @"Add to cart"),
        text(@"price-incl-vat", @"Artikel", @"Hinweis zur Mehrwertsteuer", ShopTextKind.SingleLine, @"inkl. MwSt., zzgl. Versand", @"incl. VAT, plus shipping"),
        text(@"out-of-stock", @"Artikel", @"Hinweis bei ausverkauftem Artikel", ShopTextKind.SingleLine, @"Zurzeit nicht lieferbar", @"Currently out of stock"),
        text(@"checkout-order-button", @"Bestellung", @"Schaltfläche zum Bestellen", ShopTextKind.SingleLine, @"Zahlungspflichtig bestellen", @"Place binding order"),
        text(@"order-confirmation-email", @"E-Mail", @"Text der Bestellbestätigung", ShopTextKind.MultiLineHtmlSource, @"<p>Vielen Dank für Ihre Bestellung.</p>", @"<p>Thank you for your order.</p>"),
        text(@"script-quantity-invalid", @"Skripte", @"Meldung bei ungültiger Menge", ShopTextKind.ScriptTextsPkgResources, @"Bitte geben Sie eine gültige Menge ein.", @"Please enter a valid quantity."),
    };

    private static ShopTextInfo text(string key, string category, string description, ShopTextKind kind, string german, string english) => new()
    {
        Key = key,
        Category = category,
        Description = description,
        Kind = kind,
        DefaultValues = { new ShopTextDefaultValue(@"DE", german), new ShopTextDefaultValue(@"EN", english) },
    };
}
