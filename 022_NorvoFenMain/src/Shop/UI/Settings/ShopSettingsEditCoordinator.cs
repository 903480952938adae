/*
 * Moves shop settings between the stored models and the form edit models, and saves them. Load
 * reads the enriched settings through ShopSettingsController. Each Create*EditModel copies stored
 * values into a form record. The matching Apply* method validates that record, trims text,
 * normalizes object IDs and writes the result back onto the same model or legal entity. A
 * ValidationException surfaces before any field is written. Store then persists the core model,
 * plus the legal entity in simple shop mode, and triggers bundle regeneration or a font check
 * depending on the flags it receives.
 */
using System.Globalization;
using System.Linq;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.UI.Settings;

internal sealed class ShopSettingsEditCoordinator
{
    /// <summary>
    /// webProject serves both the font check in Store and the asset lookup in normalizeImageOid;
    /// each operation builds a fresh controller over the shared shopContext.
    /// </summary>
    private readonly ShopContext shopContext;
    private readonly FolderScopeSearchContext folderScopeSearchContext;
    private readonly WebProject webProject;

    public ShopSettingsEditCoordinator(ShopContext shopContext, FolderScopeSearchContext folderScopeSearchContext, WebProject webProject)
    {
        this.shopContext = shopContext;
        this.folderScopeSearchContext = folderScopeSearchContext;
        this.webProject = webProject;
    }

    public ShopEnrichedSettingsModel Load()
    {
        return new ShopSettingsController(shopContext).GetSettings(true);
    }

    public string[] GetLanguageCodes()
    {
        return new ShopSettingsController(shopContext).GetAllLanguageCodes();
    }

    public ShopSettingsMainEditModel CreateMainEditModel(ShopEnrichedSettingsModel model)
    {
        // A missing CoreModel yields default values, so the form still opens for a shop without
        // saved settings. ShopPdfInvoice falls back to "manual-backend", and the password is shown
        // after Rot13Entschluesseln.
        var settings = model.CoreModel ?? new ShopSettingsModel();
        return new ShopSettingsMainEditModel
        {
            ShopName = settings.ShopName,
            OwnerPostalAddressSingleLine = settings.OwnerPostalAddressSingleLine,
            OwnerPostalAddressMultiLine = settings.OwnerPostalAddressMultiLine,
            EMailAddress = settings.EMailAddress,
            BackendPassword = settings.BackendPassword.Rot13Entschluesseln(),
            ShopPdfInvoice = settings.ShopPdfInvoice ?? "manual-backend",
            ShopInvoiceNumberOffset = settings.ShopInvoiceNumberOffset,
            ShopInvoiceLogoImage = settings.ShopInvoiceLogoImage
        };
    }

    public void ApplyMainEditModel(ShopEnrichedSettingsModel model, ShopSettingsMainEditModel editModel)
    {
        // Validation runs first, so an invalid form throws before CoreModel is created or any
        // field is overwritten.
        validateMainEditModel(editModel);

        model.CoreModel ??= new ShopSettingsModel();
        model.CoreModel.ShopName = editModel.ShopName?.Trim();
        model.CoreModel.OwnerPostalAddressSingleLine = editModel.OwnerPostalAddressSingleLine?.Trim();
        model.CoreModel.OwnerPostalAddressMultiLine = editModel.OwnerPostalAddressMultiLine?.Trim();
        model.CoreModel.EMailAddress = editModel.EMailAddress?.Trim();
        // The password is trimmed and then passed through Rot13Verschluesseln, mirroring the
        // Rot13Entschluesseln call in CreateMainEditModel.
        model.CoreModel.BackendPassword = (editModel.BackendPassword?.Trim()).Rot13Verschluesseln();
        model.CoreModel.ShopPdfInvoice = editModel.ShopPdfInvoice ?? "manual-backend";
        model.CoreModel.ShopInvoiceNumberOffset = editModel.ShopInvoiceNumberOffset;
        // Image references are resolved against the project's assets; see normalizeImageOid.
        model.CoreModel.ShopInvoiceLogoImage = normalizeImageOid(editModel.ShopInvoiceLogoImage);
    }

