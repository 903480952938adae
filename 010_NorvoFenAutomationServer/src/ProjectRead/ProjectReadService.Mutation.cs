/*
 * Updates page metadata, moves pages and project folders, and deletes pages in a project that is
 * opened for writing. Each public method runs inside OpenProject with ReadOnlyMode.AllowWrite and
 * looks up the page with GetPageOrProjectFolder. It applies the change and calls
 * MarkAllPagesDirtyForAutomation when something changed. It then returns a PageMutationResult made
 * of tool metadata for the client, an AutomationMutationInfo naming the changed properties, the
 * project info and the page info. Input checks throw before anything is changed or stored, so a
 * rejected call leaves the project untouched.
 */
using System;
using System.Collections.Generic;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Combines the five booleans into one flag value by OR-ing each matching flag onto
    /// NoPermission, so the order of the checks does not matter. For example, canRead and
    /// isAudience set gives ReadPage | IsAudience, and all false returns NoPermission.
    /// </summary>
    private static UserPagePermission BuildUserPagePermission(
        bool canRead,
        bool canEditPage,
        bool canEditArticles,
        bool canAddSubPages,
        bool isAudience)
    {
        var permission = UserPagePermission.NoPermission;

        if (canRead)
        {
            permission |= UserPagePermission.ReadPage;
        }

        if (canEditPage)
        {
            permission |= UserPagePermission.CanEditPage;
        }

        if (canEditArticles)
        {
            permission |= UserPagePermission.CanEditArticles;
        }

        if (canAddSubPages)
        {
            permission |= UserPagePermission.CanAddSubPages;
        }

        if (isAudience)
        {
            permission |= UserPagePermission.IsAudience;
        }

        return permission;
    }

    /// <summary>
    /// A null argument leaves that property as it is. A property counts as changed only when the
    /// new value differs from the current one, so passing a page's current title records nothing.
    /// The changedProperties list alone decides whether the page is validated, stored and marked
    /// dirty.
    /// </summary>
    public PageMutationResult UpdatePage(
        string projectPath,
        int pageId,
        string? name = null,
        string? title = null,
        string? fileName = null,
        string? folderName = null,
        string? targetUrl = null,
        bool? isActive = null,
        bool? isVisible = null,
        bool? hideInTree = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.AllowWrite, (project, resolvedProjectPath) =>
        {
            // Looks up the ID as either a normal page or a project folder, passing the argument
            // name along with it, so both kinds can be updated here.
            var page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
            var changedProperties = new List<string>();

            // Only null means "unchanged". An empty string is not null, so it is applied if it
            // differs from the current name.
            if (name != null && page.Name != name)
            {
                page.Name = name;
                changedProperties.Add(nameof(page.Name));
            }

            if (title != null && page.Title != title)
            {
                page.Title = title;
                changedProperties.Add(nameof(page.Title));
            }

            if (fileName != null && page.FileName != fileName)
            {
                page.FileName = fileName;
                changedProperties.Add(nameof(page.FileName));
            }

            if (folderName != null && page.FolderName != folderName)
            {
                page.FolderName = folderName;
                changedProperties.Add(nameof(page.FolderName));
            }

            if (targetUrl != null && page.TargetUrl != targetUrl)
            {
                page.TargetUrl = targetUrl;
                changedProperties.Add(nameof(page.TargetUrl));
            }

            // The nullable bools are compared through .Value, so false is a real request to turn
            // the flag off, not an omission.
            if (isActive != null && page.IsActive != isActive.Value)
            {
                page.IsActive = isActive.Value;
                changedProperties.Add(nameof(page.IsActive));
            }

            if (isVisible != null && page.IsVisible != isVisible.Value)
            {
                page.IsVisible = isVisible.Value;
                changedProperties.Add(nameof(page.IsVisible));
            }

            if (hideInTree != null && page.HideInTree != hideInTree.Value)
            {
                page.HideInTree = hideInTree.Value;
                changedProperties.Add(nameof(page.HideInTree));
            }

            // Validate(true) runs on the modified in-memory page before Store persists it. A call
            // where every argument is null or equal to the current value writes nothing.
            if (changedProperties.Count > 0)
            {
                page.Validate(true);
                page.Store(CreateStoreInformation());
            }

            // With no changes, refreshedPages stays null and the mutation info below reports
            // changed=false with an empty property list.
            AutomationMutationRefreshInfo? refreshedPages = changedProperties.Count > 0
                ? MarkAllPagesDirtyForAutomation(
                    project,
                    "Seitenmetadaten wurden per AutomationServer geändert.")
                : null;

            var tool = AutomationServerDiscovery.CreateMetadata(
                "zp_page_update",
                "The requested page metadata was updated. Omitted optional fields were left unchanged.",
                new[]
                {
                    "Call zp_pages_list to refresh the full navigation structure.",
                    "Call zp_page_articles_list if you need article metadata for this page."
                },
                new[] { "zp_pages_list", "zp_page_articles_list", "zp_page_move", "zp_page_delete", "zp_usage_guide" },
                new[] { "This tool changes common page/project-folder metadata only; it does not edit article content." },
                false);

            // Property names appear in the order of the checks above, and this operation never
            // adds warnings.
            return new PageMutationResult(
                tool,
                new AutomationMutationInfo("update_page", changedProperties.Count > 0, changedProperties, Array.Empty<string>(), refreshedPages),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page));
        });
    }

    /// <summary>
    /// Project folders can only be reordered at the project root, while normal pages can be given a
    /// new parent and a position among its children.
    /// </summary>
    public PageMutationResult MovePage(string projectPath, int pageId, int newParentPageId, int? newPosition = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.AllowWrite, (project, resolvedProjectPath) =>
        {
            var page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
            // A negative position is rejected, but only after the page lookup, so an unknown
            // pageId is reported first. A null position is passed on unchanged to the ordering
            // helpers.
            if (newPosition.HasValue && newPosition.Value < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(newPosition), newPosition, "newPosition darf nicht negativ sein.");
            }

            // Project folders accept only newParentPageId=0. Any other parent throws before the
            // folder order is touched.
            if (page.IsProjectFolder)
            {
                if (newParentPageId != 0)
                {
                    throw new InvalidOperationException("Projektordner bleiben auf Projektebene. Verwenden Sie newParentPageId=0 und optional newPosition, um Projektordner umzusortieren.");
                }

                var changedProperties = new List<string>();
                // The helper writes the names of the changed properties into the list, and the
                // list's count decides below whether pages are marked dirty.
                MoveProjectFolderInRootOrder(project, page, newPosition, changedProperties);

                AutomationMutationRefreshInfo? refreshedPagesForProjectFolders = changedProperties.Count > 0
                    ? MarkAllPagesDirtyForAutomation(project, "Projektordner wurde per AutomationServer umsortiert.")
                    : null;

                var toolForProjectFolders = AutomationServerDiscovery.CreateMetadata(
                    "zp_page_move",
                    "The requested project folder was reordered at the project root.",
                    new[]
                    {
                        "Call zp_pages_list to refresh the navigation structure.",
                        "Call zp_page_update if metadata changes are also needed."
                    },
                    new[] { "zp_pages_list", "zp_page_update", "zp_project_folder_create", "zp_usage_guide" },
                    new[]
                    {
                        "Project folders stay at the project root. Pass newParentPageId=0 and use newPosition for root-level ordering.",
                        "This tool does not nest project folders below pages or other project folders."
                    },
                    false);

                return new PageMutationResult(
                    toolForProjectFolders,
                    new AutomationMutationInfo("move_project_folder", changedProperties.Count > 0, changedProperties, Array.Empty<string>(), refreshedPagesForProjectFolders),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToPageInfo(page));
            }

            // The new parent is resolved with the same lookup, so a project folder is a valid
            // parent for a normal page.
            var newParent = GetPageOrProjectFolder(project, newParentPageId, nameof(newParentPageId));
            if (page.ID == newParent.ID)
            {
                throw new InvalidOperationException("Eine Seite kann nicht unter sich selbst verschoben werden.");
            }

            // Refuses to make a page the child of one of its own descendants, which would create a
            // cycle in the page tree. The check asks whether newParent lies below page.
            if (WebPageHierarchyHelper.IsPageIndirectChildOfOtherPage(newParent, page))
            {
                throw new InvalidOperationException("Eine Seite kann nicht unter eine eigene Unterseite verschoben werden.");
            }

            var changedNormalPageProperties = new List<string>();
            // The list stays empty when the page already sits at the requested parent and
            // position. In that case no dirty marking happens and changed is false.
            MoveNormalPageInSiblingOrder(page, newParent, newPosition, changedNormalPageProperties);

            AutomationMutationRefreshInfo? refreshedPages = changedNormalPageProperties.Count > 0
                ? MarkAllPagesDirtyForAutomation(project, "Seite wurde per AutomationServer verschoben.")
                : null;

            var tool = AutomationServerDiscovery.CreateMetadata(
                "zp_page_move",
                "The requested page was moved or reordered.",
                new[]
                {
                    "Call zp_pages_list to refresh the navigation structure.",
                    "Call zp_page_update if metadata changes are also needed."
                },
                new[] { "zp_pages_list", "zp_page_update", "zp_project_folder_create", "zp_usage_guide" },
                new[]
                {
                    "For project folders, pass newParentPageId=0 and use newPosition for root-level ordering.",
                    "Project folders stay at the project root; this tool does not nest project folders below normal pages."
                },
                false);

            return new PageMutationResult(
                tool,
                new AutomationMutationInfo("move_page", changedNormalPageProperties.Count > 0, changedNormalPageProperties, Array.Empty<string>(), refreshedPages),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page));
        });
    }

    /// <summary>
    /// Deleting a page that has children needs deleteChildren=true. Deleting a project folder also
    /// needs allowProjectFolderDelete=true, and at least one other project folder must remain.
    /// </summary>
    public PageMutationResult DeletePage(
        string projectPath,
        int pageId,
        bool deleteChildren = false,
        bool allowProjectFolderDelete = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.AllowWrite, (project, resolvedProjectPath) =>
        {
            var page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
            // The page info is captured before deletion because the page object no longer exists
            // afterwards. The result returns it as DeletedPage, with Page set to null.
            var deletedPage = ToPageInfo(page);
            int descendantCount = project.PageManager.GetPageChildPages(page).Count;
            var warnings = new List<string>();

            // Example: a page with 3 child pages and deleteChildren=false throws an error that
            // names 3 before anything is deleted. This check also applies to project folders.
            if (descendantCount > 0 && !deleteChildren)
            {
                throw new InvalidOperationException($"Die Seite mit ID {pageId} hat {descendantCount} Unterseite(n). Setzen Sie {nameof(deleteChildren)}=true, wenn die Unterseiten rekursiv mit gelöscht werden sollen.");
            }

            if (page.IsProjectFolder)
            {
                if (!allowProjectFolderDelete)
                {
                    throw new InvalidOperationException("Projektordner werden nur gelöscht, wenn allowProjectFolderDelete=true gesetzt ist.");
                }

                // A project with a single project folder cannot lose it, so a count of 1 or less
                // refuses the delete.
                if (project.PageManager.ProjectFolderCount() <= 1)
                {
                    throw new InvalidOperationException("Der letzte Projektordner eines Projekts kann nicht gelöscht werden.");
                }

                warnings.Add("Ein Projektordner wurde gelöscht; darin enthaltene Seiten wurden rekursiv gelöscht.");
            }
            else if (descendantCount > 0)
            {
                warnings.Add($"Die Seite hatte {descendantCount} Unterseite(n), die rekursiv gelöscht wurden.");
            }

            // Everything below runs only after the delete succeeded. Unlike update and move, pages
            // are always marked dirty, and the warnings list is passed along.
            page.Delete(CreateStoreInformation());

            AutomationMutationRefreshInfo refreshedPages = MarkAllPagesDirtyForAutomation(
                project,
                "Seite wurde per AutomationServer gelöscht.",
                warnings,
                false);

            var tool = AutomationServerDiscovery.CreateMetadata(
                "zp_page_delete",
                "The requested page was deleted. The deleted page is returned for audit context; page is null because the object no longer exists.",
                new[]
                {
                    "Call zp_pages_list to refresh the navigation structure.",
                    "Call zp_project_info if you only need updated counts."
                },
                new[] { "zp_pages_list", "zp_project_info", "zp_usage_guide" },
                new[] { "Deletion is permanent in this automation layer and does not move the page into the UI recycler." },
                false);

            // Delete always reports changed=true with the single property "Page" and the collected
            // warnings.
            return new PageMutationResult(
                tool,
                new AutomationMutationInfo(
                    "delete_page",
                    true,
                    new[] { "Page" },
                    warnings,
                    refreshedPages),
                BuildProjectInfo(project, resolvedProjectPath),
                Page: null,
                DeletedPage: deletedPage);
        });
    }
}
