/*
 * Backs a popup that lists and edits shop legal entities. ShopLegalEntitiesComponentRow turns a
 * legal entity view model into display and filter strings. ShopLegalEntitiesEditCoordinator loads,
 * creates, stores and deletes entities through controllers that all share one ShopContext. It also
 * maps each entity to and from three edit models (core, invoice, guarantee). A caller gets an edit
 * model from a Create*EditModel method, lets the user change it, writes it back with the matching
 * Apply*EditModel method, and then calls Store. Each Apply method validates first and throws
 * ValidationException before it changes the entity, and ValidateAll checks that no two entities
 * share a language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.Shop.UI.Settings;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.UI.LegalEntities;

/// <summary>
/// Represents the list model of the Shop legal entities popup.
/// </summary>
public sealed class ShopLegalEntitiesComponentRow
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ShopLegalEntitiesComponentRow"/> class.
    /// </summary>
    /// <param name="viewModel">The legal entity view model.</param>
    public ShopLegalEntitiesComponentRow(ShopLegalEntityViewModel viewModel)
    {
        ViewModel = viewModel;
    }

    /// <summary>
    /// Gets the legal entity view model.
    /// </summary>
    public ShopLegalEntityViewModel ViewModel { get; }

    /// <summary>
    /// Gets a stable Blazor key.
    /// </summary>
    public string Key => ViewModel.Model?.Id?.ToString() ?? ViewModel.Model?.GetHashCode().ToString() ?? String.Empty;

    /// <summary>
    /// Gets the legal entity name.
    /// </summary>
    public string Name => ViewModel.Name ?? String.Empty;

    /// <summary>
    /// Gets the language code.
    /// </summary>
    public string LanguageCode => ViewModel.LanguageCode ?? String.Empty;

    /// <summary>
    /// Gets the currency code.
    /// </summary>
    public string CurrencyCode => ViewModel.CurrencyCode ?? String.Empty;

    /// <summary>
    /// Gets the configured VAT factors.
    /// </summary>
    public string VatFactors
    {
        get
        {
            const string Separator = "; ";

            // When Model is null, the ?. chain yields null and the empty array takes over, so the
            // result is an empty string. Otherwise each factor is shown as a percentage with at
            // most two decimals. For example, 0.19 and 0.055 become "19 %; 5.5 %". The
            // interpolation formats with the current culture, so "5,5 %" is also possible.
            IEnumerable<string> factors = ViewModel.Model?
                .GetVatFactors()
                .Select(factor => $"{factor * 100M:0.##} %")
                ?? Array.Empty<string>();

            return String.Join(Separator, factors);
        }
    }

    /// <summary>
    /// Gets the combined filter string.
    /// </summary>
    public string FilterSearchString => $"{Name} {LanguageCode} {CurrencyCode} {VatFactors}";
}

/// <summary>
/// Coordinates popup data access and persistence.
/// </summary>
internal sealed class ShopLegalEntitiesEditCoordinator
{
    /// <summary>
    /// Every controller this class creates is built on this one context.
    /// </summary>
    private readonly ShopContext _shopContext;

    /// <summary>
    /// Initializes a new instance of the <see cref="ShopLegalEntitiesEditCoordinator"/> class.
    /// </summary>
    public ShopLegalEntitiesEditCoordinator(ShopContext shopContext)
    {
        _shopContext = shopContext;
    }

    /// <summary>
    /// Loads all legal entities.
    /// </summary>
    public List<ShopLegalEntityViewModel> Load()
    {
        // Creates a new controller for each call and turns every model it returns into a view
        // model bound to the same context.
        return new ShopLegalEntityController(_shopContext).GetAll()
            .Select(model => model.ToViewModel(_shopContext))
            .ToList();
    }

    /// <summary>
    /// Gets all supported shop language codes.
    /// </summary>
    public string[] GetLanguageCodes()
    {
        return new ShopSettingsController(_shopContext).GetAllLanguageCodes();
    }

    /// <summary>
    /// Creates a new initialized legal entity.
    /// </summary>
    public ShopLegalEntityModel Create()
    {
        // Only builds and initializes the model; the model reaches a controller only when it is
        // passed to Store.
        return new ShopLegalEntityModel().Initialize(_shopContext);
    }

    /// <summary>
    /// Stores a legal entity.
    /// </summary>
    /// <param name="legalEntity">The legal entity model.</param>
    public void Store(ShopLegalEntityModel legalEntity)
    {
        // The controller is created inside the delegate, so ProtectStore wraps its construction as
        // well as the store call.
        NorvoFen.Main.Shop.Helper.ShopStoreHelper.ProtectStore(() =>
        {
            new ShopLegalEntityController(_shopContext).Store(legalEntity);
        });
    }

    /// <summary>
    /// Deletes the supplied legal entities.
    /// </summary>
    /// <param name="legalEntities">The legal entities to delete.</param>
    public void Delete(IEnumerable<ShopLegalEntityViewModel> legalEntities)
    {
        // One controller is reused for every delete. All deletes run inside a single ProtectStore
        // call, and the sequence is only enumerated there; an empty sequence deletes nothing.
        ShopLegalEntityController controller = new(_shopContext);

        NorvoFen.Main.Shop.Helper.ShopStoreHelper.ProtectStore(() =>
        {
            foreach (ShopLegalEntityViewModel viewModel in legalEntities)
            {
                controller.Delete(viewModel.Model);
            }
        });
    }

    /// <summary>
    /// Validates that all legal entities are valid for runtime usage.
    /// </summary>
    public void ValidateAll()
    {
        ShopLegalEntityModel[] legalEntities = new ShopLegalEntityController(_shopContext).GetAll();

        // Blank language codes are skipped. The rest are trimmed and upper-cased before grouping,
        // so "de" and " DE " both fall into group "DE" and count as duplicates. Only the first
        // duplicate group found is reported.
        IGrouping<string, ShopLegalEntityModel>? duplicateLanguageGroup = legalEntities
            .Where(entity => !String.IsNullOrWhiteSpace(entity.LanguageCode))
            .GroupBy(entity => entity.LanguageCode!.Trim().ToUpperInvariant())
            .FirstOrDefault(group => group.Count() > 1);

        if (duplicateLanguageGroup != null)
        {
            // The message shows the normalized key, not the code as the user typed it.
            throw new ValidationException($"Es sind mehrere Mandanten mit der Sprache „{duplicateLanguageGroup.Key}“ definiert. Jede Sprache darf nur einmal vergeben werden.");
        }
    }

    /// <summary>
    /// Creates an edit model from a legal entity.
    /// </summary>
    public ShopLegalEntityCoreEditModel CreateCoreEditModel(ShopLegalEntityModel legalEntity)
    {
        // The VAT text uses the invariant culture so that parseVatFactors, which also parses with
        // the invariant culture, can read it back. For example, 0.19 and 0.055 become "19; 5.5".
        return new ShopLegalEntityCoreEditModel
        {
            Name = legalEntity.Name,
            LanguageCode = legalEntity.LanguageCode,
            CurrencyCode = legalEntity.CurrencyCode,
            DecimalSeparator = legalEntity.DecimalSeparator,
            ThousandsSeparator = legalEntity.ThousandsSeparator,
            VatFactorsPercentText = String.Join("; ", legalEntity.GetVatFactors().Select(factor => (factor * 100M).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)))
        };
    }

    /// <summary>
    /// Applies an edit model to a legal entity.
    /// </summary>
    public void ApplyCoreEditModel(ShopLegalEntityModel legalEntity, ShopLegalEntityCoreEditModel editModel)
    {
        // Validation runs before any assignment, so an invalid edit model leaves the entity
        // unchanged.
        validateCoreEditModel(editModel);

        legalEntity.Name = editModel.Name?.Trim();
        legalEntity.LanguageCode = editModel.LanguageCode?.Trim();
        legalEntity.CurrencyCode = editModel.CurrencyCode?.Trim();
        legalEntity.DecimalSeparator = editModel.DecimalSeparator?.Trim();
        legalEntity.ThousandsSeparator = editModel.ThousandsSeparator?.Trim();
        // The text is parsed again here, so only factors that pass IsSelectableVatFactor are
        // stored; the validation above has already made sure at least one remains.
        legalEntity.SetVatFactors(parseVatFactors(editModel.VatFactorsPercentText));
    }

    /// <summary>
    /// Creates an invoice edit model from a legal entity.
    /// </summary>
    public ShopLegalEntityInvoiceEditModel CreateInvoiceEditModel(ShopLegalEntityModel legalEntity)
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

    /// <summary>
    /// Applies an invoice edit model to a legal entity.
    /// </summary>
    public void ApplyInvoiceEditModel(ShopLegalEntityModel legalEntity, ShopLegalEntityInvoiceEditModel editModel)
    {
        // Checked before any assignment. Page OIDs are copied as given, while the attachment OIDs
        // go through normalizeFileOid.
        validateInvoiceEditModel(editModel);

        legalEntity.EMailAttachment01FileOid = normalizeFileOid(editModel.EMailAttachment01FileOid);
        legalEntity.EMailAttachment02FileOid = normalizeFileOid(editModel.EMailAttachment02FileOid);
        legalEntity.AgbPageOid = editModel.AgbPageOid;
        legalEntity.RevocationPageOid = editModel.RevocationPageOid;
        legalEntity.ShipmentCostsPageOid = editModel.ShipmentCostsPageOid;
        legalEntity.PrivacyPageOid = editModel.PrivacyPageOid;
    }

    /// <summary>
    /// Creates a guarantee edit model from a legal entity.
    /// </summary>
    public ShopLegalEntityGuaranteeEditModel CreateGuaranteeEditModel(ShopLegalEntityModel entity)
    {
        // Overrides that are unset appear as false or 0 in the editor. A blank notice language
        // falls back to the entity's own language code.
        return new ShopLegalEntityGuaranteeEditModel
        {
            Enabled = entity.GuaranteeLabelsEnabledOverride ?? false,
            PlacementMode = entity.LegalGuaranteeNoticePlacementOverride ?? 0,
            DisplayMode = entity.LegalGuaranteeNoticeDisplayModeOverride ?? 0,
            NoticeSource = entity.LegalGuaranteeNoticeSource,
            NoticeFileOid = entity.LegalGuaranteeNoticeFileOid,
            NoticeLanguageCode = String.IsNullOrWhiteSpace(entity.LegalGuaranteeNoticeLanguageCode)
                ? entity.LanguageCode
                : entity.LegalGuaranteeNoticeLanguageCode,
            NoticeAlternativeText = entity.LegalGuaranteeNoticeAlternativeText
        };
    }

    /// <summary>
    /// Applies a guarantee edit model to a legal entity.
    /// </summary>
    public void ApplyGuaranteeEditModel(ShopLegalEntityModel entity, ShopLegalEntityGuaranteeEditModel edit)
    {
        // Allowed ranges are 0–2 for placement, 0–1 for display mode and 0–1 for notice source. A
        // value outside these throws before the entity is touched.
        if (edit.PlacementMode is < 0 or > 2
            || edit.DisplayMode is < 0 or > 1
            || edit.NoticeSource is < 0 or > 1)
        {
            throw new NorvoFen.RuntimeBase.App.ValidationException("Bitte wählen Sie gültige Gewährleistungseinstellungen aus.");
        }

        // Stays empty unless the notice source is File.
        string normalizedNoticeFileOid = String.Empty;
        if (edit.NoticeSource == (int)ShopLegalGuaranteeNoticeSourceMode.File)
        {
            // The file is only checked when a non-blank OID remains after normalization, so an
            // empty file reference is accepted.
            normalizedNoticeFileOid = ShopGuaranteeDocuments.NormalizeFileOid(edit.NoticeFileOid);
            if (!String.IsNullOrWhiteSpace(normalizedNoticeFileOid))
            {
                ShopGuaranteeDocuments.ValidateFile(_shopContext, normalizedNoticeFileOid, false, "Gewährleistungshinweis");
            }

            if (!String.IsNullOrWhiteSpace(edit.NoticeLanguageCode))
            {
                ShopGuaranteeDocuments.NormalizeLanguage(edit.NoticeLanguageCode);
            }
        }

        entity.GuaranteeLabelsEnabledOverride = edit.Enabled;
        entity.LegalGuaranteeNoticePlacementOverride = edit.PlacementMode;
        entity.LegalGuaranteeNoticeDisplayModeOverride = edit.DisplayMode;
        entity.LegalGuaranteeNoticeSource = edit.NoticeSource;
        // When the source is not File, the stored notice file, language and alternative text keep
        // their previous values instead of being cleared.
        if (edit.NoticeSource == (int)ShopLegalGuaranteeNoticeSourceMode.File)
        {
            entity.LegalGuaranteeNoticeFileOid = normalizedNoticeFileOid;
            entity.LegalGuaranteeNoticeLanguageCode = edit.NoticeLanguageCode?.Trim();
            entity.LegalGuaranteeNoticeAlternativeText = edit.NoticeAlternativeText?.Trim();
        }
    }

    /// <summary>
    /// Checks run in field order and the first failure throws, so the user sees only one message at
    /// a time.
    /// </summary>
    private static void validateCoreEditModel(ShopLegalEntityCoreEditModel editModel)
    {
        if (String.IsNullOrWhiteSpace(editModel.Name))
        {
            throw new ValidationException("Bitte geben Sie einen Mandanten-Namen ein.");
        }

        if (String.IsNullOrWhiteSpace(editModel.LanguageCode))
        {
            throw new ValidationException("Bitte wählen Sie eine Sprache aus.");
        }

        if (String.IsNullOrWhiteSpace(editModel.CurrencyCode))
        {
            throw new ValidationException("Bitte geben Sie eine Währung ein.");
        }

        if (String.IsNullOrWhiteSpace(editModel.DecimalSeparator))
        {
            throw new ValidationException("Bitte geben Sie ein Dezimaltrennzeichen ein.");
        }

        if (String.IsNullOrWhiteSpace(editModel.ThousandsSeparator))
        {
            throw new ValidationException("Bitte geben Sie ein Tausendertrennzeichen ein.");
        }

        // Uses the same parser as ApplyCoreEditModel. Text whose entries are all removed by
        // IsSelectableVatFactor counts as no VAT rate at all.
        if (parseVatFactors(editModel.VatFactorsPercentText).Length == 0)
        {
            throw new ValidationException("Bitte geben Sie mindestens einen MwSt.-Satz ein.");
        }
    }

    /// <summary>
    /// Blank input gives an empty array.
    /// </summary>
    private static decimal[] parseVatFactors(string? value)
    {
        if (String.IsNullOrWhiteSpace(value))
        {
            return Array.Empty<decimal>();
        }

        // Entries are split on semicolons, commas and spaces, so a comma never works as a decimal
        // mark: "5,5" becomes two entries of 5. Each entry is read with the invariant culture and
        // divided by 100, so "19; 7" gives 0.19 and 0.07 before filtering.
        return value
            .Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(part => Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToDecimal(
                part,
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowTrailingSign | System.Globalization.NumberStyles.AllowThousands) / 100M)
            .Where(ShopLegalEntityModelExtensions.IsSelectableVatFactor)
            .ToArray();
    }

    /// <summary>
    /// The terms, revocation and shipment-cost pages are required. The privacy page is optional,
    /// but a whitespace-only value is not empty and so fails the OID check.
    /// </summary>
    private static void validateInvoiceEditModel(ShopLegalEntityInvoiceEditModel editModel)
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

        if (!String.IsNullOrEmpty(editModel.PrivacyPageOid) && !isCmsObjectOid(editModel.PrivacyPageOid))
        {
            throw new ValidationException("Bitte wählen Sie eine Datenschutz-Seite aus.");
        }
    }

    private static bool isCmsObjectOid(string? value)
    {
        return !String.IsNullOrWhiteSpace(value)
            && value.StartsWithNoCase("oid://");
    }

    /// <summary>
    /// A blank value returns null, which clears the attachment. A value detected as a file
    /// reference is rebuilt from its normalized form. Any other value is passed unchanged to
    /// BuildObjectIDString as a file ID.
    /// </summary>
    private static string? normalizeFileOid(string? value)
    {
        if (String.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        if (NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.DetectObjectType(value, out string normalizedValue) == NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.File)
        {
            return NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.BuildObjectIDString(normalizedValue, NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.File);
        }

        return NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.BuildObjectIDString(value, NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.File);
    }
}
