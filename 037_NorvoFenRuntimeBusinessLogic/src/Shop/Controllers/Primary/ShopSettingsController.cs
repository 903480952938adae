using System.Security.Cryptography;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>
/// The shop's switches (kept in the project's dynamic settings: "shop-enable",
/// "shop-was-ever-enabled", "shop-attributes-enable", "shop-api-key") and its settings row.
/// </summary>
public class ShopSettingsController : ShopControllerBase<ShopSettingsModel>
{
    public ShopSettingsController(ShopContext context) : base(context)
    {
    }

    /// <summary>
    /// Set by the program's host from its licence: true when the licence holds the full online
    /// shop (several legal entities, attributes). Without it, only the simple shop is allowed.
    /// </summary>
    public static Func<bool>? FullOnlineShopLicenseChecker { get; set; }

    protected override string TableName => ShopTables.Settings;

    public bool WantOnlineShop
    {
        get => getBool("shop-enable");
        set
        {
            Context.Project.CheckThrowCanStoreSettings();
            setBool("shop-enable", value);
            if (value) setBool("shop-was-ever-enabled", true);
        }
    }

    public bool WasEverEnabled => getBool("shop-was-ever-enabled");

    public bool WantOnlineShopAttributes => getBool("shop-attributes-enable");

    public bool AllowOnlySimpleOnlineShop => FullOnlineShopLicenseChecker?.Invoke() != true;

    public bool CalculatedUseSimpleOnlineShop => AllowOnlySimpleOnlineShop;

    /// <summary>The key with which the remote shop's web API accepts the program's calls.</summary>
    public string? ServerApiKey => Context.Project.SettingsDynamic.RetrieveValue("shop-api-key", null)?.ToString();

    public string GenerateNewServerApiKey()
    {
        Context.Project.CheckThrowCanStoreSettings();
        var bytes = new byte[24];
        using (var random = RandomNumberGenerator.Create()) random.GetBytes(bytes);
        var key = string.Concat(bytes.Select(b => b.ToString("x2")));
        Context.Project.SettingsDynamic.PersistValue("shop-api-key", key);
        Context.Project.SettingsDynamic.Flush();
        return key;
    }

    /// <summary>The settings row (a new, initialized one while none is stored), with the simple shop's legal entity.</summary>
    public ShopEnrichedSettingsModel GetSettings(bool readCache = true)
    {
        var simple = CalculatedUseSimpleOnlineShop;
        var legalEntities = new ShopLegalEntityController(Context);
        return new ShopEnrichedSettingsModel
        {
            CoreModel = GetAll(readCache).FirstOrDefault() ?? new ShopSettingsModel().Initialize(),
            IsSimpleShopMode = simple,
            SimpleModeLegalEntity = simple ? legalEntities.GetDefaultEntity() ?? new ShopLegalEntityModel().Initialize(Context) : null,
        };
    }

    /// <summary>The language codes of the legal entities, the default language first.</summary>
    public string[] GetAllLanguageCodes()
    {
        var legalEntities = new ShopLegalEntityController(Context);
        return new[] { legalEntities.DefaultLanguageCode }
            .Concat(legalEntities.GetAll().Select(e => e.LanguageCode))
            .Where(c => !string.IsNullOrWhiteSpace(c))
            .Select(c => c.ToUpperInvariant())
            .Distinct()
            .ToArray();
    }

    protected override void Validate(ShopSettingsModel item)
    {
        // One row only: a second settings object takes the place of the stored one.
        if ((item.Id ?? 0) <= 0 && GetAll().FirstOrDefault() is { } stored) item.Id = stored.Id;
        if (item.ShopInvoiceNumberOffset < 0) throw new InvalidOperationException("Der Rechnungsnummern-Versatz darf nicht negativ sein.");
    }

    private bool getBool(string key) =>
        Context.Project.SettingsDynamic.RetrieveValue(key, null) switch
        {
            bool b => b,
            null => false,
            var value => value.ToString()!.Trim() is var text && (bool.TryParse(text, out var parsed) ? parsed : text == "1"),
        };

    private void setBool(string key, bool value)
    {
        Context.Project.SettingsDynamic.PersistValue(key, value);
        Context.Project.SettingsDynamic.Flush();
    }
}
