/*
 * Lists and inserts reusable article groups for automation tools. Both public methods run their
 * work inside OpenProject: listing opens the project read-only, and inserting opens it read-write.
 * Listing reads the groups, filters and sorts them, and maps each one to an ArticleGroupInfo.
 * Inserting looks up one group by name and checks the target area, completeness and license. It
 * then imports the group through ArticleGroupImporter, moves the new containers to the requested
 * position in the area and marks the page dirty. GetArticleGroupsForAutomation is the single
 * source of groups for both paths.
 */
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Returns the groups that match the flags, optionally narrowed to one page area, together with
    /// project and page info. The count in the result always equals the length of the returned
    /// list.
    /// </summary>
    public ArticleGroupsListResult ListArticleGroups(
        string projectPath,
        int? pageId = null,
        string? areaName = null,
        bool includeDeprecated = false,
        bool includeIncomplete = false,
        bool includeShared = false,
        bool includeDuplicates = false,
        string? packagingFolderPath = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            // Page and AreaName may both come back null. A null area name turns off the area
            // filter below, and a null page leaves the page info in the result empty.
            var optionalPageAndArea = ResolveOptionalPageArea(project, pageId, areaName);
            var page = optionalPageAndArea.Page;
            var resolvedAreaName = optionalPageAndArea.AreaName;

            // Deprecated groups are dropped unless includeDeprecated is set, and incomplete groups
            // are dropped unless includeIncomplete is set. Sorting is case-insensitive by root
            // category, then child category, then OrderPosition, then UI name. For example, two
            // groups under the same root and child with positions 2 and 1 are listed position 1
            // first.
            var articleGroups = GetArticleGroupsForAutomation(project, includeDuplicates, includeShared)
                .Where(group => group.ArticleGroup is not null)
                .Where(group => includeDeprecated || !group.ArticleGroup.IsDeprecated)
                .Where(group => includeIncomplete || !IncompleteArticleGroupHelper.IsArticleGroupIncomplete(group.ArticleGroup))
                .Where(group => resolvedAreaName is null || ((IOnPageInsertable)group.ArticleGroup).IsAllowedForArea(resolvedAreaName))
                .OrderBy(group => group.ArticleGroup.RootCategoryInternalName, StringComparer.OrdinalIgnoreCase)
                .ThenBy(group => group.ArticleGroup.ChildCategoryInternalName, StringComparer.OrdinalIgnoreCase)
                .ThenBy(group => group.ArticleGroup.OrderPosition)
                .ThenBy(group => group.ArticleGroup.UINameIntelligent, StringComparer.OrdinalIgnoreCase)
                .Select(ToArticleGroupInfo)
                .ToList();

            return new ArticleGroupsListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_article_groups_list",
                    "Use this result to discover reusable article groups that can be inserted into a page area.",
                    [
                        "Use article_group.name as articleGroupName for zp_article_group_insert.",
                        "Pass pageId and areaName to filter to groups allowed for one concrete page area.",
                        "Incomplete groups cannot be inserted by the AutomationServer because it does not perform online downloads."
                    ],
                    [
                        "zp_page_areas_list",
                        "zp_article_group_insert",
                        "zp_page_content_structure_get",
                        "zp_article_styles_list",
                        "zp_usage_guide"
                    ],
                    [
                        "Article groups are read from scoped layout/project/global folders. Pass packagingFolderPath when running from an isolated build output that has no adjacent Packaging folder.",
                        "Duplicate names are hidden by default using the runtime scope precedence.",
                        "The tool does not download missing online article-group content."
                    ],
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                page is null ? null : ToPageInfo(page),
                resolvedAreaName,
                articleGroups.Count,
                articleGroups);
        });
    }

    /// <summary>
    /// Imports the named group into one area of a normal page. Position is zero-based among the
    /// area's containers, and null appends the group at the end.
    /// </summary>
    public ArticleGroupInsertResult InsertArticleGroup(
        string projectPath,
        int pageId,
        string areaName,
        string articleGroupName,
        int? position = null,
        bool includeDeprecated = false,
        bool includeShared = false,
        string? packagingFolderPath = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            // The page id, the area name and the group name are all resolved before any check
            // runs, so an unknown value fails before anything is imported.
            var page = GetNormalPage(project, pageId, nameof(pageId));
            var resolvedAreaName = ResolveAreaName(page, areaName);
            var readArticleGroup = GetArticleGroupForInsert(project, articleGroupName, includeDeprecated, includeShared);
            var articleGroup = readArticleGroup.ArticleGroup;
            var insertable = (IOnPageInsertable)articleGroup;

            // The checks run in order: allowed area, then completeness, then license. Each failure
            // throws InvalidOperationException before ReloadContent or the import is reached.
            if (!insertable.IsAllowedForArea(resolvedAreaName))
                throw new InvalidOperationException($"Die Artikelgruppe „{articleGroupName}“ ist für den Bereich „{resolvedAreaName}“ nicht erlaubt.");
            if (IncompleteArticleGroupHelper.IsArticleGroupIncomplete(articleGroup))
                throw new InvalidOperationException($"Die Artikelgruppe „{articleGroupName}“ ist unvollständig und müsste zuerst online heruntergeladen werden. Der AutomationServer führt diesen Download nicht aus.");
            if (!ArticleGroupHelper.HasSufficientLicenseToInsertArticleGroup(articleGroup))
                throw new InvalidOperationException($"Die aktuelle Lizenz erlaubt das Einfügen der Artikelgruppe „{articleGroupName}“ nicht. Benötigtes Feature: {articleGroup.RequiredFeature}.");

            // The group's content is reloaded for the target page right before the import that
            // uses it.
            articleGroup.ReloadContent(page);
            var importResult = ArticleGroupImporter.Import(new ArticleGroupImportInformation
            {
                ArticleGroup = articleGroup,
                Page = page,
                Project = project,
                AreaName = resolvedAreaName
            });

            // The importer adds the containers to the area, and this call then moves them to the
            // requested index and fixes their order positions.
            SortImportedArticleGroupContainers(project, page, resolvedAreaName, importResult.ImportedContainers, position);

            var insertedContent = ToArticleGroupImportedContentInfo(importResult);
            // These four areas are always reported as changed. The asset areas are added only when
            // the imported content contains at least one asset of that kind.
            var changedAreas = new List<string> { "Containers", "Paragraphs", "ParagraphColumns", "Articles" };
            if (insertedContent.ImageAssetCount > 0)
                changedAreas.Add("ImageAssets");
            if (insertedContent.FileAssetCount > 0)
                changedAreas.Add("FileAssets");
            if (insertedContent.AssetCategoryCount > 0)
                changedAreas.Add("AssetCategories");

            // The list starts empty and is passed both to MarkPageDirtyForAutomation and to the
            // returned AutomationMutationInfo, so anything that call adds shows up in the result.
            var nextUsefulActions = new List<string>();
            var mutation = MarkPageDirtyForAutomation(project, page, "Artikelgruppe wurde per AutomationServer eingefügt.", nextUsefulActions, requiresPreviewSmoke: true);

            return new ArticleGroupInsertResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_article_group_insert",
                    "The selected article group was imported into the requested page area through the runtime ArticleGroupImporter.",
                    [
                        "Call zp_page_content_structure_get to inspect the inserted containers and articles.",
                        "Call zp_build_website afterwards when generated output should include the inserted content."
                    ],
                    [
                        "zp_article_groups_list",
                        "zp_page_content_structure_get",
                        "zp_page_articles_list",
                        "zp_build_website",
                        "zp_usage_guide"
                    ],
                    [
                        "This tool inserts complete article groups into a page area. It does not download incomplete article groups, build output, or publish.",
                        "position is zero-based within the target area's containers; omitted position appends to the end."
                    ],
                    false),
                new AutomationMutationInfo("insert_article_group", true, changedAreas, nextUsefulActions, mutation),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                resolvedAreaName,
                ToArticleGroupInfo(readArticleGroup),
                insertedContent);
        });
    }

    /// <summary>
    /// Reads every group visible from the project's folder scope context. The two trailing false
    /// arguments are fixed for all automation callers. A null UniqueArticleGroups gives an empty
    /// list, and entries without a model are removed, so callers can dereference ArticleGroup
    /// directly.
    /// </summary>
    private static IReadOnlyList<ReadArticleGroup> GetArticleGroupsForAutomation(WebProject project, bool includeDuplicates, bool includeShared)
    {
        var scopeContext = project.Context.GetFolderScopeSearchContext(project);
        var controller = new ScopedArticleGroupsReadController(scopeContext);
        return controller.ReadAllArticleGroups(
            includeDuplicates,
            includeShared,
            false,
            false).UniqueArticleGroups?.Where(group => group.ArticleGroup is not null).ToList()
            ?? [];
    }

    /// <summary>
    /// Duplicates are always excluded here, whatever the list call allowed, so each name maps to at
    /// most one scoped entry. A match on the internal Name wins over a match on UINameIntelligent.
    /// For example, if "Hero" is one group's Name and another group's UI name, the first group is
    /// returned. Both comparisons ignore case.
    /// </summary>
    private static ReadArticleGroup GetArticleGroupForInsert(WebProject project, string articleGroupName, bool includeDeprecated, bool includeShared)
    {
        var normalizedName = NormalizeRequired(articleGroupName, nameof(articleGroupName));
        var candidates = GetArticleGroupsForAutomation(project, includeDuplicates: false, includeShared: includeShared)
            .Where(group => includeDeprecated || !group.ArticleGroup.IsDeprecated)
            .ToArray();

        // Within each pass the first match in read order is taken. If neither pass matches,
        // InvalidOperationException reports the normalized name.
        return candidates.FirstOrDefault(group => group.ArticleGroup.Name?.EqualsNoCase(normalizedName) == true)
            ?? candidates.FirstOrDefault(group => group.ArticleGroup.UINameIntelligent.EqualsNoCase(normalizedName))
            ?? throw new InvalidOperationException($"Die Artikelgruppe „{normalizedName}“ wurde nicht gefunden.");
    }

    /// <summary>
    /// Maps one read group to its transport record. It throws if the model is missing and tags
    /// every attribute with "article_group". HasSufficientLicense and IsIncomplete are computed
    /// from the group each time this runs.
    /// </summary>
    private static ArticleGroupInfo ToArticleGroupInfo(ReadArticleGroup readArticleGroup)
    {
        var group = readArticleGroup.ArticleGroup ?? throw new InvalidOperationException("Die gelesene Artikelgruppe enthält kein Artikelgruppen-Modell.");
        var attributes = group.Attributes.Select(attribute => ToAttributeInfo(attribute, "article_group")).ToList();

        return new ArticleGroupInfo(
            Name: group.Name,
            UiName: group.UIName,
            UiNameIntelligent: group.UINameIntelligent,
            FolderName: group.FolderNameIntelligent,
            SourceFolderPath: group.LoadedFromJsonFolderPath,
            Scope: readArticleGroup.Scope.ToString(),
            RequiredFeature: group.RequiredFeature.ToString(),
            HasSufficientLicense: ArticleGroupHelper.HasSufficientLicenseToInsertArticleGroup(group),
            IsDeprecated: group.IsDeprecated,
            IsIncomplete: IncompleteArticleGroupHelper.IsArticleGroupIncomplete(group),
            WasDownloaded: group.WasDownloaded,
            FastInserts: group.FastInserts,
            OrderPosition: group.OrderPosition,
            RootCategory: group.RootCategoryInternalName,
            ChildCategory: group.ChildCategoryInternalName,
            SearchKeywords: group.FilterAndSearchKeywords,
            AllowedAreaNames: group.AllowedAreaNames,
            AttributeCount: attributes.Count,
            Attributes: attributes);
    }

    /// <summary>
    /// Puts the imported containers into one contiguous block at the given index among the area's
    /// other containers. For example, with three existing and two imported containers, the imported
    /// ones are first removed by ID, which leaves a count of 3. A null position then gives index 3,
    /// which appends the block. Position 1 places the block after the first existing container, and
    /// position 4 throws.
    /// </summary>
    private static void SortImportedArticleGroupContainers(WebProject project, WebPage page, string areaName, WebContainerCollection importedContainers, int? position)
    {
        // If the manager returns null for the area, an empty collection is used so the index math
        // still works. In that case only 0 or a null position is valid.
        var containers = project.ContainerManager.GetContainersForPageAndArea(page.ID, areaName) ?? new WebContainerCollection();
        var importedContainerIds = importedContainers.Select(container => container.ID).ToHashSet();
        containers.RemoveAll(container => importedContainerIds.Contains(container.ID));

        // The range check is made after the imported containers are removed, so the upper bound
        // counts only the other containers.
        var insertIndex = position ?? containers.Count;
        if (insertIndex < 0 || insertIndex > containers.Count)
            throw new ArgumentOutOfRangeException(nameof(position), position, $"position muss zwischen 0 und {containers.Count} liegen.");

        // The imported block keeps the importer's OrderPosition order, and ID breaks ties so the
        // result is the same on every run.
        var orderedImported = importedContainers
            .OrderBy(container => container.OrderPosition)
            .ThenBy(container => container.ID)
            .ToList();
        containers.InsertRange(insertIndex, orderedImported);
        // Order positions are set on the reordered collection so that the stored order matches
        // this list.
        WebArticleContainerHelper.EnsureContainersOrderPositionForNewContainers(CreateStoreInformation(), containers, orderedImported);
    }
}