    public ShopSettingsOptionsEditModel CreateOptionsEditModel(ShopEnrichedSettingsModel model)
    {
        // Stored numeric values are cast to the two notice enums, and a null language falls back
        // to "de".
        var coreModel = model.CoreModel ?? new ShopSettingsModel();

        return new ShopSettingsOptionsEditModel
        {
            UseStockManagement = coreModel.UseStockManagement,
            AllowOrdersWithZeroInStock = coreModel.AllowOrdersWithZeroInStock,
            ShowHelpMenu = coreModel.ShowHelpMenu,
            ReCaptchaWebsiteKey = coreModel.ReCaptchaWebsiteKey,
            GuaranteeLabelsEnabled = coreModel.GuaranteeLabelsEnabled,
            LegalGuaranteeNoticePlacement = (LegalGuaranteeNoticePlacement)coreModel.LegalGuaranteeNoticePlacement,
            LegalGuaranteeNoticeDisplayMode = (LegalGuaranteeNoticeDisplayMode)coreModel.LegalGuaranteeNoticeDisplayMode,
            LegalGuaranteeNoticeFileOid = coreModel.LegalGuaranteeNoticeFileOid,
            LegalGuaranteeNoticeLanguageCode = coreModel.LegalGuaranteeNoticeLanguageCode ?? "de",
            ReCaptchaSecretKey = coreModel.ReCaptchaSecretKey
        };
    }

    public void ApplyOptionsEditModel(ShopEnrichedSettingsModel model, ShopSettingsOptionsEditModel editModel)
    {
        // Writes the stock, help-menu and reCAPTCHA values. Both keys are trimmed, and a null key
        // stays null.
        model.CoreModel ??= new ShopSettingsModel();
        model.CoreModel.UseStockManagement = editModel.UseStockManagement;
        model.CoreModel.AllowOrdersWithZeroInStock = editModel.AllowOrdersWithZeroInStock;
        model.CoreModel.ShowHelpMenu = editModel.ShowHelpMenu;
        model.CoreModel.ReCaptchaWebsiteKey = editModel.ReCaptchaWebsiteKey?.Trim();
        model.CoreModel.ReCaptchaSecretKey = editModel.ReCaptchaSecretKey?.Trim();
    }

    public ShopLegalEntityCoreEditModel CreateLegalEntityCoreEditModel(ShopLegalEntityModel legalEntity)
    {
        // VAT factors are stored as fractions and shown as percentages in the "0.##" invariant
        // format, joined with "; ". For example, 0.19 becomes "19" and 0.075 becomes "7.5".
        // parseVatFactors reads this text back.
        return new ShopLegalEntityCoreEditModel
        {
            Name = legalEntity.Name,
            LanguageCode = legalEntity.LanguageCode,
            CurrencyCode = legalEntity.CurrencyCode,
            DecimalSeparator = legalEntity.DecimalSeparator,
            ThousandsSeparator = legalEntity.ThousandsSeparator,
            VatFactorsPercentText = string.Join("; ", legalEntity.GetVatFactors().Select(static factor => (factor * 100).ToString("0.##", CultureInfo.InvariantCulture)))
        };
    }

    public void ApplyLegalEntityCoreEditModel(ShopLegalEntityModel legalEntity, ShopLegalEntityCoreEditModel editModel, bool isSimpleShop)
    {
        // In simple shop mode, name and language are neither validated nor written, so the legal
        // entity keeps its existing values for them.
        validateLegalEntityCoreEditModel(editModel, isSimpleShop);

        if (!isSimpleShop)
        {
            legalEntity.Name = editModel.Name?.Trim();
            legalEntity.LanguageCode = editModel.LanguageCode?.Trim();
        }
        legalEntity.CurrencyCode = editModel.CurrencyCode?.Trim();
        legalEntity.DecimalSeparator = editModel.DecimalSeparator?.Trim();
        legalEntity.ThousandsSeparator = editModel.ThousandsSeparator?.Trim();
        // The text is parsed a second time here; validation has already proved it yields at least
        // one factor.
        legalEntity.SetVatFactors(parseVatFactors(editModel.VatFactorsPercentText));
    }

