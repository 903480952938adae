using System.Text.RegularExpressions;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The tool methods zp_asset_categories_list/_create/_update, zp_bulk_attributes_validate/_upsert
/// and zp_project_content_quality_audit, over the helpers of the asset and bulk-attribute files.
/// </summary>
public sealed partial class ProjectReadService
{
    private const int MaximumContentQualityAuditMaxFindings = 2000;

    public AssetCategoriesListResult ListAssetCategories(string projectPath)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var categories = project.AssetManager.GetAllAssetCategories().Select(ToAssetCategoryInfo).ToArray();
            return new AssetCategoriesListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_asset_categories_list",
                    "All image albums and file categories of the project.",
                    new[] { "Use the category ids with zp_assets_list, zp_asset_category_update or zp_asset_category_delete." },
                    new[] { "zp_assets_list", "zp_asset_category_create", "zp_asset_category_update", "zp_asset_category_delete", "zp_usage_guide" },
                    new[] { "Image categories are root-level albums; only file categories can be nested." }),
                BuildProjectInfo(project, resolvedProjectPath),
                categories.Length,
                categories);
        });
    }

    public AssetCategoryMutationResult CreateAssetCategory(string projectPath, string assetType, string name, int? parentCategoryId = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.No, (project, resolvedProjectPath) =>
        {
            var type = ParseAssetType(assetType);
            var normalizedName = NormalizeRequired(name ?? string.Empty, nameof(name));
            var parent = ResolveAssetCategoryParent(project, type, parentCategoryId);
            var category = CreateAssetCategoryInternal(project, type, normalizedName, parent);
            return CreateAssetCategoryMutationResult(project, resolvedProjectPath, "zp_asset_category_create", "create_asset_category",
                "The asset category was created.", new[] { "AssetCategory" }, category);
        });
    }

    public AssetCategoryMutationResult UpdateAssetCategory(string projectPath, int categoryId, string? name = null, int? parentCategoryId = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.No, (project, resolvedProjectPath) =>
        {
            var category = GetAssetCategory(project, categoryId, nameof(categoryId));
            var changedFields = new List<string>();

            // null keeps the parent, 0 moves the category to the root.
            var parentId = category.ParentID;
            if (parentCategoryId is not null)
            {
                var parent = ResolveAssetCategoryParent(project, category.Type, parentCategoryId);
                if (parent != null && (parent.ID == category.ID || IsAssetCategoryDescendantOf(parent, category)))
                {
                    throw new InvalidOperationException("Eine Asset-Kategorie kann nicht unter sich selbst oder eine ihrer Unterkategorien verschoben werden.");
                }

                parentId = parent?.ID ?? 0;
            }

            var newName = name is null ? category.UIName : NormalizeRequired(name, nameof(name));
            if (parentId != category.ParentID || !string.Equals(newName, category.UIName, StringComparison.Ordinal))
            {
                EnsureAssetCategoryNameAvailable(project, category.Type, newName, parentId, category.ID);
            }

            if (!string.Equals(newName, category.UIName, StringComparison.Ordinal))
            {
                category.UIName = newName;
                changedFields.Add(nameof(WebAssetCategory.UIName));
            }

            if (parentId != category.ParentID)
            {
                category.ParentID = parentId;
                changedFields.Add(nameof(WebAssetCategory.ParentID));
            }

            if (changedFields.Count > 0)
            {
                category.Validate(true);
                category.Store(CreateStoreInformation());
            }

            return CreateAssetCategoryMutationResult(project, resolvedProjectPath, "zp_asset_category_update", "update_asset_category",
                "The asset category metadata was updated.", changedFields, category);
        });
    }

    private static AssetCategoryMutationResult CreateAssetCategoryMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string operation,
        string usageHint,
        IReadOnlyList<string> changedFields,
        WebAssetCategory category)
    {
        var warnings = new List<string>();
        var refresh = CreateAssetInventoryRefreshInfo(project, warnings, "Die Kategorie-/Asset-Inventarliste sollte neu gelesen werden.");
        return new AssetCategoryMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                new[] { "Call zp_asset_categories_list to refresh the category structure." },
                new[] { "zp_asset_categories_list", "zp_assets_list", "zp_usage_guide" },
                new[] { "Image categories are root-level albums; only file categories can be nested." },
                false),
            new AutomationMutationInfo(operation, changedFields.Count > 0, changedFields, warnings, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToAssetCategoryInfo(category),
            null);
    }

    public BulkAttributesValidationResult ValidateBulkAttributes(
        string projectPath,
        string? changesJson = null,
        string? changesCsvPath = null,
        string? csvDelimiter = ",",
        int maxChanges = 500)
    {
        var delimiter = csvDelimiter ?? ",";
        ValidateBulkAttributeArguments(changesJson, changesCsvPath, delimiter, maxChanges);
        var input = LoadBulkAttributeInput(changesJson, changesCsvPath, delimiter, out var inputFormat);
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var set = ValidateBulkAttributeRows(project, input, inputFormat, maxChanges);
            return new BulkAttributesValidationResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_bulk_attributes_validate",
                    "The attribute batch was validated against the project; nothing was changed.",
                    new[] { "Fix the rows with errors, then call zp_bulk_attributes_upsert with the same input and confirmBulkAttributeUpsert=true." },
                    new[] { "zp_bulk_attributes_upsert", "zp_attributes_list", "zp_usage_guide" },
                    new[] { "The summary counts cover all rows; maxChanges only limits the returned rows." }),
                BuildProjectInfo(project, resolvedProjectPath),
                set.Summary,
                set.Changes,
                set.Warnings);
        });
    }

    public BulkAttributesUpsertResult UpsertBulkAttributes(
        string projectPath,
        string? changesJson = null,
        string? changesCsvPath = null,
        string? csvDelimiter = ",",
        int maxChanges = 500,
        bool confirmBulkAttributeUpsert = false)
    {
        // As the other writing tools: without the confirmation nothing is opened or changed.
        if (!confirmBulkAttributeUpsert)
        {
            throw new InvalidOperationException(
                "Das Bulk-Upsert ändert Projekt- und Seitenattribute. Prüfen Sie die Eingabe zuerst mit zp_bulk_attributes_validate und setzen Sie confirmBulkAttributeUpsert=true.");
        }

        var delimiter = csvDelimiter ?? ",";
        ValidateBulkAttributeArguments(changesJson, changesCsvPath, delimiter, maxChanges);
        var input = LoadBulkAttributeInput(changesJson, changesCsvPath, delimiter, out var inputFormat);
        return OpenProject(projectPath, ReadOnlyMode.No, (project, resolvedProjectPath) =>
        {
            // A batch with any invalid row is applied not at all.
            var validation = ValidateBulkAttributeRows(project, input, inputFormat, maxChanges);
            if (validation.Summary.ErrorCount > 0)
            {
                throw new InvalidOperationException(
                    $"Die Eingabe enthält {validation.Summary.ErrorCount} fehlerhafte Zeile(n); es wurde nichts geändert. Prüfen Sie die Zeilen mit zp_bulk_attributes_validate.");
            }

            var set = ApplyBulkAttributeRows(project, input, inputFormat, maxChanges);
            var warnings = set.Warnings.ToList();
            var refresh = set.Summary.AppliedCount > 0
                ? MarkAllPagesDirtyForAutomation(project, "Attribute wurden per AutomationServer gesetzt.", warnings, requiresPreviewSmoke: false, recommendedTools: null, usageHint: null)
                : null;
            return new BulkAttributesUpsertResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_bulk_attributes_upsert",
                    "The attribute batch was applied to the project.",
                    new[] { "Call zp_build_website so that the output shows the changed attributes." },
                    new[] { "zp_bulk_attributes_validate", "zp_attributes_list", "zp_build_website", "zp_usage_guide" },
                    new[] { "Rows are applied one after the other; a row that repeats an earlier target updates it." },
                    false),
                BuildProjectInfo(project, resolvedProjectPath),
                new AutomationMutationInfo("bulk_upsert_attributes", set.Summary.AppliedCount > 0, new[] { "Attributes" }, warnings, refresh),
                set.Summary,
                set.Changes,
                warnings);
        });
    }

    private static readonly Regex ContentQualityImgRegex = new(@"<img\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    // An img without alt text: no alt attribute, or an empty one.
    private static readonly Regex ContentQualityImgWithoutAltRegex = new(@"<img\b(?![^>]*\balt\s*=\s*[""']?[^\s""'>])[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    private static readonly Regex ContentQualityH1Regex = new(@"<h1\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    private static readonly string[] ContentQualitySignals = [@"direct_img_html", @"img_missing_alt", @"h1_in_article", @"multiple_h1_on_page", @"empty_image_reference", @"header_area_ambiguity"];

    public ProjectContentQualityAuditResult AuditProjectContentQuality(
        string projectPath,
        int? pageId = null,
        bool includeInactive = false,
        int maxFindings = 250)
    {
        if (maxFindings is < 1 or > MaximumContentQualityAuditMaxFindings)
        {
            throw new ArgumentOutOfRangeException(nameof(maxFindings), maxFindings, $"maxFindings muss zwischen 1 und {MaximumContentQualityAuditMaxFindings} liegen.");
        }

        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            WebPage? onePage = pageId is > 0 ? GetPageOrProjectFolder(project, pageId.Value, nameof(pageId)) : null;
            var pages = onePage != null
                ? new List<WebPage> { onePage }
                : project.PageManager.GetAllPagesFlat().Where(page => !page.IsProjectFolder && (includeInactive || page.IsActive)).ToList();
            var activeMode = includeInactive ? PageActiveMode.All : PageActiveMode.Active;
            string[] tools = ["zp_pages_list", "zp_page_articles_list", "zp_article_values_get", "zp_article_widget_model_get", "zp_article_styles_list", "zp_assets_list", "zp_preview_smoke", "zp_link_check"];

            var findings = new List<ProjectContentQualityAuditFindingInfo>();
            int articleCount = 0, valueCount = 0;
            foreach (var page in pages)
            {
                var pageH1Count = 0;
                foreach (var article in project.PageManager.GetArticles(page, activeMode))
                {
                    articleCount++;
                    var model = CreateArticleWidgetModel(article, includeRawValues: false);
                    if (string.Equals(article.AreaName, @"Header", StringComparison.OrdinalIgnoreCase) && model.ModelKind != @"sliding_page_header")
                        findings.Add(new(@"warning", @"header_area_ambiguity", "Der Artikel liegt im Inhaltsbereich Header, ist aber kein sliding_page_header-Modell; gemeint sein kann auch der Website-/Layout-Header, das Logo oder die Navigation.", page.ID, page.TitleOrName, article.ID, article.Name, article.AreaName, article.StyleName, article.EditorType.ToString(), null, 1, tools));
                    // The image references: the style's image fields (they hold an image asset's ObjectID) and those of the semantic widget model.
                    var imageFields = GetArticleFieldDefinitions(article).Where(field => DetermineArticleWidgetFieldKind(field) == @"image_oid").Select(field => field.Name)
                        .Concat(EnumerateArticleWidgetModelFields(model.Fields, model.Items).Where(field => field.ValueKind is @"image_oid" or @"album_oid").Select(field => field.FieldName));
                    foreach (var imageField in imageFields.Distinct(StringComparer.OrdinalIgnoreCase))
                        if (!article.RawFieldValues.TryGetValue(imageField, out var reference) || string.IsNullOrWhiteSpace(reference))
                            findings.Add(new(@"warning", @"empty_image_reference", "Das Bildfeld verweist auf kein Bild-Asset.", page.ID, page.TitleOrName, article.ID, article.Name, article.AreaName, article.StyleName, article.EditorType.ToString(), imageField, 1, tools));
                    foreach (var (fieldName, value) in article.RawFieldValues)
                    {
                        if (string.IsNullOrEmpty(value)) continue;
                        valueCount++;
                        var imgCount = ContentQualityImgRegex.Matches(value).Count;
                        var withoutAltCount = ContentQualityImgWithoutAltRegex.Matches(value).Count;
                        var h1Count = ContentQualityH1Regex.Matches(value).Count;
                        pageH1Count += h1Count;
                        if (imgCount > 0)
                            findings.Add(new(@"warning", @"direct_img_html", "Das Feld enthält direktes <img>-HTML statt eines Bild-Assets.", page.ID, page.TitleOrName, article.ID, article.Name, article.AreaName, article.StyleName, article.EditorType.ToString(), fieldName, imgCount, tools));
                        if (withoutAltCount > 0)
                            findings.Add(new(@"warning", @"img_missing_alt", "Ein <img> im Feld hat keinen Alternativtext.", page.ID, page.TitleOrName, article.ID, article.Name, article.AreaName, article.StyleName, article.EditorType.ToString(), fieldName, withoutAltCount, tools));
                        if (h1Count > 0)
                            findings.Add(new(@"info", @"h1_in_article", "Das Feld enthält eine H1-Überschrift.", page.ID, page.TitleOrName, article.ID, article.Name, article.AreaName, article.StyleName, article.EditorType.ToString(), fieldName, h1Count, tools));
                    }
                }

                if (pageH1Count > 1)
                    findings.Add(new(@"warning", @"multiple_h1_on_page", $"Die Seite enthält {pageH1Count} H1-Überschriften in Artikeln.", page.ID, page.TitleOrName, null, null, null, null, null, null, pageH1Count, tools));
            }

            var returned = findings.Take(maxFindings).ToArray();
            return new ProjectContentQualityAuditResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_content_quality_audit",
                    "Heuristic findings over the stored article field values; nothing was changed.",
                    new[] { "Fix findings with zp_article_values_update and audit again." },
                    tools.Concat(["zp_usage_guide"]).ToArray(),
                    new[] { "The audit reads stored HTML only; it does not render pages." }),
                BuildProjectInfo(project, resolvedProjectPath),
                onePage != null ? ToPageInfo(onePage) : null,
                new ProjectContentQualityAuditSummaryInfo(
                    pages.Count,
                    articleCount,
                    valueCount,
                    returned.Length,
                    findings.Count > returned.Length,
                    ContentQualitySignals),
                returned);
        });
    }
}
