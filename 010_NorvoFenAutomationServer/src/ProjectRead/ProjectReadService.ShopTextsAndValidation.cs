/*
 * Lists and updates shop text overrides against the installed catalog of known shop texts, and
 * checks the local shop configuration for problems. Each public method runs inside OpenProject,
 * gets a shop context and returns a result record that carries discovery metadata, project info
 * and shop state. Shop texts are joined by key, ignoring case: catalog entries decide which keys
 * exist, and stored ShopTextModel records supply the per-language values. An update writes a
 * record only when the stored value changes. Validation runs independent sections, and each one
 * turns its own exception into an issue rather than aborting.
 */
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools;
using NorvoFen;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;
using DateTime = System.DateTime;
using ShopTextInfoBase = NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts.ShopTextInfo;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    #region Shop Texts - List

    /// <summary>
    /// Returns every catalog text, ordered by category, then description, then key, each ignoring
    /// case, with one language entry per resolved language code.
    /// </summary>
    public ShopTextsListResult ListShopTexts(
        string projectPath,
        string? languageCode = null)
    {
        // The read paths open the project with ReadOnlyMode.NoMergeIfPossible, while
        // UpdateShopText uses ReadOnlyMode.No.
        return OpenProject(projectPath, ReadOnlyMode.NoMergeIfPossible, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            // The catalog drives the output, so a stored record whose key is not in the catalog
            // never appears in the list.
            var texts = GetKnownShopTexts(project)
                .OrderBy(text => text.Category, StringComparer.OrdinalIgnoreCase)
                .ThenBy(text => text.Description, StringComparer.OrdinalIgnoreCase)
                .ThenBy(text => text.Key, StringComparer.OrdinalIgnoreCase)
                .ToList();
            // Records with blank keys are dropped because they could never match a catalog key,
            // and the dictionary compares keys ignoring case so that lookups by catalog key still
            // hit.
            var persistedTexts = new ShopTextController(context)
                .GetAll(true)
                .Where(text => !string.IsNullOrWhiteSpace(text.Key))
                .ToDictionary(text => text.Key!, StringComparer.OrdinalIgnoreCase);
            // A null or whitespace languageCode means all languages; otherwise the code is
            // resolved against the shop before use.
            var requestedLanguageCode = string.IsNullOrWhiteSpace(languageCode)
                ? null
                : ResolveShopLanguageCode(context, languageCode);
            // With a requested code this yields just that code; without one it yields the union of
            // every language the shop, the catalog or the stored records mention.
            var languageCodes = ResolveShopTextLanguageCodes(
                context,
                texts,
                persistedTexts.Values,
                requestedLanguageCode);
            // Catalog keys are already non-blank here, so the empty-string fallback only keeps the
            // lookup argument non-null; texts without a stored record get null and show defaults
            // only.
            var textInfos = texts
                .Select(text => ToShopTextInfo(
                    text,
                    persistedTexts.GetValueOrDefault(text.Key ?? string.Empty),
                    languageCodes))
                .ToList();

            return new ShopTextsListResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_texts_list",
                    "Use this result to inspect known shop text keys, defaults, and stored language-specific overrides before changing a text.",
                    [
                        "Use text.key as key for zp_shop_text_update.",
                        "Pass languageCode when you only need one language; omit it to inspect all known/default/persisted shop-text languages."
                    ],
                    [
                        "zp_shop_text_update",
                        "zp_shop_summary_get",
                        "zp_usage_guide"
                    ],
                    [
                        "Only known shop text keys from the installed shop text catalog are listed; arbitrary custom text keys are not created by this automation layer.",
                        "The shop must be enabled and the shop database must be readable."
                    ],
                    true),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Shop: ToShopStateInfo(project),
                LanguageCode: requestedLanguageCode,
                Count: textInfos.Count,
                Texts: textInfos);
        });
    }

    #endregion
    #region Shop Texts - Update

    /// <summary>
    /// Sets or clears one language override of one catalog text; when resetToDefault is true the
    /// given value is ignored and the override is cleared.
    /// </summary>
    public ShopTextMutationResult UpdateShopText(
        string projectPath,
        string key,
        string languageCode,
        string? value = null,
        bool resetToDefault = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.No, (project, resolvedProjectPath) =>
        {
            // This argument check runs before the shop is touched, so a call with neither value
            // nor reset fails without opening the shop database.
            if (!resetToDefault && value == null)
                throw new ArgumentException("Geben Sie value an oder setzen Sie resetToDefault=true.", nameof(value));

            var context = EnsureReadableShop(project);
            // Throws for keys not in the catalog; the catalog's spelling of the key is used for
            // any new record, so keys that differ only in case still land on one record.
            var knownText = GetKnownShopText(project, key);
            var resolvedLanguageCode = ResolveShopLanguageCode(context, languageCode);
            var controller = new ShopTextController(context);
            // The existing record is matched ignoring case, so the new record built below is only
            // used when no record for the key exists yet.
            var existingText = controller.GetAll(true)
                .FirstOrDefault(text => text.Key.EqualsNoCase(knownText.Key));
            // A new record exists only in memory until StoreForAutomation runs below; if nothing
            // changes it is discarded.
            var text = existingText ?? new ShopTextModel
            {
                Key = knownText.Key,
                Languages = [],
            };
            // Languages may be null on a loaded record, so it is replaced by an empty list before
            // searching or adding.
            var language = (text.Languages ??= [])
                .FirstOrDefault(item => item.LanguageCode.EqualsNoCase(resolvedLanguageCode));
            if (language == null)
            {
                // A record that has not been stored yet has no Id, so the language entry gets
                // TextId 0 and a direct reference to its parent record.
                language = new ShopTextLanguageModel
                {
                    TextId = text.Id ?? 0,
                    Text = text,
                    LanguageCode = resolvedLanguageCode,
                };
                text.Languages.Add(language);
            }

            // Null and empty both normalize to null, so switching between them is not reported as
            // a change.
            var oldValue = NormalizeShopTextStoredValue(language.Value);
            // Resetting stores null, which makes the effective value fall back to the catalog
            // default.
            language.Value = resetToDefault
                ? null
                : NormalizeShopTextStoredValue(value);
            // The flag passed is false only for texts of kind ScriptTextsPkgResources; the value
            // is normalized again afterwards so the comparison below treats empty and null alike
            // whatever this call left.
            language.CheckResetIfDefault(text, context, knownText.Kind != ShopTextKind.ScriptTextsPkgResources);
            language.Value = NormalizeShopTextStoredValue(language.Value);

            var changedFields = new List<string>();
            var warnings = new List<string>();
            // The comparison is ordinal, so a change only in letter case counts as a change.
            if (!string.Equals(oldValue, language.Value, StringComparison.Ordinal))
                changedFields.Add($"Languages[{resolvedLanguageCode}].Value");

            // A store happens only when the value changed and either an existing record is being
            // edited or the new value is non-empty, so a new record is never stored with an empty
            // value.
            var changed = changedFields.Count > 0 && (existingText != null || !string.IsNullOrEmpty(language.Value));
            if (changed)
            {
                // The whole record is stored, including a language entry added above.
                controller.StoreForAutomation(text);
                // Marking the shop dirty can add warnings to the list that goes into the result.
                MarkShopDirtyIfPossible(context, "Shop-Text wurde per AutomationServer geändert.", warnings);
            }
            else if (changedFields.Count > 0)
            {
                warnings.Add("Der neue Wert entspricht dem Standardwert; es wurde kein eigener Shop-Text-Datensatz angelegt.");
            }

            // The returned info uses the stored record only after a store, otherwise the record
            // found earlier, which may be null; it covers just the resolved language.
            return CreateShopTextMutationResult(
                project,
                resolvedProjectPath,
                toolName: "zp_shop_text_update",
                usageHint: "The requested shop text override was updated through the runtime shop text model.",
                operation: "update_shop_text",
                changed: changedFields.Count > 0,
                changedFields: changedFields,
                warnings: warnings,
                text: ToShopTextInfo(knownText, changed ? text : existingText, [resolvedLanguageCode]));
        });
    }

    #endregion
    #region Shop Texts - Helpers

    /// <summary>
    /// Copies warnings into a mutable list before passing it to MarkShopOutputDirtyForAutomation,
    /// whose return value becomes the output refresh info; the copy, with any additions, is what
    /// the result reports.
    /// </summary>
    private static ShopTextMutationResult CreateShopTextMutationResult(WebProject project, string resolvedProjectPath, string toolName, string usageHint, string operation, bool changed, IReadOnlyList<string> changedFields, IReadOnlyList<string> warnings, ShopTextInfo text)
    {
        var warningsList = warnings.ToList();
        var outputRefresh = MarkShopOutputDirtyForAutomation(project, changed, warningsList, "Shop-Texte wurden per AutomationServer geändert.");
        return new ShopTextMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                [
                    "Call zp_shop_texts_list to refresh known text keys, defaults, and overrides.",
                    "Call zp_shop_summary_get when updated shop state is needed."
                ],
                [
                    "zp_shop_texts_list",
                    "zp_shop_summary_get",
                    "zp_usage_guide"
                ],
                [
                    "Shop text writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.",
                    "Only known shop text keys from the installed shop text catalog can be updated."
                ],
                false),
            new AutomationMutationInfo(
                operation,
                changed,
                changedFields,
                warningsList,
                outputRefresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            text);
    }

    /// <summary>
    /// Builds one language entry per code, in the order given, and lists catalog defaults sorted by
    /// language code; PersistedId stays null when no record is stored.
    /// </summary>
    private static ShopTextInfo ToShopTextInfo(
        ShopTextInfoBase knownText,
        ShopTextModel? persistedText,
        IReadOnlyList<string> languageCodes)
    {
        var languages = languageCodes
            .Select(languageCode => ToShopTextLanguageInfo(knownText, persistedText, languageCode))
            .ToList();
        return new ShopTextInfo(
            Key: NormalizeRequired(knownText.Key, nameof(knownText.Key)),
            PersistedId: persistedText?.Id,
            Category: knownText.Category,
            Description: knownText.Description,
            Kind: knownText.Kind.ToString(),
            LanguageCount: languages.Count,
            Languages: languages,
            DefaultValues: knownText.DefaultValues
                .OrderBy(value => value.LanguageCode, StringComparer.OrdinalIgnoreCase)
                .Select(value => new ShopTextDefaultValueInfo(value.LanguageCode, value.Value))
                .ToList());
    }

    /// <summary>
    /// The stored value wins when non-empty, otherwise the catalog default is used. Example: stored
    /// "Basket" with default "Cart" gives effective "Basket" and IsCustomized true; with nothing
    /// stored, effective becomes "Cart" and IsCustomized false.
    /// </summary>
    private static ShopTextLanguageInfo ToShopTextLanguageInfo(
        ShopTextInfoBase knownText,
        ShopTextModel? persistedText,
        string languageCode)
    {
        // The code is uppercased for the output, while the stored entry is matched ignoring case.
        var normalizedLanguageCode = NormalizeRequired(languageCode, nameof(languageCode)).ToUpperInvariant();
        var storedValue = NormalizeShopTextStoredValue(
            persistedText?.Languages?.FirstOrDefault(language => language.LanguageCode.EqualsNoCase(normalizedLanguageCode))?.Value);
        var defaultValue = knownText.GetDefaultValue(normalizedLanguageCode);
        var effectiveValue = string.IsNullOrEmpty(storedValue)
            ? defaultValue
            : storedValue;
        return new ShopTextLanguageInfo(
            LanguageCode: normalizedLanguageCode,
            Value: storedValue,
            DefaultValue: defaultValue,
            EffectiveValue: effectiveValue,
            IsCustomized: !string.IsNullOrEmpty(storedValue));
    }

    /// <summary>
    /// Reloads the catalog from the global folder environment on every call and drops entries with
    /// blank keys.
    /// </summary>
    private static IReadOnlyList<ShopTextInfoBase> GetKnownShopTexts(WebProject project)
    {
        return KnownShopTextHelper.GetAllInfos(project.Context.GlobalFolderEnvironment)
            .Where(text => !string.IsNullOrWhiteSpace(text.Key))
            .ToArray();
    }

    /// <summary>
    /// Throws InvalidOperationException when no catalog entry matches the key, ignoring case.
    /// </summary>
    private static ShopTextInfoBase GetKnownShopText(WebProject project, string key)
    {
        var normalizedKey = NormalizeRequired(key, nameof(key));
        var knownText = GetKnownShopTexts(project)
            .FirstOrDefault(text => text.Key.EqualsNoCase(normalizedKey));
        if (knownText == null)
            throw new InvalidOperationException($"Der Shop-Text mit Key „{normalizedKey}“ wurde nicht gefunden.");
        return knownText;
    }

    /// <summary>
    /// An explicit code is only trimmed and uppercased, not checked against the shop here;
    /// ListShopTexts resolves it first.
    /// </summary>
    private static IReadOnlyList<string> ResolveShopTextLanguageCodes(
        ShopContext context,
        IReadOnlyList<ShopTextInfoBase> knownTexts,
        IEnumerable<ShopTextModel> persistedTexts,
        string? languageCode)
    {
        if (!string.IsNullOrWhiteSpace(languageCode))
            return [languageCode.Trim().ToUpperInvariant()];

        // Without an explicit code, the list is built from the default language, the legal entity
        // languages, the catalog defaults and the stored text languages.
        var legalEntityLanguageCodes = new ShopLegalEntityController(context).GetAllForAutomation()
            .Select(entity => entity.LanguageCode);
        var defaultValueLanguageCodes = knownTexts.SelectMany(text => text.DefaultValues)
            .Select(value => value.LanguageCode);
        var persistedLanguageCodes = persistedTexts.SelectMany(text => text.Languages ?? [])
            .Select(language => language.LanguageCode);

        // Null results of NormalizeOptional are dropped, then codes are uppercased, deduplicated
        // and sorted. Example: "de", "DE" and "en" give ["DE", "EN"].
        return new[] { new ShopLegalEntityController(context).DefaultLanguageCode }
                   .Concat(legalEntityLanguageCodes)
                   .Concat(defaultValueLanguageCodes)
                   .Concat(persistedLanguageCodes)
                   .Select(NormalizeOptional)
                   .Where(code => code != null)
                   .Select(code => code!.ToUpperInvariant())
                   .Distinct(StringComparer.OrdinalIgnoreCase)
                   .OrderBy(code => code, StringComparer.OrdinalIgnoreCase)
                   .ToArray();
    }

    /// <summary>
    /// Null and the empty string both mean no stored override, so they are mapped to null.
    /// </summary>
    private static string? NormalizeShopTextStoredValue(string? value)
    {
        return string.IsNullOrEmpty(value) ? null : value;
    }

    #endregion

    #region Shop - Validation

    /// <summary>
    /// quickMode skips the option value, category and article sections; settings, legal entities
    /// and widgets are always checked.
    /// </summary>
    public ShopValidationResult ValidateShop(string projectPath, bool quickMode = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.NoMergeIfPossible, (project, resolvedProjectPath) =>
        {
            var issues = new List<ShopValidationIssueInfo>();
            var context = ShopContextExtensions.CreateShopContext(project);
            var shopSettingsController = new ShopSettingsController(context);
            // A disabled shop ends validation with that single issue, and none of the checks below
            // run.
            if (!shopSettingsController.WantOnlineShop)
            {
                AddShopValidationIssue(
                    issues,
                    "shop_disabled",
                    "Shop-Funktionen sind deaktiviert",
                    "Aktivieren Sie die Shop-Funktionen, bevor Shop-Inhalte validiert, gebaut oder veröffentlicht werden.",
                    targetKind: "shop",
                    relatedTool: "zp_shop_summary_get",
                    fixTool: "zp_shop_set_enabled");
                return CreateShopValidationResult(project, resolvedProjectPath, quickMode, issues);
            }

            try
            {
                // If the connection guard throws, its message becomes the issue detail and no
                // section runs.
                project.EnsureShopConnectionPoolGuard();
            }
            catch (Exception exception)
            {
                AddShopValidationIssue(
                    issues,
                    "shop_database_unreadable",
                    "Shop-Datenbank konnte nicht gelesen werden",
                    exception.Message,
                    targetKind: "shop_database",
                    relatedTool: "zp_shop_summary_get");
                return CreateShopValidationResult(project, resolvedProjectPath, quickMode, issues);
            }

            // Each section is isolated: an exception adds one issue with the section's code and
            // target kind, issues the section added before throwing remain, and later sections
            // still run.
            RunShopValidationSection(issues, "shop_settings_validation_failed", "Shop-Einstellungen konnten nicht validiert werden", "shop_settings", "zp_shop_summary_get", () =>
                ValidateShopSettings(context, issues));
            RunShopValidationSection(issues, "shop_legal_entities_validation_failed", "Shop-Mandanten konnten nicht validiert werden", "shop_legal_entity", "zp_shop_legal_entities_list", () =>
                ValidateShopLegalEntities(context, issues));
            if (!quickMode)
            {
                RunShopValidationSection(issues, "shop_option_values_validation_failed", "Shop-Optionswerte konnten nicht validiert werden", "shop_option_value", "zp_shop_option_values_list", () =>
                    ValidateShopOptionValues(context, issues));
                RunShopValidationSection(issues, "shop_categories_validation_failed", "Shop-Kategorien konnten nicht validiert werden", "shop_category", "zp_shop_categories_list", () =>
                    ValidateShopCategories(context, issues));
                RunShopValidationSection(issues, "shop_articles_validation_failed", "Shop-Artikel konnten nicht validiert werden", "shop_article", "zp_shop_articles_list", () =>
                    ValidateShopArticles(context, issues));
            }
            // Widgets are validated against the project rather than the shop context.
            RunShopValidationSection(issues, "shop_widgets_validation_failed", "Shop-Widgets konnten nicht validiert werden", "article_style", "zp_article_styles_list", () =>
                ValidateShopWidgets(project, issues));

            return CreateShopValidationResult(project, resolvedProjectPath, quickMode, issues);
        });
    }

    /// <summary>
    /// Success is true only with zero issues, and the first hint text is chosen by the same count.
    /// </summary>
    private static ShopValidationResult CreateShopValidationResult(WebProject project, string resolvedProjectPath, bool quickMode, IReadOnlyList<ShopValidationIssueInfo> issues)
    {
        return new ShopValidationResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_shop_validate",
                "Use this result to detect common local shop configuration problems before build, publish, or larger shop mutation batches.",
                [
                    issues.Count == 0 ? "No validation issues were found in the covered local checks." : "Use issues[].related_tool and issues[].fix_tool to inspect and change the affected shop areas.",
                    "Call zp_build_website afterwards when fixes should be reflected in generated output."
                ],
                [
                    "zp_shop_summary_get",
                    "zp_shop_settings_update",
                    "zp_shop_legal_entities_list",
                    "zp_shop_payment_methods_list",
                    "zp_shop_shipment_cost_sets_list",
                    "zp_shop_categories_list",
                    "zp_shop_articles_list",
                    "zp_shop_option_values_list",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "This read-only tool does not execute GUI fix actions and does not contact the online shop backend.",
                    "quickMode skips option-value, category, and article completeness checks, matching the lighter build-time validation style.",
                    "IBAN/BIC checksum validation is intentionally left to the interactive shop validation for now."
                ],
                true),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            QuickMode: quickMode,
            Success: issues.Count == 0,
            IssueCount: issues.Count,
            Issues: issues);
    }

    /// <summary>
    /// Any exception from validate is recorded with its message as the issue detail; no fix tool is
    /// attached to these issues.
    /// </summary>
    private static void RunShopValidationSection(List<ShopValidationIssueInfo> issues, string code, string title, string targetKind, string relatedTool, Action validate)
    {
        try
        {
            validate();
        }
        catch (Exception exception)
        {
            AddShopValidationIssue(
                issues,
                code,
                title,
                exception.Message,
                targetKind: targetKind,
                relatedTool: relatedTool);
        }
    }

    #endregion
}
