/*
 * Creates and copies pages and project folders in an opened project, and holds the lookup and
 * validation helpers that the mutation methods share. Each public method runs inside OpenProject
 * in writable mode and checks its IDs through the Get… helpers. It then fills a newly factored
 * page or project folder, validates and stores it, marks all pages dirty, and returns a
 * PageMutationResult with tool metadata, the changed field names, warnings and refresh
 * information. Every mutation gets its store information from CreateStoreInformation. Project
 * folders are WebPage objects with IsProjectFolder set, so the helpers re-fetch them as
 * WebProjectFolder when a caller needs that type.
 */
using NorvoFen;
using NorvoFen.AutomationServer;
using NorvoFen.AutomationServer.Mcp;
using Microsoft.AspNetCore.Routing;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeApp;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Rendering;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.Data;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    #region CreatePage

    /// <summary>Legt eine neue normale Seite unter einem Seiten- oder Projektordner-Parent an.</summary>
    public PageMutationResult CreatePage(string projectPath, int parentPageId, string name, string? title = null, string? fileName = null,
        string? folderName = null, string? targetUrl = null, bool isActive = true, bool isVisible = true, bool hideInTree = false)
    {
        // The lambda receives the opened project and the resolved path. Everything it stores
        // belongs to that one OpenProject call, and its PageMutationResult is what CreatePage
        // returns.
        return OpenProject(projectPath, ReadOnlyMode.False, (project, resolvedProjectPath) =>
        {
            // ParentPageID, ProjectFolderID, Name and OrderPosition are always reported as
            // changed. The optional fields are added below only when the caller sets them.
            var changedFields = new List<string> { nameof(WebPage.ParentPageID), nameof(WebPage.ProjectFolderID), nameof(WebPage.Name), nameof(WebPage.OrderPosition) };
            // Accepts either a normal page or a project folder as parent. Project folders come
            // back as WebProjectFolder, which the type test on the next line depends on.
            var parent = GetPageOrProjectFolder(project, parentPageId, nameof(parentPageId));
            // The FactorNewPage overload is chosen by the parent's runtime type, so a project
            // folder parent uses its own overload and not the WebPage one.
            var target = parent is WebProjectFolder projectFolder
                ? WebPageManager.FactorNewPage(projectFolder)
                : WebPageManager.FactorNewPage(parent);
            // Appends the new page after its existing siblings. For example, if the highest child
            // position under the parent is 4, the page gets 5.
            target.OrderPosition = project.PageManager.GetMaxChildPosition(parent) + 1;
            // NormalizeRequired runs before anything is stored, so an unusable name aborts the
            // call while nothing has been written yet.
            target.Name = NormalizeRequired(name, nameof(name));
            target.Title = title;
            target.FileName = fileName;
            target.FolderName = folderName;
            target.TargetUrl = targetUrl;
            target.IsActive = isActive;
            target.IsVisible = isVisible;
            target.HideInTree = hideInTree;
            // Nullable strings count as changed only when supplied. The boolean flags count only
            // when they differ from their defaults (active, visible, not hidden).
            if (title is not null) changedFields.Add(nameof(WebPage.Title));
            if (fileName is not null) changedFields.Add(nameof(WebPage.FileName));
            if (folderName is not null) changedFields.Add(nameof(WebPage.FolderName));
            if (targetUrl is not null) changedFields.Add(nameof(WebPage.TargetUrl));
            if (!isActive) changedFields.Add(nameof(WebPage.IsActive));
            if (!isVisible) changedFields.Add(nameof(WebPage.IsVisible));
            if (hideInTree) changedFields.Add(nameof(WebPage.HideInTree));

            // Validation runs before Store, so an invalid page is never written.
            target.Validate(true);
            target.Store(CreateStoreInformation());

            // Every page is marked dirty, not only the new one. The returned refresh information
            // goes into the mutation info.
            var refreshInfo = MarkAllPagesDirtyForAutomation(project, "Seite wurde per AutomationServer erstellt.");
            var metadata = AutomationServerDiscovery.CreateMetadata(
                "zp_page_create",
                "A new empty normal page was created below the requested parent. Use the returned page.id for follow-up content or metadata operations.",
                new[]
                {
                    "Call zp_pages_list to refresh the full navigation structure.",
                    "Call zp_page_update if more metadata changes are needed."
                },
                new[] { "zp_pages_list", "zp_page_update", "zp_page_delete", "zp_usage_guide" },
                new[] { "This tool creates a normal page only. It does not add articles or page-template content." });

            // The changed-field list goes into the result together with the project info and the
            // stored page. The warnings list is always empty here.
            return new PageMutationResult(
                metadata,
                new AutomationMutationInfo("create_page", true, changedFields, Array.Empty<string>(), refreshInfo),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(target),
                null);
        });
    }

    #endregion

    #region CopyPage

    /// <summary>Kopiert eine normale Seite inkl. Inhalte unter einen neuen Parent.</summary>
    public PageMutationResult CopyPage(string projectPath, int pageId, int parentPageId, string? name = null, int? position = null,
        bool copyChildren = false, bool? isActive = null, bool? isVisible = null, bool hideInTree = false)
    {
        // Copying writes to the project, so the project is opened writable just as in CreatePage.
        return OpenProject(projectPath, ReadOnlyMode.False, (project, resolvedProjectPath) =>
        {
            // The source must be a normal page. GetNormalPage throws for project folders, so
            // folder copies have to go through CopyProjectFolder.
            var source = GetNormalPage(project, pageId, nameof(pageId));
            var parent = GetPageOrProjectFolder(project, parentPageId, nameof(parentPageId));
            var target = parent is WebProjectFolder projectFolder
                ? WebPageManager.FactorNewPage(projectFolder)
                : WebPageManager.FactorNewPage(parent);
            // When no name is given, the source name gets " Kopie" appended. For example, "Start"
            // becomes "Start Kopie". The result is still checked by NormalizeRequired.
            var targetName = NormalizeRequired(name ?? (source.Name + " Kopie"), nameof(name));
            // An explicit position is used as given. Without one, the copy goes after the last
            // child of the new parent.
            var targetPosition = position ?? project.PageManager.GetMaxChildPosition(parent) + 1;
            // Only a negative explicit position can reach this check. The exception reports the
            // original position argument.
            if (targetPosition < 0)
                throw new ArgumentOutOfRangeException(nameof(position), position, "position darf nicht negativ sein.");

            // A project folder parent becomes the copy's ProjectFolderID itself, while a page
            // parent passes on its own ProjectFolderID. For example, folder 5 gives 5, and page 12
            // inside folder 5 also gives 5.
            var targetProjectFolderId = parent is WebProjectFolder || parent.IsProjectFolder ? parent.ID : parent.ProjectFolderID;
            // One store information object is created and passed to the deep copy, so all rows
            // written by the copy share it.
            var storeInformation = CreateStoreInformation();
            // Both callbacks set the same name, position, folder, parent and flags. Only the first
            // one also clears ObjectID, FolderName and FileName. The last argument decides whether
            // child pages are copied along.
            target.CopyAndStoreDeepFrom(source, parent, storeInformation, page =>
            {
                page.Name = targetName;
                page.OrderPosition = targetPosition;
                page.ProjectFolderID = targetProjectFolderId;
                page.SetParentPageId(parent.ID);
                // Unlike CreatePage, a null isActive or isVisible does not mean "keep the source
                // value". It always results in true.
                page.IsActive = isActive ?? true;
                page.IsVisible = isVisible ?? true;
                page.HideInTree = hideInTree;
                // ObjectID, FolderName and FileName are cleared so the copy does not carry over
                // the source's identifiers.
                page.ObjectID = null;
                page.FolderName = null;
                page.FileName = null;
            }, page =>
            {
                page.Name = targetName;
                page.OrderPosition = targetPosition;
                page.ProjectFolderID = targetProjectFolderId;
                page.SetParentPageId(parent.ID);
                page.IsActive = isActive ?? true;
                page.IsVisible = isVisible ?? true;
                page.HideInTree = hideInTree;
            }, copyChildren);

            // The warnings list is not passed here, so no warnings come back from a page copy.
            var refreshInfo = MarkAllPagesDirtyForAutomation(project, "Seite wurde per AutomationServer kopiert.");
            var metadata = AutomationServerDiscovery.CreateMetadata(
                "zp_page_copy",
                "The requested normal page was copied below the requested parent.",
                new[]
                {
                    "Call zp_pages_list to refresh the navigation structure.",
                    "Call zp_page_content_structure_get for the copied page when copied content should be inspected.",
                    "Call zp_page_update if metadata changes are also needed."
                },
                new[] { "zp_pages_list", "zp_page_content_structure_get", "zp_page_update", "zp_page_move", "zp_page_delete", "zp_usage_guide" },
                new[]
                {
                    "Only normal pages can be copied in this tool; project-folder cloning stays separate.",
                    "File/folder names and object ID are regenerated/cleared similarly to the UI duplicate flow.",
                    "copyChildren=false copies only the selected page and its content."
                });

            // The changed-field list is fixed, not tracked field by field. It says "Page" plus
            // either "ChildPages" or "PageContent", depending on copyChildren.
            return new PageMutationResult(
                metadata,
                new AutomationMutationInfo("copy_page", true, new[] { "Page", copyChildren ? "ChildPages" : "PageContent" }, Array.Empty<string>(), refreshInfo),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(target),
                null);
        });
    }

    #endregion

    #region CopyProjectFolder

    /// <summary>Kopiert einen Projektordner mit seinen Attributen, Berechtigungen und optional den enthaltenen Seiten.</summary>
    public PageMutationResult CopyProjectFolder(string projectPath, int projectFolderId, string? name = null, string? title = null,
        string? folderName = null, bool copyPages = true, bool? isActive = null, bool? isVisible = null, bool? hideInTree = null)
    {
        // The whole folder copy happens within one writable OpenProject call, using a single store
        // information object.
        return OpenProject(projectPath, ReadOnlyMode.False, (project, resolvedProjectPath) =>
        {
            // GetProjectFolder throws unless the ID refers to a project folder. It returns the
            // typed WebProjectFolder that CopyFrom receives.
            var source = GetProjectFolder(project, projectFolderId, nameof(projectFolderId));
            var changedFields = new List<string> { nameof(WebPage.Name), nameof(WebPage.OrderPosition), nameof(WebPage.ProjectFolderID) };
            // Warnings gathered here go both to the refresh call and to the mutation info, so the
            // caller sees why a template reference changed.
            var warnings = new List<string>();
            var storeInformation = CreateStoreInformation();
            // A template page is looked up only for a positive ProjectFolderTemplatePageID. A zero
            // or negative ID means there is no template.
            var sourceTemplatePage = source.ProjectFolderTemplatePageID > 0
                ? project.PageManager.GetPageByID(source.ProjectFolderTemplatePageID)
                : null;
            // The template counts as internal only if it is a normal page whose ProjectFolderID is
            // the source folder. Such a page is copied along with the folder, so its reference has
            // to be moved to the copy.
            var templateWasInsideFolder = sourceTemplatePage is not null
                && !sourceTemplatePage.IsProjectFolder
                && sourceTemplatePage.ProjectFolderID == source.ID;
            // For an internal template, its position relative to the source folder is recorded as
            // an index path. The path is used after the pages are copied to find the matching
            // copied page.
            var sourceTemplatePath = templateWasInsideFolder ? BuildRelativeSiblingIndexPath(project, source, sourceTemplatePage!) : null;
            var target = project.PageManager.FactorNewProjectFolder();
            target.CopyFrom(source, storeInformation);
            // CopyFrom brought over the source's identity. ResetID plus the cleared parent, folder
            // ID, ObjectID and FileName make the target a new root-level row.
            target.ResetID();
            target.ParentPage = null;
            target.ProjectFolderID = 0;
            target.ObjectID = null;
            target.FileName = null;
            // The folder name is taken only from the argument, and null clears it. Title, by
            // contrast, keeps the copied value when the argument is null.
            target.FolderName = folderName;
            // An external template reference is kept unchanged. An internal one is set to 0 for
            // now and reassigned once the copied pages exist.
            target.ProjectFolderTemplatePageID = !templateWasInsideFolder && sourceTemplatePage is not null && !sourceTemplatePage.IsProjectFolder
                ? source.ProjectFolderTemplatePageID
                : 0;
            // Passing null asks for the highest position at the project root, so the copy is
            // appended after the existing root folders.
            target.OrderPosition = project.PageManager.GetMaxChildPosition(null) + 1;
            target.Name = NormalizeRequired(name ?? (source.Name + " Kopie"), nameof(name));
            if (title is not null)
            {
                target.Title = title;
                changedFields.Add(nameof(WebPage.Title));
            }
            if (folderName is not null) changedFields.Add(nameof(WebPage.FolderName));
            // Null flags keep the values copied from the source. Only explicitly supplied flags
            // are applied and reported.
            if (isActive is not null)
            {
                target.IsActive = isActive.Value;
                changedFields.Add(nameof(WebPage.IsActive));
            }
            if (isVisible is not null)
            {
                target.IsVisible = isVisible.Value;
                changedFields.Add(nameof(WebPage.IsVisible));
            }
            if (hideInTree is not null)
            {
                target.HideInTree = hideInTree.Value;
                changedFields.Add(nameof(WebPage.HideInTree));
            }
            // A remaining positive template ID can only be an external reference kept from the
            // source. An internal one whose path could not be built stays cleared.
            if (target.ProjectFolderTemplatePageID > 0)
                warnings.Add("Die Vorlagenseiten-Referenz liegt außerhalb des kopierten Projektordners und wurde unverändert übernommen.");
            else if (templateWasInsideFolder && sourceTemplatePath is null)
                warnings.Add("Die interne Vorlagenseiten-Referenz des Projektordners konnte nicht als relative Seitenposition ermittelt werden und wurde zunächst geleert.");

            // Validation comes before the first Store, so a rejected folder leaves nothing behind.
            target.Validate(true);
            target.Store(storeInformation);
            // ProjectFolderID was set to 0 above. After the first Store, a folder that does not
            // point at its own ID is changed to do so and stored a second time.
            if (target.ProjectFolderID != target.ID)
            {
                target.ProjectFolderID = target.ID;
                target.Store(storeInformation);
            }
            // Folders are recalculated only after the folder has been stored with its final
            // ProjectFolderID.
            target.RecalculateFolders(storeUnsavedFolders: false, forceFolderRecalculation: true, storeInformation: storeInformation);
            // Permissions and attributes are copied from source to target after the target has
            // been stored.
            CopyPagePermissions(source, target, storeInformation);
            CopyPageAttributes(source, target, storeInformation);

            if (copyPages)
            {
                // Children are fetched with every active and visible mode, so inactive and hidden
                // pages are copied as well.
                var pages = project.PageManager.GetPageChildPages(source, PageActiveMode.All, PageVisibleMode.All);
                var copiedPages = 0;
                foreach (var child in pages)
                {
                    // Each copy is factored under the new folder. Passing true at the end copies
                    // each child's whole subtree, with no callbacks changing the copied fields.
                    var copiedChild = WebPageManager.FactorNewPage(target);
                    copiedChild.CopyAndStoreDeepFrom(child, target, storeInformation, null, null, true);
                    copiedPages++;
                }
                // ChildPages is reported only when at least one page was copied. An empty folder
                // leaves the list unchanged.
                if (copiedPages > 0)
                    changedFields.Add("ChildPages");
            }
            // The template is resolved again only when pages were copied and a non-empty relative
            // path was recorded. The path is followed from the new folder through the copied tree.
            if (copyPages && sourceTemplatePath is not null && sourceTemplatePath.Count > 0)
            {
                var templatePage = ResolveRelativeSiblingIndexPath(project, target, sourceTemplatePath);
                // If the path no longer leads to a page in the copy, the reference stays 0 and a
                // warning explains this.
                if (templatePage is null)
                {
                    warnings.Add("Die Vorlagenseiten-Referenz des Projektordners konnte nicht sicher auf die kopierte Seite übertragen werden.");
                }
                else if (target.ProjectFolderTemplatePageID != templatePage.ID)
                {
                    target.ProjectFolderTemplatePageID = templatePage.ID;
                    target.Store(storeInformation);
                    AddChangedField(changedFields, nameof(WebPage.ProjectFolderTemplatePageID));
                }
            }
            else if (!copyPages && sourceTemplatePath is not null && sourceTemplatePath.Count > 0)
            {
                warnings.Add("Die Vorlagenseiten-Referenz wurde geleert, weil die Seiten des Projektordners nicht mitkopiert wurden.");
            }

            // Unlike the other mutations, this one also hands its warnings to the refresh call.
            var refreshInfo = MarkAllPagesDirtyForAutomation(project, "Projektordner wurde per AutomationServer kopiert.", warnings);
            var metadata = AutomationServerDiscovery.CreateMetadata(
                "zp_project_folder_copy",
                "The requested project folder was copied at the project root; local folder attributes/permissions and optionally the contained page tree were copied too.",
                new[]
                {
                    "Call zp_pages_list to refresh the root project-folder order and copied page IDs.",
                    "Call zp_page_move when the copied project folder should be reordered.",
                    "Call zp_project_folder_create instead when an empty project folder is enough."
                },
                new[] { "zp_pages_list", "zp_project_folder_create", "zp_page_move", "zp_page_update", "zp_page_delete", "zp_usage_guide" },
                new[]
                {
                    "Creates new rows and is not idempotent.",
                    "The copied project folder is appended at the project root; call zp_page_move with newParentPageId=0 to reorder afterwards.",
                    "The root project folder gets a new ID and ProjectFolderID=ID.",
                    "When copyPages=false, contained pages are not copied and internal template-page references are cleared."
                });

            // The returned page info describes the new root folder, including the ProjectFolderID
            // that was set to its own ID.
            return new PageMutationResult(
                metadata,
                new AutomationMutationInfo("copy_project_folder", true, changedFields, warnings, refreshInfo),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(target),
                null);
        });
    }

    #endregion

    #region CreateProjectFolder

    /// <summary>Legt einen neuen Projektordner am Projekt-Wurzelnavigationsbaum an.</summary>
    public PageMutationResult CreateProjectFolder(string projectPath, string name, string? title = null, string? folderName = null,
        bool isActive = true, bool isVisible = true, bool hideInTree = false)
    {
        // Creates a root-level project folder inside a writable OpenProject call.
        return OpenProject(projectPath, ReadOnlyMode.False, (project, resolvedProjectPath) =>
        {
            // Name and OrderPosition are always reported as changed. Optional fields are added
            // only when they differ from their defaults.
            var changedFields = new List<string> { nameof(WebPage.Name), nameof(WebPage.OrderPosition) };
            var target = project.PageManager.FactorNewProjectFolder();
            // Null selects the project root, so the new folder goes after the last existing root
            // folder.
            target.OrderPosition = project.PageManager.GetMaxChildPosition(null) + 1;
            target.Name = NormalizeRequired(name, nameof(name));
            target.Title = title;
            target.FolderName = folderName;
            target.IsActive = isActive;
            target.IsVisible = isVisible;
            target.HideInTree = hideInTree;
            if (title is not null) changedFields.Add(nameof(WebPage.Title));
            if (folderName is not null) changedFields.Add(nameof(WebPage.FolderName));
            if (!isActive) changedFields.Add(nameof(WebPage.IsActive));
            if (!isVisible) changedFields.Add(nameof(WebPage.IsVisible));
            if (hideInTree) changedFields.Add(nameof(WebPage.HideInTree));

            var storeInformation = CreateStoreInformation();
            target.Validate(true);
            // The first Store gives the folder a persisted state. A folder whose ProjectFolderID
            // does not yet equal its ID is then pointed at itself and stored again.
            target.Store(storeInformation);
            if (target.ProjectFolderID != target.ID)
            {
                target.ProjectFolderID = target.ID;
                target.Store(storeInformation);
            }

            var refreshInfo = MarkAllPagesDirtyForAutomation(project, "Projektordner wurde per AutomationServer erstellt.");
            var metadata = AutomationServerDiscovery.CreateMetadata(
                "zp_project_folder_create",
                "A new project folder was created at the project root. Use the returned page.id as parentPageId for new pages in this folder.",
                new[]
                {
                    "Call zp_pages_list to refresh the full navigation structure.",
                    "Call zp_page_create with the returned id as parentPageId to add pages."
                },
                new[] { "zp_pages_list", "zp_page_create", "zp_page_update", "zp_page_delete", "zp_usage_guide" },
                new[] { "This tool creates an empty project folder only. It does not create starter pages." });

            // The returned page.id is the ID that CreatePage accepts as parentPageId for pages
            // inside this folder.
            return new PageMutationResult(
                metadata,
                new AutomationMutationInfo("create_project_folder", true, changedFields, Array.Empty<string>(), refreshInfo),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(target),
                null);
        });
    }

    #endregion

    #region Helper

    /// <summary>
    /// Applies per-area settings through caller-supplied getter and setter delegates. Only areas
    /// whose normalized value differs from the current one are written and recorded in
    /// changedFields.
    /// </summary>
    static void ApplyAreaLayoutSettingUpdates(
        WebPage page,
        IReadOnlyDictionary<string, string?>? valuesByAreaName,
        string changedFieldPrefix,
        Func<string, string?> currentGetter,
        Action<string, string?> setter,
        ICollection<string> changedFields)
    {
        // A null or empty map does nothing. It returns even for project folders, so the
        // project-folder check below applies only when there is something to set.
        if (valuesByAreaName is null || valuesByAreaName.Count <= 0)
            return;
        if (page.IsProjectFolder)
            throw new InvalidOperationException("Projektordner haben keine Artikelbereiche. Bereichs-CSS kann nur für normale Seiten gesetzt werden.");

        // Areas are handled in case-insensitive key order, so the order of entries in
        // changedFields does not depend on dictionary order.
        foreach (var (areaName, value) in valuesByAreaName.OrderBy(pair => pair.Key, StringComparer.OrdinalIgnoreCase))
        {
            // The area name is checked against the page template's areas when the template defines
            // any. An unknown area throws before anything in this loop is set.
            var resolvedAreaName = ResolveAreaName(page, areaName);
            var normalizedValue = NormalizeOptional(value);
            // The comparison is ordinal, so values differing only in case count as a change. An
            // unchanged value is neither set nor reported.
            if (string.Equals(currentGetter(resolvedAreaName), normalizedValue, StringComparison.Ordinal))
                continue;

            setter(resolvedAreaName, normalizedValue);
            // The changed field is recorded as prefix plus the area in brackets. For example,
            // prefix P and area Main give "P[Main]".
            changedFields.Add(changedFieldPrefix + "[" + resolvedAreaName + "]");
        }
    }

    /// <summary>
    /// IDs of zero or below throw ArgumentOutOfRangeException under the caller's parameter name. A
    /// missing or empty page throws InvalidOperationException.
    /// </summary>
    static WebPage GetPageOrProjectFolder(WebProject project, int pageId, string parameterName)
    {
        if (pageId <= 0)
            throw new ArgumentOutOfRangeException(parameterName, pageId, "Eine gültige Seiten-ID muss größer als 0 sein.");
        var page = project.PageManager.GetPageByID(pageId);
        if (page is null || page.IsEmpty)
            throw new InvalidOperationException($"Die Seite mit ID {pageId} wurde nicht gefunden.");
        // Project folders are fetched again through GetProjectFolderByID, so callers get the
        // WebProjectFolder type that the `is WebProjectFolder` tests rely on.
        if (page.IsProjectFolder)
            return project.PageManager.GetProjectFolderByID(pageId) ?? throw new InvalidOperationException($"Der Projektordner mit ID {pageId} wurde nicht gefunden.");
        return page;
    }

    /// <summary>
    /// Reuses the ID and existence checks of GetPageOrProjectFolder, then rejects project folders.
    /// </summary>
    static WebPage GetNormalPage(WebProject project, int pageId, string parameterName)
    {
        var page = GetPageOrProjectFolder(project, pageId, parameterName);
        if (page.IsProjectFolder)
            throw new InvalidOperationException("Für diese Operation muss eine normale Seite angegeben werden, kein Projektordner.");
        return page;
    }

    /// <summary>
    /// After the shared checks, the folder is looked up again so that the typed WebProjectFolder is
    /// returned, not the base WebPage.
    /// </summary>
    static WebProjectFolder GetProjectFolder(WebProject project, int projectFolderId, string parameterName)
    {
        var page = GetPageOrProjectFolder(project, projectFolderId, parameterName);
        if (!page.IsProjectFolder)
            throw new InvalidOperationException("Für diese Operation muss ein Projektordner angegeben werden, keine normale Seite.");
        return project.PageManager.GetProjectFolderByID(projectFolderId) ?? throw new InvalidOperationException($"Der Projektordner mit ID {projectFolderId} wurde nicht gefunden.");
    }

    /// <summary>
    /// The article, container, paragraph and column lookups all follow the same pattern: a
    /// non-positive ID throws ArgumentOutOfRangeException, and an ID that finds nothing throws
    /// InvalidOperationException.
    /// </summary>
    static WebArticle GetArticle(WebProject project, int articleId, string parameterName)
    {
        if (articleId <= 0)
            throw new ArgumentOutOfRangeException(parameterName, articleId, "Eine gültige Artikel-ID muss größer als 0 sein.");
        return project.ArticleManager.GetArticleByID(articleId) ?? throw new InvalidOperationException($"Der Artikel mit ID {articleId} wurde nicht gefunden.");
    }

    static WebContainer GetContainer(WebProject project, int containerId, string parameterName)
    {
        if (containerId <= 0)
            throw new ArgumentOutOfRangeException(parameterName, containerId, "Eine gültige Container-ID muss größer als 0 sein.");
        return project.ContainerManager.GetContainerByID(containerId) ?? throw new InvalidOperationException($"Der Container mit ID {containerId} wurde nicht gefunden.");
    }
    static WebParagraph GetParagraph(WebProject project, int paragraphId, string parameterName)
    {
        if (paragraphId <= 0)
            throw new ArgumentOutOfRangeException(parameterName, paragraphId, "Eine gültige Absatz-ID muss größer als 0 sein.");
        return project.ParagraphManager.GetParagraphByID(paragraphId) ?? throw new InvalidOperationException($"Der Absatz mit ID {paragraphId} wurde nicht gefunden.");
    }

    static WebParagraphColumn GetParagraphColumn(WebProject project, int paragraphColumnId, string parameterName)
    {
        if (paragraphColumnId <= 0)
            throw new ArgumentOutOfRangeException(parameterName, paragraphColumnId, "Eine gültige Spalten-ID muss größer als 0 sein.");
        return project.ParagraphColumnManager.GetParagraphColumnByID(paragraphColumnId) ?? throw new InvalidOperationException($"Die Spalte mit ID {paragraphColumnId} wurde nicht gefunden.");
    }

    /// <summary>
    /// Returns the normalized name the caller passed in, not the template's own spelling. A name
    /// that differs only in case is accepted as given.
    /// </summary>
    static string ResolveAreaName(WebPage page, string areaName)
    {
        var normalizedName = NormalizeRequired(areaName, nameof(areaName));
        var areas = GetPageTemplateAreaInfosOrEmpty(page);
        // When the page's template has no areas, there is nothing to check against, and any
        // non-empty name is accepted.
        if (areas.Length == 0)
            return normalizedName;
        // Template areas without a name are skipped during the case-insensitive match.
        if (!areas.Any(area => area.Name is not null && area.Name.EqualsNoCase(normalizedName)))
            throw new InvalidOperationException($"Der Artikelbereich „{normalizedName}“ wurde auf Seite {page.ID} nicht gefunden.");
        return normalizedName;
    }

    #endregion
}
