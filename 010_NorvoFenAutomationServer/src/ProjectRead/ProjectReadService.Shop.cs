/*
 * Shop operations and helpers for the automation server's project service, run on a project that
 * OpenProject opens and hands to a callback. DeleteShopCategory and the two read tools follow the
 * same path: open the project, pass EnsureReadableShop where the shop database is needed, do the
 * work, then build a result. That result carries discovery metadata, project info and shop state.
 * The category helpers validate ids, parents and sibling positions before models are changed. The
 * settings helpers write into project.SettingsDynamic and flush it. Failures in dirty-marking and
 * widget syncing become warnings instead of exceptions.
 */
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Equitation.Inventory;
using Zeta.VoyagerLibrary.Core.Tools.Collections;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBase.Logging;
using NorvoFen.RuntimeBusinessLogic.Layouts;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using StyleCompatibilityAdapters = NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Rendering;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Permanently deletes one shop category. Each of the three flags must be set explicitly for
    /// the case it covers, or the call throws before anything is deleted.
    /// </summary>
    public ShopCategoryMutationResult DeleteShopCategory(
        string projectPath,
        int categoryId,
        bool confirmPermanentDelete = false,
        bool deleteChildren = false,
        bool deleteLinkedArticles = false)
    {
        // AllowWrite is needed because the callback changes the shop database and the project's
        // dynamic settings.
        return OpenProject(projectPath, ReadOnlyMode.AllowWrite, (project, resolvedProjectPath) =>
        {
            // The confirmation check comes before EnsureReadableShop, so an unconfirmed call fails
            // without opening the shop database.
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um die Shop-Kategorie dauerhaft zu löschen.");
            }

            var context = EnsureReadableShop(project);
            var categoryController = new ShopCategoryController(context);
            var articleCategoryController = new ShopArticlesCategoriesController(context);
            // Throws for ids of 0 or less and for ids with no stored category.
            var category = GetShopCategory(categoryController, categoryId, nameof(categoryId));
            // Taken before the delete, so the result shows the category as it was, with its child
            // and linked-article counts still filled in.
            var deletedCategory = ToShopCategoryInfo(category, categoryController, articleCategoryController);
            // A null Id is read as 0, which GetChildCategories also treats as the parent id of
            // top-level categories.
            var childCount = categoryController.GetChildCategories(category.Id ?? 0).Length;
            var linkedArticleCount = articleCategoryController.GetFor(category).Length;
            var warnings = new List<string>();

            // The child and link guards run in this order, so a category that has both is reported
            // for its children first.
            if (childCount > 0 && !deleteChildren)
            {
                throw new InvalidOperationException($"Die Shop-Kategorie mit ID {categoryId} hat {childCount} Unterkategorie(n). Setzen Sie deleteChildren=true, wenn diese rekursiv gelöscht werden sollen.");
            }

            if (linkedArticleCount > 0 && !deleteLinkedArticles)
            {
                throw new InvalidOperationException($"Die Shop-Kategorie mit ID {categoryId} ist mit {linkedArticleCount} Artikel(n) verknüpft. Setzen Sie deleteLinkedArticles=true, wenn Verknüpfungen und nur dort enthaltene Artikel mit entfernt werden dürfen.");
            }

            if (linkedArticleCount > 0)
            {
                warnings.Add("Beim Löschen entfernt die vorhandene Runtime Kategorie-Verknüpfungen und löscht Artikel, die ausschließlich dieser Kategorie zugeordnet sind.");
            }

            // A category with no children and no linked articles goes through DeleteForAutomation.
            // Every other case uses the general Delete with a null second argument.
            if (childCount <= 0 && linkedArticleCount <= 0)
            {
                categoryController.DeleteForAutomation(category);
            }
            else
            {
                categoryController.Delete(category, null);
            }
            // Dirty-marking failures only add a warning, so a delete that already happened is
            // still reported as changed.
            MarkShopDirtyIfPossible(context, "Shop-Kategorie wurde per AutomationServer gelöscht.", warnings);

            return CreateShopCategoryMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_category_delete",
                "The requested shop category was permanently deleted through the runtime shop category model.",
                "delete_shop_category",
                true,
                ["Category"],
                warnings,
                null,
                deletedCategory);
        });
    }

    /// <summary>
    /// Builds the shared result for category writes; deletedCategory is filled only by deletes.
    /// </summary>
    private static ShopCategoryMutationResult CreateShopCategoryMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopCategoryInfo? category,
        ShopCategoryInfo? deletedCategory = null)
    {
        // Copied into a List so the same list instance goes to MarkShopOutputDirtyForAutomation
        // and into the mutation info, and anything added through it is reported.
        var warningList = warnings.ToList();
        var refresh = MarkShopOutputDirtyForAutomation(project, changed, warningList, "Shop-Kategorien wurden per AutomationServer geändert.");
        return new ShopCategoryMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                ["Call zp_shop_categories_list to refresh the shop category list.", "Call zp_shop_summary_get when updated shop counts are needed."],
                ["zp_shop_categories_list", "zp_shop_articles_list", "zp_shop_summary_get", "zp_usage_guide"],
                ["Shop category writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.", "Deletion uses the existing runtime delete behavior and is permanent."],
                false),
            new AutomationMutationInfo(operation, changed, changedFields, warningList, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            category,
            deletedCategory);
    }

    /// <summary>
    /// Maps a category model to its output record; languages are sorted by code,
    /// case-insensitively, and a null language list becomes an empty one.
    /// </summary>
    private static ShopCategoryInfo ToShopCategoryInfo(
        ShopCategoryModel category,
        ShopCategoryController categoryController,
        ShopArticlesCategoriesController articleCategoryController)
    {
        // The Id is null-coalesced to 0 for both the output and the child lookup, so an unsaved
        // category would query top-level categories.
        var categoryId = category.Id ?? 0;
        return new ShopCategoryInfo(
            categoryId,
            category.ParentId ?? 0,
            category.OrderPosition,
            category.IsActive,
            category.Slug,
            category.ImageOid,
            categoryController.GetChildCategories(categoryId).Length,
            articleCategoryController.GetFor(category).Length,
            (category.Languages ?? [])
                .OrderBy(language => language.LanguageCode, StringComparer.OrdinalIgnoreCase)
                .Select(ToShopCategoryLanguageInfo)
                .ToList());
    }

    private static ShopCategoryLanguageInfo ToShopCategoryLanguageInfo(
        ShopCategoryLanguageModel language)
    {
        return new ShopCategoryLanguageInfo(
            language.LanguageCode,
            language.Name,
            language.Description,
            language.ArticleListTemplate,
            language.ArticleDetailsTemplate,
            language.SeoName,
            language.SeoDescription);
    }

    /// <summary>
    /// Resolves a category by id and turns both an invalid id and a missing category into
    /// exceptions, so callers never receive null.
    /// </summary>
    private static ShopCategoryModel GetShopCategory(
        ShopCategoryController categoryController,
        int categoryId,
        string parameterName)
    {
        if (categoryId <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, categoryId, "Eine gültige Shop-Kategorie-ID muss größer als 0 sein.");
        }

        return categoryController.GetCategoryById(categoryId)
            ?? throw new InvalidOperationException($"Die Shop-Kategorie mit ID {categoryId} wurde nicht gefunden.");
    }

    /// <summary>
    /// Treats null, 0 and negative values as "no parent" and returns 0. Any positive id must name
    /// an existing category, otherwise GetShopCategory throws.
    /// </summary>
    private static int NormalizeShopCategoryParentId(
        ShopCategoryController categoryController,
        int? parentCategoryId)
    {
        if (!parentCategoryId.HasValue || parentCategoryId.Value <= 0)
        {
            return 0;
        }

        GetShopCategory(categoryController, parentCategoryId.Value, nameof(parentCategoryId));
        return parentCategoryId.Value;
    }

    /// <summary>
    /// Gives the slot after the highest existing sibling position, not the sibling count. For
    /// siblings at 1, 3 and 7 it returns 8; with no siblings it returns 1.
    /// </summary>
    private static int GetNextShopCategoryOrderPosition(
        ShopCategoryController categoryController,
        int parentId)
    {
        var siblings = categoryController.GetChildCategories(parentId);
        return siblings.Length <= 0
            ? 1
            : siblings.Max(category => category.OrderPosition) + 1;
    }

    /// <summary>
    /// Counts the siblings other than the category itself and adds 1. With three other siblings it
    /// returns 4, the last value NormalizeShopCategorySiblingOrder accepts.
    /// </summary>
    private static int GetShopCategoryAppendPosition(
        ShopCategoryController categoryController,
        ShopCategoryModel category)
    {
        var categoryId = category.Id ?? 0;
        var parentId = category.ParentId ?? 0;
        return categoryController.GetChildCategories(parentId)
            .Count(sibling => (sibling.Id ?? 0) != categoryId) + 1;
    }

    /// <summary>
    /// Places the category at a 1-based position among its siblings and renumbers them all to 1..n.
    /// It only changes the models in memory and returns the ones whose position changed; nothing
    /// here stores them.
    /// </summary>
    private static ShopCategoryModel[] NormalizeShopCategorySiblingOrder(
        ShopCategoryController categoryController,
        ShopCategoryModel category,
        int position)
    {
        var categoryId = category.Id ?? 0;
        // An unsaved category has no Id to exclude from its siblings, so sorting it is refused.
        if (categoryId <= 0)
        {
            throw new InvalidOperationException("Shop-Kategorien können erst nach dem Speichern sortiert werden.");
        }

        // The category is removed from its siblings before reinsertion, so it cannot appear twice.
        // Ties on OrderPosition are broken by Id, which keeps renumbering stable.
        var siblings = categoryController.GetChildCategories(category.ParentId ?? 0)
            .Where(sibling => (sibling.Id ?? 0) != categoryId)
            .OrderBy(sibling => sibling.OrderPosition)
            .ThenBy(sibling => sibling.Id ?? 0)
            .ToList();
        // Valid positions run from 1 to the sibling count plus one, where the upper bound appends
        // the category at the end.
        if (position <= 0 || position > siblings.Count + 1)
        {
            throw new ArgumentOutOfRangeException(nameof(position), position, $"position muss zwischen 1 und {siblings.Count + 1} liegen.");
        }

        // Example: siblings A(1), B(2) and C(5) with position 2 give A, category, B, C. They are
        // renumbered 1 to 4, and only the category, B and C are returned, because A already holds
        // 1.
        siblings.Insert(position - 1, category);
        var updated = new List<ShopCategoryModel>();
        for (var index = 0; index < siblings.Count; index++)
        {
            var expectedPosition = index + 1;
            if (siblings[index].OrderPosition != expectedPosition)
            {
                siblings[index].OrderPosition = expectedPosition;
                updated.Add(siblings[index]);
            }
        }

        return updated.ToArray();
    }

    /// <summary>
    /// Rejects moves that would create a cycle in the category tree. A target parent of 0 or less
    /// means top level and is always allowed.
    /// </summary>
    private static void EnsureShopCategoryCanMoveToParent(
        ShopCategoryController categoryController,
        ShopCategoryModel category,
        int newParentId)
    {
        var categoryId = category.Id ?? 0;
        if (newParentId <= 0)
        {
            return;
        }

        if (newParentId == categoryId)
        {
            throw new InvalidOperationException("Eine Shop-Kategorie kann nicht ihr eigener Parent sein.");
        }

        // Walks up from the new parent to the root. Example: moving category 5 under 9, where 9's
        // parent is 7 and 7's parent is 5, reaches 7 and then throws because 7's parent is 5.
        var ancestor = GetShopCategory(categoryController, newParentId, nameof(newParentId));
        while ((ancestor.ParentId ?? 0) > 0)
        {
            if (ancestor.ParentId == categoryId)
            {
                throw new InvalidOperationException("Eine Shop-Kategorie kann nicht unter eine eigene Unterkategorie verschoben werden.");
            }

            // A missing ancestor id makes GetShopCategory throw, which aborts the move.
            ancestor = GetShopCategory(categoryController, ancestor.ParentId ?? 0, nameof(newParentId));
        }
    }

    /// <summary>
    /// Uses the explicit code first, then the project's "shop-default-currency-code" setting, then
    /// "EUR". Each value is trimmed and upper-cased, so " chf " becomes "CHF".
    /// </summary>
    private static string ResolveShopCurrencyCode(
        WebProject project,
        ShopContext context,
        string? currencyCode)
    {
        if (!string.IsNullOrWhiteSpace(currencyCode))
        {
            return currencyCode.Trim().ToUpperInvariant();
        }

        var defaultCurrencyCode = ToStringOrDefault(project.SettingsDynamic["shop-default-currency-code"], null);
        if (!string.IsNullOrWhiteSpace(defaultCurrencyCode))
        {
            return defaultCurrencyCode.Trim().ToUpperInvariant();
        }

        return "EUR";
    }

    /// <summary>
    /// Maps English and German synonyms, compared case-insensitively, plus the literal "%" onto the
    /// two modes. Anything else falls through to a case-insensitive enum-name parse before an
    /// exception is thrown.
    /// </summary>
    private static ShopAmountMode ParseShopAmountMode(string? value, string parameterName)
    {
        var mode = NormalizeRequired(value, parameterName);
        if (mode.EqualsNoCase("absolute") || mode.EqualsNoCase("betrag") || mode.EqualsNoCase("fixed"))
        {
            return ShopAmountMode.Absolute;
        }

        if (mode.EqualsNoCase("percentage") || mode.EqualsNoCase("percent") || mode.EqualsNoCase("prozent") || mode == "%")
        {
            return ShopAmountMode.Percentage;
        }

        if (Enum.TryParse<ShopAmountMode>(mode, true, out var parsed))
        {
            return parsed;
        }

        throw new ArgumentException("amountMode muss „Absolute“ oder „Percentage“ sein.", parameterName);
    }

    /// <summary>
    /// A blank value yields the fallback. Parsing tries the invariant culture first and the current
    /// culture second, and either way the time part is dropped.
    /// </summary>
    private static DateTime ParseShopDateOrDefault(string? value, DateTime fallback, string parameterName)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return fallback.Date;
        }

        if (DateTime.TryParse(value.Trim(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out var parsed)
            || DateTime.TryParse(value.Trim(), System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AssumeLocal, out parsed))
        {
            return parsed.Date;
        }

        throw new ArgumentException("Das Datum muss als gültiges Datum angegeben werden, bevorzugt im Format yyyy-MM-dd.", parameterName);
    }

    /// <summary>
    /// Confirms the shop is switched on and that its settings can actually be read, and returns the
    /// context to use afterwards.
    /// </summary>
    private static ShopContext EnsureReadableShop(WebProject project)
    {
        var context = project.CreateShopContext();
        if (!new ShopSettingsController(context).WantOnlineShop)
        {
            throw new InvalidOperationException("Der Shop ist deaktiviert. Aktivieren Sie ihn zuerst mit zp_shop_set_enabled.");
        }

        // The guard is set before the first database read below.
        project.EnsureShopConnectionPoolGuard();

        try
        {
            // The settings read is a probe; only whether it throws matters, so the result is
            // discarded.
            _ = new ShopSettingsController(context).GetAll(false).Length;
        }
        catch (Exception firstException)
        {
            // One retry follows a failed first read. If the retry also fails, both exceptions are
            // kept in an AggregateException and the message uses the retry's error.
            try
            {
                _ = new ShopSettingsController(context).GetAll(false).Length;
            }
            catch (Exception retryException)
            {
                throw new InvalidOperationException("Die Shop-Datenbank konnte nicht geöffnet werden: " + retryException.Message, new AggregateException(firstException, retryException));
            }
        }

        return context;
    }

    /// <summary>
    /// Uses the explicit code trimmed and upper-cased, otherwise the default language of
    /// ShopLegalEntityController.
    /// </summary>
    private static string ResolveShopLanguageCode(ShopContext context, string? languageCode)
    {
        if (!string.IsNullOrWhiteSpace(languageCode))
        {
            return languageCode.Trim().ToUpperInvariant();
        }

        return new ShopLegalEntityController(context).DefaultLanguageCode;
    }

    /// <summary>
    /// Null stays null; otherwise NormalizeOptional decides first and the result is upper-cased.
    /// </summary>
    private static string? NormalizeOptionalUpperInvariant(string? value)
    {
        return NormalizeOptional(value)?.ToUpperInvariant();
    }

    /// <summary>
    /// A null value means "not provided" and leaves the setting untouched. An empty string is a
    /// real value and is passed on to SetIfChanged.
    /// </summary>
    private static void SetShopDynamicStringIfProvided(
        WebProject project,
        ICollection<string> changedFields,
        string key,
        string? newValue)
    {
        if (newValue is null)
        {
            return;
        }

        // The current value is read as an empty string when ToStringOrDefault gives null, and the
        // field is recorded as "SettingsDynamic." plus the key.
        SetIfChanged(
            changedFields,
            "SettingsDynamic." + key,
            () => ToStringOrDefault(project.SettingsDynamic[key], null) ?? string.Empty,
            value => project.SettingsDynamic[key] = value,
            newValue);
    }

    /// <summary>
    /// Sets IsActive on every article that uses a global, non-deprecated, named article style, and
    /// returns how many articles were changed and stored.
    /// </summary>
    private static int SetShopWidgetArticlesActive(
        WebProject project,
        bool isActive,
        ICollection<string> warnings)
    {
        try
        {
            // Style names are deduplicated case-insensitively, and legacy styles are included
            // through the legacy adapter option.
            var styleNames = project.StyleManager
                .GetAllArticleStyles(false, StyleCompatibilityAdapters.LegacyInMemoryAdapterBehavior.IncludeLegacy)
                .Where(style => style is not null && !style.IsDeprecated && style.Zone == StyleZone.Global && !string.IsNullOrWhiteSpace(style.Name))
                .Select(style => style.Name)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToArray();
            var updated = 0;
            // One article can match several style names, so articles are deduplicated by ID before
            // being updated.
            foreach (var article in styleNames
                .SelectMany(styleName => project.ArticleManager.GetArticlesByArticleStyleName(styleName))
                .DistinctBy(article => article.ID))
            {
                // Articles already in the wanted state are skipped, so they are neither stored
                // again nor counted.
                if (article.IsActive == isActive)
                {
                    continue;
                }

                article.IsActive = isActive;
                article.Store(CreateStoreInformation());
                updated++;
            }

            return updated;
        }
        catch (Exception ex)
        {
            warnings.Add("Shop-Widget-Artikel konnten nicht synchronisiert werden: " + ex.Message);
            return 0;
        }
    }

    /// <summary>
    /// Marks both the Categories and Articles dirty flags, because deleting a category can affect
    /// article output too.
    /// </summary>
    private static void MarkShopDirtyIfPossible(ShopContext context, string reason, ICollection<string> warnings)
    {
        try
        {
            // A context without a project has nowhere to store the flags and is skipped without a
            // warning.
            if (context.Project is null)
            {
                return;
            }

            SetShopDirty(context.Project, ShopDirtyItem.Categories, reason);
            SetShopDirty(context.Project, ShopDirtyItem.Articles, reason);
        }
        catch (Exception ex)
        {
            warnings.Add("Shop-Dirty-State konnte nicht gesetzt werden: " + ex.Message);
        }
    }

    /// <summary>
    /// Sets one flag per output flavor under keys shaped like ShopDirty.IsDirty.{flavor}.{what},
    /// then flushes once after all are written.
    /// </summary>
    private static void SetShopDirty(WebProject project, ShopDirtyItem what, string reason)
    {
        var flavors = OutputFlavor.All.AsArray();
        foreach (var flavor in flavors)
        {
            project.SettingsDynamic[$"ShopDirty.IsDirty.{flavor}.{what}"] = true;
        }

        project.SettingsDynamic.Flush(false);
    }

    /// <summary>
    /// Returns true only when the stored value differed and was overwritten and flushed; an
    /// unchanged value is neither written nor flushed.
    /// </summary>
    private static bool SetDynamicBoolIfChanged(WebProject project, string key, bool value)
    {
        if (ToBool(project.SettingsDynamic[key]) == value)
        {
            return false;
        }

        project.SettingsDynamic[key] = value;
        project.SettingsDynamic.Flush(false);
        return true;
    }

    /// <summary>
    /// Read-only summary. It opens the project in ReadOnly mode and adds only the discovery
    /// metadata to the project info and shop state.
    /// </summary>
    public ShopSummaryResult GetShopSummary(string projectPath)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var metadata = AutomationServerDiscovery.CreateMetadata(
                "zp_shop_summary_get",
                "Use this result to inspect the project's shop activation state and sanitized shop database summary before planning shop automation.",
                [
                    "Use enabled/database_readable/counts to decide whether later shop tools can operate.",
                    "Call zp_shop_set_enabled when the shop switch must be changed."
                ],
                [
                    "zp_shop_set_enabled",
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
                    "zp_usage_guide"
                ],
                [
                    "This tool never returns shop backend passwords, reCAPTCHA secrets, or other secret values.",
                    "When the shop is active, opening the shop database may run the normal runtime schema/content upgrade path."
                ],
                true);

            return new ShopSummaryResult(
                metadata,
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project));
        });
    }

    /// <summary>
    /// Uses the same result shape as GetShopSummary, built from BuildProjectInfo and
    /// ToShopStateInfo; only the tool name and discovery metadata differ.
    /// </summary>
    public ShopSettingsResult GetShopSettings(string projectPath)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var metadata = AutomationServerDiscovery.CreateMetadata(
                "zp_shop_settings_get",
                "Use this result to inspect sanitized global shop settings before changing them.",
                [
                    "Call zp_shop_set_enabled when the shop is disabled and settings should become readable.",
                    "Call zp_shop_settings_update to change supported global shop settings.",
                    "Call zp_shop_validate before build/publish when configuration completeness matters."
                ],
                [
                    "zp_shop_settings_update",
                    "zp_shop_summary_get",
                    "zp_shop_set_enabled",
                    "zp_shop_validate",
                    "zp_shop_legal_entities_list",
                    "zp_shop_payment_methods_list",
                    "zp_shop_shipment_cost_sets_list",
                    "zp_usage_guide"
                ],
                [
                    "This tool never returns backend passwords, postal addresses, reCAPTCHA secrets, or other secret values; it exposes configured booleans instead.",
                    "When the shop is active, opening the shop database may run the normal runtime schema/content upgrade path."
                ],
                true);

            return new ShopSettingsResult(
                metadata,
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project));
        });
    }
}