    public ShopLegalEntityInvoiceEditModel CreateLegalEntityInvoiceEditModel(ShopLegalEntityModel legalEntity)
    {
        return new ShopLegalEntityInvoiceEditModel
        {
            EMailAttachment01FileOid = legalEntity.EMailAttachment01FileOid,
            EMailAttachment02FileOid = legalEntity.EMailAttachment02FileOid,
            AgbPageOid = legalEntity.AgbPageOid,
            RevocationPageOid = legalEntity.RevocationPageOid,
            ShipmentCostsPageOid = legalEntity.ShipmentCostsPageOid,
            PrivacyPageOid = legalEntity.PrivacyPageOid
        };
    }

    public void ApplyLegalEntityInvoiceEditModel(ShopLegalEntityModel legalEntity, ShopLegalEntityInvoiceEditModel editModel)
    {
        validateLegalEntityInvoiceEditModel(editModel);

        legalEntity.EMailAttachment01FileOid = normalizeFileOid(editModel.EMailAttachment01FileOid);
        legalEntity.EMailAttachment02FileOid = normalizeFileOid(editModel.EMailAttachment02FileOid);
        legalEntity.AgbPageOid = editModel.AgbPageOid;
        legalEntity.RevocationPageOid = editModel.RevocationPageOid;
        legalEntity.ShipmentCostsPageOid = editModel.ShipmentCostsPageOid;
        legalEntity.PrivacyPageOid = editModel.PrivacyPageOid;
    }

    public void Store(ShopSettingsEditStoreInformation information)
    {
        // ProtectStore wraps the writes. In simple shop mode, the single legal entity is stored
        // after the core settings, and EnsureLegalEntitesSetUp runs last.
        ShopStoreHelper.ProtectStore(() =>
        {
            new ShopSettingsController(shopContext).Store(information.Model.CoreModel);

            if (information.Model.IsSimpleShopMode)
            {
                new ShopLegalEntityController(shopContext).Store(information.Model.SimpleModeLegalEntity);
                new ShopLegalEntityController(shopContext).EnsureLegalEntitesSetUp();
            }
        });

        // The follow-up work runs only after the protected writes finish, and only when the
        // caller's flags report layout or font changes. Layout changes regenerate every bundle
        // with StoreInformation.All.
        if (information.WereLayoutValuesChanged)
        {
            new BundleRenderFileOperationenManager(folderScopeSearchContext, StoreInformation.All).ForceRegenerateAllBundles();
        }

        if (information.FontsChanged)
        {
            new FontsUsageController(webProject).CheckNotifyPossibleWebFontsChanged(false, true);
        }
    }

    /// <summary>
    /// These server-side checks run regardless of the form's data annotations. Each throws a
    /// ValidationException with a user-facing German message on the first failing field.
    /// </summary>
    private static void validateMainEditModel(ShopSettingsMainEditModel editModel)
    {
        if (string.IsNullOrWhiteSpace(editModel.ShopName))
        {
            throw new ValidationException("Bitte geben Sie einen Shop-Namen ein.");
        }
        if (!editModel.EMailAddress.IsValidEMailAddress())
        {
            throw new ValidationException("Bitte geben Sie eine gültige E-Mail-Adresse ein.");
        }
        if (string.IsNullOrWhiteSpace(editModel.BackendPassword))
        {
            throw new ValidationException("Bitte geben Sie ein Backend-Kennwort ein.");
        }
    }

    private static void validateLegalEntityCoreEditModel(ShopLegalEntityCoreEditModel editModel, bool isSimpleShop)
    {
        // Name and language are required only outside simple shop mode. Currency, decimal
        // separator and at least one accepted VAT rate are always required.
        if (!isSimpleShop && string.IsNullOrWhiteSpace(editModel.Name))
        {
            throw new ValidationException("Bitte geben Sie einen Mandanten-Namen ein.");
        }
        if (!isSimpleShop && string.IsNullOrWhiteSpace(editModel.LanguageCode))
        {
            throw new ValidationException("Bitte wählen Sie eine Sprache aus.");
        }
        if (string.IsNullOrWhiteSpace(editModel.CurrencyCode))
        {
            throw new ValidationException("Bitte geben Sie eine Währung ein.");
        }
        if (string.IsNullOrWhiteSpace(editModel.DecimalSeparator))
        {
            throw new ValidationException("Bitte geben Sie ein Dezimaltrennzeichen ein.");
        }
        // This check fails on empty text and also when IsSelectableVatFactor rejects every entered
        // rate.
        if (parseVatFactors(editModel.VatFactorsPercentText).Length == 0)
        {
            throw new ValidationException("Bitte geben Sie mindestens einen MwSt.-Satz ein.");
        }
    }

