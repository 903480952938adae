/*
 * Reads and changes a project's shop state (the shop switch and global shop settings) and writes
 * local shop exports, either a full data export folder or an Excel workbook. Each public method
 * runs its work inside OpenProject in read-write mode, and the callback gets the loaded project
 * and its resolved path. Mutating methods gather changed field names and warnings into lists, and
 * the count of changed fields decides whether settings are stored and output is marked dirty.
 * Every result ends with BuildProjectInfo and a fresh ToShopStateInfo snapshot, which reports
 * secrets only as booleans. Both export methods check that the target lies outside the project
 * tree before they create anything on disk.
 */
using System.Collections.Concurrent;
using System.IO.Compression;

using NorvoFen.AutomationServer.Mcp;

using NorvoFen.CommonInterfaces;

using NorvoFen.RuntimeBase;

using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Export.Excel;
using NorvoFen.RuntimeBusinessLogic.Shop.Export.Full;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.LocalStorage;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Enables or disables the project's shop switch. This deliberately does not import
    /// boilerplate shop pages, run builds, or publish.
    /// </summary>
    public ShopEnabledMutationResult SetShopEnabled(
        string projectPath,
        bool enabled,
        bool syncShopWidgetArticles = true)
    {
        // All work, including the final result snapshot, runs inside this callback while the
        // project is open for writing.
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                // The context is built directly rather than through EnsureReadableShop, because
                // this method must work while the shop is still disabled.
                var context = ShopContextExtensions.CreateShopContext(project);
                var controller = new ShopSettingsController(context);
                var changedFields = new List<string>();
                var warnings = new List<string>
                {
                    "Dieses Tool setzt den Shop-Schalter und optional vorhandene Shop-Widget-Artikel aktiv/inaktiv; es importiert keine Boilerplate-Shopseiten und ersetzt nicht den GUI-Füllwizard.",
                };

                // The switch value is captured before any change, so the checks below compare
                // against the state at entry.
                var oldValue = controller.WantOnlineShop;
                // Exits early only when the switch already matches and no widget sync was
                // requested; changedFields is then empty, so nothing is marked dirty in the
                // result.
                if (oldValue == enabled && !syncShopWidgetArticles)
                {
                    return CreateShopEnabledMutationResult(
                        project,
                        resolvedProjectPath,
                        changedFields,
                        warnings);
                }

                // On disable, widget articles are deactivated and the shop is marked dirty before
                // the switch is cleared further down, so these steps run while the shop is still
                // on.
                if (!enabled)
                {
                    if (syncShopWidgetArticles)
                    {
                        // The return value is the number of widget articles whose state changed;
                        // zero adds no entry.
                        var widgetChanges = SetShopWidgetArticlesActive(
                            project,
                            false,
                            warnings);
                        if (widgetChanges > 0)
                        {
                            // The entry carries the count, so two changed articles give
                            // "ShopWidgetArticles:2".
                            changedFields.Add("ShopWidgetArticles:" + widgetChanges.ToString());
                        }
                    }

                    // The warnings list is passed in so that a failed dirty mark can be reported
                    // in the result instead of being thrown.
                    MarkShopDirtyIfPossible(
                        context,
                        "Shop wurde per AutomationServer deaktiviert.",
                        warnings);
                }

                // This is skipped when the switch already matches, which lets a sync-only call
                // touch widget articles without rewriting shop-enable.
                if (oldValue != enabled)
                {
                    // The helper's result is ignored here, and shop-enable is recorded whenever
                    // the value read at entry differed from the requested one.
                    SetDynamicBoolIfChanged(project, "shop-enable", enabled);
                    changedFields.Add("shop-enable");

                    // shop-was-ever-enabled is only ever set to true, never cleared on disable,
                    // and is recorded only when the helper reports an actual change, for example
                    // on the first activation.
                    if (enabled &&
                        SetDynamicBoolIfChanged(project, "shop-was-ever-enabled", true))
                    {
                        changedFields.Add("shop-was-ever-enabled");
                    }

                    if (enabled)
                    {
                        // The connection pool guard is set up right after the switch turns on,
                        // before the widget sync below may use the shop data.
                        project.EnsureShopConnectionPoolGuard();
                    }
                }

                // On enable, widget articles are activated after the switch and the guard are in
                // place; this is the reverse of the disable order above.
                if (enabled)
                {
                    if (syncShopWidgetArticles)
                    {
                        var widgetChanges = SetShopWidgetArticlesActive(
                            project,
                            true,
                            warnings);
                        if (widgetChanges > 0)
                        {
                            changedFields.Add("ShopWidgetArticles:" + widgetChanges.ToString());
                        }
                    }

                    MarkShopDirtyIfPossible(
                        context,
                        "Shop wurde per AutomationServer aktiviert.",
                        warnings);
                }

                // A successful enable from off with two widget articles gives changedFields
                // ["shop-enable", "shop-was-ever-enabled", "ShopWidgetArticles:2"], the second
                // entry only on first activation.
                return CreateShopEnabledMutationResult(
                    project,
                    resolvedProjectPath,
                    changedFields,
                    warnings);
            });
    }

    /// <summary>
    /// Updates supported <see cref="ShopSettingsModel"/> fields. Secret values are write-only
    /// and are never echoed back.
    /// </summary>
    public ShopSettingsMutationResult UpdateShopSettings(
        string projectPath,
        string shopName = null,
        string emailAddress = null,
        string ownerPostalAddressMultiLine = null,
        string ownerPostalAddressSingleLine = null,
        string backendPassword = null,
        string invoiceLogoImageOid = null,
        bool clearInvoiceLogoImage = false,
        int? invoiceNumberOffset = null,
        bool? useStockManagement = null,
        bool? allowOrdersWithZeroInStock = null,
        bool? showHelpMenu = null,
        string recaptchaWebsiteKey = null,
        string recaptchaSecretKey = null,
        bool? wantOnlineShopAttributes = null,
        string defaultLanguageCode = null,
        string defaultCurrencyCode = null,
        string defaultDecimalSeparator = null,
        string defaultThousandsSeparator = null)
    {
        // Each optional parameter left at null is meant to leave its field as is, so callers pass
        // only the fields they want to change.
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                // Unlike SetShopEnabled, this goes through EnsureReadableShop; the metadata below
                // states that the shop must be enabled and its database readable.
                var context = EnsureReadableShop(project);
                var controller = new ShopSettingsController(context);
                // The first stored settings row is edited; when none exists, a freshly initialized
                // model is used and stored later if anything changed.
                var settings = controller.GetAll().FirstOrDefault() ?? new ShopSettingsModel().Initialize();

                var changedFields = new List<string>();
                var warnings = new List<string>();

                // This conflict is checked before any setter runs, and the model is stored only at
                // the end, so the exception leaves stored settings untouched.
                if (invoiceLogoImageOid is not null && clearInvoiceLogoImage)
                {
                    throw new ArgumentException(
                        "invoiceLogoImageOid und clearInvoiceLogoImage können nicht gleichzeitig gesetzt werden.",
                        nameof(invoiceLogoImageOid));
                }

                // Each helper reads the current value, writes the new one and records the field
                // name in changedFields; allowClear lets these plain text fields be emptied.
                SetStringIfProvided(changedFields, nameof(ShopSettingsModel.ShopName), () => settings.ShopName, value => settings.ShopName = value, shopName, allowClear: true);
                SetStringIfProvided(changedFields, nameof(ShopSettingsModel.EMailAddress), () => settings.EMailAddress, value => settings.EMailAddress = value, emailAddress, allowClear: true);
                SetStringIfProvided(changedFields, nameof(ShopSettingsModel.OwnerPostalAddressMultiLine), () => settings.OwnerPostalAddressMultiLine, value => settings.OwnerPostalAddressMultiLine = value, ownerPostalAddressMultiLine, allowClear: true);
                SetStringIfProvided(changedFields, nameof(ShopSettingsModel.OwnerPostalAddressSingleLine), () => settings.OwnerPostalAddressSingleLine, value => settings.OwnerPostalAddressSingleLine = value, ownerPostalAddressSingleLine, allowClear: true);
                // The secret fields, BackendPassword here and ReCaptchaSecretKey below, are passed
                // without allowClear: true, unlike the plain text fields around them.
                SetStringIfProvided(changedFields, nameof(ShopSettingsModel.BackendPassword), () => settings.BackendPassword, value => settings.BackendPassword = value, backendPassword);
                // A blank OID is treated as a clear: "  " yields a null id, which becomes
                // string.Empty. A non-blank OID is first resolved to a shop image id.
                if (invoiceLogoImageOid is not null)
                {
                    var invoiceLogoImageId = string.IsNullOrWhiteSpace(invoiceLogoImageOid)
                        ? null
                        : ResolveShopImageOid(project, invoiceLogoImageOid, nameof(invoiceLogoImageOid));
                    SetOptionalStringIfChanged(
                        changedFields,
                        nameof(ShopSettingsModel.ShopInvoiceLogoImage),
                        () => settings.ShopInvoiceLogoImage,
                        value => settings.ShopInvoiceLogoImage = value,
                        invoiceLogoImageId ?? string.Empty);
                }
                else if (clearInvoiceLogoImage)
                {
                    // The current value is compared with null mapped to empty, so an already
                    // missing logo counts as no change; the setter maps empty back to null, so the
                    // stored field is null, not "".
                    SetIfChanged(
                        changedFields,
                        nameof(ShopSettingsModel.ShopInvoiceLogoImage),
                        () => settings.ShopInvoiceLogoImage ?? string.Empty,
                        value => settings.ShopInvoiceLogoImage = string.IsNullOrEmpty(value) ? null : value,
                        string.Empty);
                }

                // Nullable parameters follow the same rule, where a null value means not provided
                // and leaves the field unchanged.
                SetNullableIfProvided(changedFields, nameof(ShopSettingsModel.ShopInvoiceNumberOffset), () => settings.ShopInvoiceNumberOffset, value => settings.ShopInvoiceNumberOffset = value, invoiceNumberOffset);
                SetNullableIfProvided(changedFields, nameof(ShopSettingsModel.UseStockManagement), () => settings.UseStockManagement, value => settings.UseStockManagement = value, useStockManagement);
                SetNullableIfProvided(changedFields, nameof(ShopSettingsModel.AllowOrdersWithZeroInStock), () => settings.AllowOrdersWithZeroInStock, value => settings.AllowOrdersWithZeroInStock = value, allowOrdersWithZeroInStock);
                SetNullableIfProvided(changedFields, nameof(ShopSettingsModel.ShowHelpMenu), () => settings.ShowHelpMenu, value => settings.ShowHelpMenu = value, showHelpMenu);
                SetStringIfProvided(changedFields, nameof(ShopSettingsModel.ReCaptchaWebsiteKey), () => settings.ReCaptchaWebsiteKey, value => settings.ReCaptchaWebsiteKey = value, recaptchaWebsiteKey, allowClear: true);
                // ReCaptchaSecretKey is reported back only as a configured boolean, through
                // HasConfiguredSecret in ToShopSettingsInfo.
                SetStringIfProvided(changedFields, nameof(ShopSettingsModel.ReCaptchaSecretKey), () => settings.ReCaptchaSecretKey, value => settings.ReCaptchaSecretKey = value, recaptchaSecretKey);

                // The attributes flag lives in the project's dynamic settings rather than in the
                // settings model, so it is recorded only when the helper reports a real change.
                if (wantOnlineShopAttributes.HasValue &&
                    SetDynamicBoolIfChanged(project, "shop-attributes-enable", wantOnlineShopAttributes.Value))
                {
                    changedFields.Add("shop-attributes-enable");
                }

                // These four values are stored under dynamic setting keys. ToShopStateInfo reads
                // the currency and separator keys back with the defaults "EUR", "," and ".", and
                // takes the language from the legal entity controller.
                SetShopDynamicStringIfProvided(project, changedFields, "shop-default-language-code", NormalizeOptionalUpperInvariant(defaultLanguageCode));
                SetShopDynamicStringIfProvided(project, changedFields, "shop-default-currency-code", NormalizeOptionalUpperInvariant(defaultCurrencyCode));
                SetShopDynamicStringIfProvided(project, changedFields, "shop-default-decimal-separator", NormalizeOptional(defaultDecimalSeparator));
                SetShopDynamicStringIfProvided(project, changedFields, "shop-default-thousands-separator", NormalizeOptional(defaultThousandsSeparator));

                // changedFields also holds the dynamic-setting entries, so a change to
                // shop-attributes-enable alone still stores the settings model and marks the shop
                // dirty.
                if (changedFields.Count > 0)
                {
                    controller.StoreForAutomation(settings);
                    MarkShopDirtyIfPossible(
                        context,
                        "Shop-Einstellungen wurden per AutomationServer geändert.",
                        warnings);
                }

                // This is called even when nothing changed; the boolean tells it whether to mark
                // anything, and its result goes into the mutation info.
                var shopOutputRefresh = MarkShopOutputDirtyForAutomation(
                    project,
                    changedFields.Count > 0,
                    warnings,
                    "Shop-Einstellungen wurden per AutomationServer geändert.");

                // Secrets never appear in this result, because ToShopStateInfo exposes them only
                // as configured booleans.
                return new ShopSettingsMutationResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_shop_settings_update",
                        "Supported global shop settings were updated without returning secret values.",
                        [
                            "Call zp_shop_summary_get to re-read sanitized shop settings.",
                            "Call zp_build_website when generated shop output should reflect these changes.",
                        ],
                        [
                            "zp_shop_summary_get",
                            "zp_shop_set_enabled",
                            "zp_assets_list",
                            "zp_image_asset_import",
                            "zp_build_website",
                            "zp_usage_guide",
                        ],
                        [
                            "The shop must be enabled and its database readable.",
                            "Secret values are write-only and are returned only as configured booleans.",
                            "Invoice-logo image import/preparation, online backend calls, build, and publish are not performed by this tool; pass an existing image asset OID or import it first.",
                        ]),
                    new AutomationMutationInfo(
                        "update_shop_settings",
                        changedFields.Count > 0,
                        changedFields,
                        warnings,
                        shopOutputRefresh),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToShopStateInfo(project));
            });
    }

    /// <summary>
    /// Shared by the early-return and normal paths of SetShopEnabled, so both build identical
    /// metadata and output-refresh handling.
    /// </summary>
    private static ShopEnabledMutationResult CreateShopEnabledMutationResult(
        WebProject project,
        string resolvedProjectPath,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings)
    {
        // The warnings are copied so that notes added by the output-dirty marking go into a new
        // list and the caller's list is left unchanged.
        var resultWarnings = warnings.ToList();
        // Output is marked dirty only when at least one field changed, so a no-op call, such as
        // one that takes the early return, reports no refresh.
        var shopOutputRefresh = MarkShopOutputDirtyForAutomation(
            project,
            changedFields.Count > 0,
            resultWarnings,
            "Shop-Aktivierungsstatus wurde per AutomationServer geändert.");

        return new ShopEnabledMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_shop_set_enabled",
                "The project's shop activation switch was updated through the runtime shop settings model.",
                [
                    "Call zp_shop_summary_get to inspect the current sanitized shop state.",
                    "Use future shop CRUD tools after enabled=true and database_readable=true.",
                ],
                [
                    "zp_shop_summary_get",
                    "zp_shop_categories_list",
                    "zp_shop_articles_list",
                    "zp_shop_article_images_list",
                    "zp_shop_article_options_list",
                    "zp_shop_discounts_list",
                    "zp_shop_legal_entities_list",
                    "zp_shop_payment_methods_list",
                    "zp_shop_shipment_cost_sets_list",
                    "zp_shop_texts_list",
                    "zp_shop_option_values_list",
                    "zp_project_info",
                    "zp_usage_guide",
                ],
                [
                    "This tool does not import boilerplate shop pages, run a build, publish output, or validate legal/shop configuration completeness.",
                    "Deactivation does not delete shop data.",
                ]),
            new AutomationMutationInfo("set_shop_enabled", changedFields.Count > 0, changedFields, resultWarnings, shopOutputRefresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project));
    }

    /// <summary>
    /// Builds a read-only snapshot with its own fresh context, independent of any context the
    /// calling mutation used. Database failures become warnings instead of exceptions.
    /// </summary>
    private static ShopStateInfo ToShopStateInfo(WebProject project)
    {
        var shopContext = ShopContextExtensions.CreateShopContext(project);
        var controller = new ShopSettingsController(shopContext);
        var warnings = new List<string>();

        var localStorageController = new ShopLocalStorageController(shopContext);
        // dbPath may be null; the pattern match makes databaseExists false in that case, and
        // FullName falls back to null below.
        var dbPath = localStorageController.GetDbFilePath();
        var databaseExists = dbPath is { Exists: true };

        var shopEnabled = controller.WantOnlineShop;
        ShopSettingsInfo settingsInfo = null;
        ShopCountsInfo countsInfo = null;
        var databaseReadable = false;

        // The database is opened only when the shop is enabled. Any exception while reading is
        // caught and becomes a warning, leaving settings and counts null.
        if (shopEnabled)
        {
            try
            {
                // The connection pool guard is set up before the first query, as SetShopEnabled
                // does after enabling.
                project.EnsureShopConnectionPoolGuard();
                // A missing settings row falls back to an initialized model, so settingsInfo is
                // non-null when this line succeeds.
                settingsInfo = ToShopSettingsInfo(controller.GetAll().FirstOrDefault() ?? new ShopSettingsModel().Initialize());
                countsInfo = ToShopCountsInfo(shopContext);
                // databaseReadable turns true only after both the settings read and the count
                // queries have succeeded.
                databaseReadable = true;
            }
            catch (Exception ex)
            {
                warnings.Add("Die Shop-Datenbank konnte nicht gelesen werden: " + ex.Message);
            }
        }
        else if (databaseExists)
        {
            // A disabled shop with no database file produces no warning at all.
            warnings.Add("Der Shop ist deaktiviert; die Shop-Datenbank wurde nicht geöffnet.");
        }

        // WasEverEnabled, AttributesEnabled and the simple-shop flags come from the controller
        // even when the database was not opened.
        return new ShopStateInfo(
            Enabled: shopEnabled,
            WasEverEnabled: controller.WasEverEnabled,
            AttributesEnabled: controller.WantOnlineShopAttributes,
            AllowOnlySimpleShop: controller.AllowOnlySimpleOnlineShop,
            CalculatedUseSimpleShop: controller.CalculatedUseSimpleOnlineShop,
            DefaultLanguageCode: new ShopLegalEntityController(shopContext).DefaultLanguageCode,
            DefaultCurrencyCode: ToStringOrDefault(project.SettingsDynamic["shop-default-currency-code"], "EUR"),
            DefaultDecimalSeparator: ToStringOrDefault(project.SettingsDynamic["shop-default-decimal-separator"], ","),
            DefaultThousandsSeparator: ToStringOrDefault(project.SettingsDynamic["shop-default-thousands-separator"], "."),
            DatabasePath: dbPath?.FullName,
            DatabaseExists: databaseExists,
            DatabaseSizeInBytes: databaseExists ? dbPath!.Length : null,
            DatabaseReadable: databaseReadable,
            ServerApiKeyConfigured: HasConfiguredSecret(ToStringOrDefault(project.SettingsDynamic["shop-api-key"], null)),
            Settings: settingsInfo,
            Counts: countsInfo,
            Warnings: warnings);
    }

    /// <summary>
    /// Only null or empty text falls back to the default; whitespace such as " " is returned
    /// unchanged. ToString is called a second time for the returned value.
    /// </summary>
    private static string ToStringOrDefault(object value, string defaultValue)
    {
        var text = value?.ToString();
        return string.IsNullOrEmpty(text) ? defaultValue : value.ToString();
    }

    /// <summary>
    /// Returns null for null input. Both callers in this file pass a model initialized through the
    /// ?? fallback, so that branch is not reached from them.
    /// </summary>
    private static ShopSettingsInfo ToShopSettingsInfo(ShopSettingsModel settings)
    {
        if (settings is null)
        {
            return null;
        }

        // Name, e-mail, logo id and the numeric and boolean options are passed through as they
        // are. The postal address is reduced to one flag, true if either line is set, and every
        // secret, including the PDF invoice field, becomes a configured flag.
        return new ShopSettingsInfo(
            settings.ShopName,
            settings.EMailAddress,
            HasConfiguredSecret(settings.OwnerPostalAddressMultiLine) || HasConfiguredSecret(settings.OwnerPostalAddressSingleLine),
            HasConfiguredSecret(settings.BackendPassword),
            HasConfiguredSecret(settings.ShopPdfInvoice),
            settings.ShopInvoiceLogoImage,
            settings.ShopInvoiceNumberOffset,
            settings.UseStockManagement,
            settings.AllowOrdersWithZeroInStock,
            settings.ShowHelpMenu,
            HasConfiguredSecret(settings.ReCaptchaWebsiteKey),
            HasConfiguredSecret(settings.ReCaptchaSecretKey));
    }

    /// <summary>
    /// Legal entities and articles are counted through dedicated count methods; the other four
    /// counts come from the length of their GetAll arrays.
    /// </summary>
    private static ShopCountsInfo ToShopCountsInfo(ShopContext context)
    {
        return new ShopCountsInfo(
            new ShopLegalEntityController(context).CountAllLegelEntities(),
            new ShopCategoryController(context).GetAll().Length,
            new ShopArticleController(context).CountAllArticles(),
            new ShopDiscountController(context).GetAll().Length,
            new ShopPaymentMethodController(context).GetAll().Length,
            new ShopShipmentCostSetController(context).GetAll().Length);
    }
    /// <summary>
    /// Creates a local shop-only full data export folder. It never calls remote order/customer
    /// backend code.
    /// </summary>
    public ShopFullExportCreateResult CreateShopFullExport(
        string projectPath,
        string destinationFolderPath,
        string exportFolderName = null)
    {
        // The destination is validated before the project is opened, so a blank path fails without
        // loading anything.
        if (string.IsNullOrWhiteSpace(destinationFolderPath))
        {
            throw new ArgumentException(
                "Ein Zielordner für den Shop-Export muss angegeben werden.",
                nameof(destinationFolderPath));
        }

        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            true,
            (project, resolvedProjectPath) =>
            {
                // Called for its check only; the returned context is not needed because the export
                // controller receives the project itself.
                EnsureReadableShop(project);

                // Environment variables are expanded after trimming, so "%TEMP%\exports" resolves
                // to the user's temp folder.
                var destinationRootFolder = new DirectoryInfo(
                    Environment.ExpandEnvironmentVariables(destinationFolderPath.Trim()));
                var projectFolder = new DirectoryInfo(resolvedProjectPath);
                // A destination equal to the project folder or anywhere below it is rejected, so
                // the export cannot be written into the project it reads.
                if (IsSameOrChildDirectory(projectFolder, destinationRootFolder))
                {
                    throw new ArgumentException(
                        "Der Shop-Export-Zielordner darf nicht innerhalb des Projekts liegen.",
                        nameof(destinationFolderPath));
                }

                var exportFolder = ResolveShopExportFolder(destinationRootFolder, exportFolderName);
                // The final export folder is checked as well, using the name that
                // ResolveShopExportFolder produced.
                if (IsSameOrChildDirectory(projectFolder, exportFolder))
                {
                    throw new ArgumentException(
                        "Der Shop-Export-Ordner darf nicht innerhalb des Projekts liegen.",
                        nameof(exportFolderName));
                }

                // The root is created before the emptiness check, so it can remain on disk even
                // when the next check rejects the export folder.
                destinationRootFolder.Create();
                // An existing but empty export folder is accepted; one holding any file or
                // subfolder is rejected.
                if (exportFolder.Exists && exportFolder.EnumerateFileSystemInfos().Any())
                {
                    throw new ArgumentException(
                        "Der Shop-Export-Ordner existiert bereits und ist nicht leer.",
                        nameof(exportFolderName));
                }

                exportFolder.Create();
                var startedUtc = DateTime.UtcNow;

                // The cancel callback returns Continue every time, so the export runs to the end.
                ShopLocalFullDataExportController.Export(
                    new ShopLocalFullDataExportInformation
                    {
                        Cancelable = new Cancelable(_ => CancelMode.Continue),
                        DestinationFolderPath = exportFolder,
                        Project = project,
                    });

                var completedUtc = DateTime.UtcNow;
                // File count and total size are measured after the export and reported in the
                // result.
                var stats = GetDirectoryStats(exportFolder);
                // The database file is looked up in a fixed order among top-level files only: an
                // exact "shop.db", then any "*.db", then any "*.sdf". If none matches, the path is
                // null and ContainsShopDatabase is false.
                var shopDb = exportFolder
                    .EnumerateFiles("shop.db", SearchOption.TopDirectoryOnly)
                    .FirstOrDefault()
                    ?? exportFolder
                        .EnumerateFiles("*.db", SearchOption.TopDirectoryOnly)
                        .FirstOrDefault()
                    ?? exportFolder
                        .EnumerateFiles("*.sdf", SearchOption.TopDirectoryOnly)
                        .FirstOrDefault();

                // The mutation info reports a change on every successful run, with "ExportFolder"
                // as the only changed field.
                return new ShopFullExportCreateResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_shop_full_export_create",
                        "A local full shop export folder was created from the project's local shop database and referenced CMS objects.",
                        [
                            "Keep export.folder_path if a later automation step should archive or inspect this shop export.",
                            "Call zp_shop_summary_get when you need to continue inspecting the live shop state.",
                        ],
                        [
                            "zp_shop_summary_get",
                            "zp_project_backup_create",
                            "zp_assets_list",
                            "zp_pages_list",
                            "zp_usage_guide",
                        ],
                        [
                            "This tool exports local shop data only; it does not download remote orders or customers.",
                            "The destination root folder must be outside the project tree.",
                            "Existing non-empty export folders are rejected to avoid overwriting unrelated files.",
                        ]),
                    new AutomationMutationInfo(
                        "create_shop_full_export",
                        true,
                        ["ExportFolder"],
                        []),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToShopStateInfo(project),
                    new ShopFullExportInfo(
                        FolderPath: exportFolder.FullName,
                        FolderName: exportFolder.Name,
                        DestinationRootFolderPath: destinationRootFolder.FullName,
                        FileCount: stats.FileCount,
                        SizeBytes: stats.TotalBytes,
                        StartedUtc: startedUtc,
                        FinishedUtc: completedUtc,
                        DatabaseFilePath: shopDb?.FullName,
                        ContainsShopDatabase: shopDb is { Exists: true }));
            });
    }
    /// <summary>
    /// Creates a local shop Excel export (`.xlsx`) from the local shop tables. It deliberately
    /// never calls remote order/customer backend code.
    /// </summary>
    public ShopLocalDataExportCreateResult CreateShopLocalDataExport(
        string projectPath,
        string destinationFilePath,
        bool overwrite = false)
    {
        // The path is checked before the project is opened, so a blank path fails without loading
        // anything.
        if (string.IsNullOrWhiteSpace(destinationFilePath))
        {
            throw new ArgumentException(
                "Ein Zieldateipfad für den Shop-Excel-Export muss angegeben werden.",
                nameof(destinationFilePath));
        }

        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                EnsureReadableShop(project);

                // Whitespace and then surrounding quotes are stripped, so "\"%TEMP%\\shop.xlsx\""
                // is accepted. GetFullPath resolves a relative path against the process's current
                // directory.
                var destinationFile = new FileInfo(
                    Path.GetFullPath(Environment.ExpandEnvironmentVariables(
                        destinationFilePath.Trim().Trim('"'))));

                // The extension comparison ignores case, so ".XLSX" is accepted and ".xls" or
                // ".csv" is rejected.
                if (!string.Equals(destinationFile.Extension, ".xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException(
                        "Der Shop-Excel-Export muss eine .xlsx-Datei sein.",
                        nameof(destinationFilePath));
                }

                // Directory is null when the path has no parent folder, and that case is reported
                // as an argument error.
                var destinationFolder = destinationFile.Directory
                    ?? throw new ArgumentException(
                        "Der Zieldateipfad muss einen Ordner enthalten.",
                        nameof(destinationFilePath));

                var projectFolder = new DirectoryInfo(resolvedProjectPath);
                // The check uses the folder that holds the file, so any target at or below the
                // project folder is rejected.
                if (IsSameOrChildDirectory(projectFolder, destinationFolder))
                {
                    throw new ArgumentException(
                        "Die Shop-Excel-Exportdatei darf nicht innerhalb des Projekts liegen.",
                        nameof(destinationFilePath));
                }

                destinationFolder.Create();
                // An existing file is deleted only when overwrite is true; otherwise an
                // IOException names the full path.
                if (destinationFile.Exists)
                {
                    if (!overwrite)
                    {
                        throw new IOException(
                            $"Die Shop-Excel-Exportdatei „{destinationFile.FullName}“ existiert bereits.");
                    }

                    destinationFile.Delete();
                }

                var startedUtc = DateTime.UtcNow;
                // The offline Web API executor keeps the export to local tables. The returned
                // names of skipped tables are appended to the warnings of the result.
                var skippedTables = ShopLocalDataExportController.Export(
                    new ShopLocalDataExportInformation
                    {
                        Cancelable = new Cancelable(_ => CancelMode.Continue),
                        DestinationFilePath = destinationFile,
                        Project = project,
                        ShopWebApiCallingExecutor = OfflineShopWebApiCallingExecutor.Instance,
                        LocalWebServerEnvironment = project.Context?.PreviewOutputWebServerEnvironment
                            ?? CreateFolderEnvironment(null),
                    });
                var completedUtc = DateTime.UtcNow;

                // FileInfo caches its state from before the export, when the file was absent or
                // already deleted, so without Refresh the Length read below would fail or be
                // stale.
                destinationFile.Refresh();
                // Worksheet names are read back from the written file, and their count fills
                // WorksheetCount in the result.
                var worksheetNames = ReadExcelWorksheetNames(destinationFile);

                return new ShopLocalDataExportCreateResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_shop_local_data_export_create",
                        "A local Excel export was created from the project's local shop database. Remote order/customer backend data was intentionally skipped.",
                        [
                            "Use export.file_path as the generated XLSX file for manual inspection or external processing.",
                            "Call zp_shop_summary_get when you need to continue inspecting the live shop state.",
                        ],
                        [
                            "zp_shop_summary_get",
                            "zp_shop_validate",
                            "zp_shop_full_export_create",
                            "zp_project_backup_create",
                            "zp_usage_guide",
                        ],
                        [
                            "This tool exports local shop tables only and intentionally does not call the online shop backend for orders or customers.",
                            "The destination file must be an .xlsx file outside the project tree.",
                            "Existing files are rejected unless overwrite=true.",
                        ]),
                    new AutomationMutationInfo(
                        "create_shop_local_data_export",
                        true,
                        ["ExportFile"],
                        [
                            "Remote-Bestellungen und Remote-Kunden wurden bewusst nicht vom Online-Shop-Backend geladen.",
                            .. skippedTables,
                        ]),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToShopStateInfo(project),
                    new ShopLocalDataExportInfo(
                        FilePath: destinationFile.FullName,
                        FileName: destinationFile.Name,
                        DestinationFolderPath: destinationFolder.FullName,
                        SizeBytes: destinationFile.Length,
                        WorksheetCount: worksheetNames.Count,
                        WorksheetNames: worksheetNames,
                        RemoteBackendDataSkipped: true,
                        StartedUtc: startedUtc,
                        FinishedUtc: completedUtc));
            });
    }

    /// <summary>
    /// Turns the optional folder name into a folder directly under the destination root, and
    /// rejects names that contain paths or invalid characters.
    /// </summary>
    private static DirectoryInfo ResolveShopExportFolder(
        DirectoryInfo destinationRootFolder,
        string exportFolderName)
    {
        // With no name given, a unique one is built from the UTC time in yyyyMMdd-HHmmss form plus
        // a GUID as 32 hex digits, so each call gets a new folder.
        if (string.IsNullOrWhiteSpace(exportFolderName))
        {
            return destinationRootFolder.CombineDirectory(
                $"ZP-Shop-Export {DateTime.UtcNow:yyyyMMdd-HHmmss} {Guid.NewGuid():N}");
        }

        var trimmedName = exportFolderName.Trim();
        // The trimmed name must equal its own file-name part, so inputs like "sub\\x" reduce to
        // "x", differ, and are rejected.
        if (!Path.GetFileName(trimmedName).Equals(trimmedName, StringComparison.Ordinal))
        {
            throw new ArgumentException(
                "Der Shop-Export-Ordnername darf kein Pfad sein.",
                nameof(exportFolderName));
        }

        // Characters invalid in file names for the platform, such as '*' on Windows, are rejected.
        if (trimmedName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            throw new ArgumentException(
                "Der Shop-Export-Ordnername enthält ungültige Zeichen.",
                nameof(exportFolderName));
        }

        return destinationRootFolder.CombineDirectory(trimmedName);
    }

    /// <summary>
    /// Returns an empty list when the file does not exist, instead of letting the Excel package
    /// open a missing file.
    /// </summary>
    private static IReadOnlyList<string> ReadExcelWorksheetNames(FileInfo file)
    {
        if (!file.Exists)
        {
            return [];
        }

        // The package is disposed when the method returns; IsWorksheets1Based is set before the
        // worksheets collection is read.
        using var package = new OfficeOpenXml.ExcelPackage(file);
        package.Compatibility.IsWorksheets1Based = true;
        // Names are returned in the order of the worksheets collection and are materialized before
        // the package is disposed.
        return package.Workbook.Worksheets
            .Select(worksheet => worksheet.Name)
            .ToList();
    }
}