    /// <summary>
    /// Turns percentage text into fractions. Entries are split on semicolons, commas and spaces,
    /// parsed with invariant culture (exponents allowed), divided by 100 and filtered by
    /// IsSelectableVatFactor. For example, "19; 7" gives 0.19 and 0.07 if both are selectable.
    /// "7,5" splits into 7 and 5, so a decimal part needs a dot: "7.5" gives 0.075. Blank input
    /// returns an empty array.
    /// </summary>
    private static decimal[] parseVatFactors(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return [];
        }

        return value
                .Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(static part => ConvertHelper.ToDecimal(part, CultureInfo.InvariantCulture, NumberStyles.Number | NumberStyles.AllowExponent) / 100)
                .Where(static factor => factor.IsSelectableVatFactor())
                .ToArray();
    }

    private static void validateLegalEntityInvoiceEditModel(ShopLegalEntityInvoiceEditModel editModel)
    {
        if (!isCmsObjectOid(editModel.AgbPageOid))
        {
            throw new ValidationException("Bitte wählen Sie eine AGB-Seite aus.");
        }
        if (!isCmsObjectOid(editModel.RevocationPageOid))
        {
            throw new ValidationException("Bitte wählen Sie eine Widerrufs-Seite aus.");
        }
        if (!isCmsObjectOid(editModel.ShipmentCostsPageOid))
        {
            throw new ValidationException("Bitte wählen Sie eine Versandkosten-Seite aus.");
        }
        if (!string.IsNullOrEmpty(editModel.PrivacyPageOid) && !isCmsObjectOid(editModel.PrivacyPageOid))
        {
            throw new ValidationException("Bitte wählen Sie eine Datenschutz-Seite aus.");
        }
    }

    private static bool isCmsObjectOid(string? value)
    {
        // Only the prefix is tested, via StartsWithNoCase; the rest of the ID is not checked.
        return !string.IsNullOrWhiteSpace(value) && value.StartsWithNoCase("oid://");
    }

    /// <summary>
    /// Blank input becomes null. A value already detected as a file is rebuilt from its extracted
    /// name, and anything else is wrapped whole as a file object ID.
    /// </summary>
    private static string? normalizeFileOid(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        var objectType = WebHelper.DetectObjectType(value, out var name);
        return objectType == ObjectType.File
                ? WebHelper.BuildObjectIDString(name, ObjectType.File)
                : WebHelper.BuildObjectIDString(value, ObjectType.File);
    }

    /// <summary>
    /// This is an instance method because the image lookup needs the asset manager of webProject.
    /// </summary>
    private string? normalizeImageOid(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        // The value is trimmed first, so detection, lookup and the returned value all use the same
        // text.
        var normalized = value.Trim();

        var objectType = WebHelper.DetectObjectType(normalized, out var provisionalName);

        // Image and IntOid references resolve to the asset's own object ID when the lazy lookup
        // finds an asset. Without an asset, an IntOid is rebuilt from its detected name, or from
        // the trimmed text, and an Image reference is returned trimmed. All other types are
        // returned trimmed and otherwise unchanged.
        switch (objectType)
        {
            case ObjectType.Image:
            case ObjectType.IntOid:
            {
                var asset = webProject.AssetManager.GetImageAssetByObjectIDLazy(normalized);

                var resolved = asset != null
                        ? WebHelper.BuildObjectIDString(asset)
                        : null;

                return resolved
                        ?? (objectType == ObjectType.IntOid
                            ? WebHelper.BuildObjectIDString(
                                provisionalName ?? normalized,
                                ObjectType.IntOid)
                            : normalized);
            }

            default:
                return normalized;
        }
    }

}
