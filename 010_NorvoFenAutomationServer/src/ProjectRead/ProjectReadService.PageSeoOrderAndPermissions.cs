/*
 * Reads and writes Open Graph attributes on a project or page, moves pages and project folders
 * within their sibling order, copies a page's own permissions and attributes to another page,
 * converts between a page and its sibling-index path under a project folder, and lists, sets and
 * deletes page permissions. Open Graph reads walk from the page up through its parents and fall
 * back to the project-level attribute, and writes compare against that effective value so an
 * unchanged value records nothing. The move helpers set parent and project-folder ids first, then
 * renumber the whole sibling list in one pass. Most writes record field names in a caller-supplied
 * changedFields collection. Permission results carry those names back, and when anything changed
 * they mark every page dirty.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Diagnostics;
using Zeta.VoyagerLibrary.Core.Tools;
using NorvoFen.AutomationServer.Mcp;
using ZetaShortPaths;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Logging;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using SyvaZa;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    private static void SetOpenGraphAttributeIfChanged(
        WebProject project,
        WebPage? page,
        string attributeName,
        string? value,
        string changedFieldName,
        ICollection<string> changedFields)
    {
        // A null result from NormalizeOptional is treated as an empty string, so clearing a value
        // and having no value compare equal below.
        var normalizedValue = NormalizeOptional(value) ?? string.Empty;
        // With no page, the value is written at project level through SetGlobalAttribute, and an
        // empty value is stored as empty rather than deleted.
        if (page == null)
        {
            var (currentProjectValue, _) = GetOpenGraphAttributeValue(project, null,
                attributeName);
            // Ordinal comparison with null treated as empty: when the current project value
            // already matches, nothing is written and no changed field is recorded.
            if (string.Equals(currentProjectValue ?? string.Empty, normalizedValue, StringComparison.Ordinal))
            {
                return;
            }

            project.AttributeManager.SetGlobalAttribute(attributeName, normalizedValue, null,
                CreateStoreInformation(), true);
            changedFields.Add(changedFieldName);
            return;
        }

        // A FirstParent lookup may return an attribute owned by an ancestor, so it is kept only
        // when its PageID is this page. Ancestors' attributes are therefore never edited or
        // deleted here.
        var foundPageAttribute = project.AttributeManager.GetAttributeByName(page, attributeName,
            AttributeSearchMode.FirstParent, false);
        var existingPageAttribute = foundPageAttribute != null && foundPageAttribute.PageID == page.ID
            ? foundPageAttribute
            : null;
        // Clearing on a page deletes only the local attribute, after which the effective value may
        // fall back to an inherited one. With no local attribute nothing changes, even if an
        // ancestor supplies a value.
        if (string.IsNullOrEmpty(normalizedValue))
        {
            if (existingPageAttribute == null)
            {
                return;
            }

            existingPageAttribute.Delete(CreateStoreInformation());
            changedFields.Add(changedFieldName);
            return;
        }

        // The comparison is against the effective, possibly inherited value, so no local attribute
        // is created when an entailed ancestor already supplies the same text.
        var (currentPageValue, _) = GetOpenGraphAttributeValue(project, page, attributeName);
        if (string.Equals(currentPageValue ?? string.Empty, normalizedValue, StringComparison.Ordinal))
        {
            return;
        }

        // A new attribute gets Entail = true so descendants pick it up through
        // GetOpenGraphAttributeValue. An existing local attribute keeps its own Entail setting.
        WebAttribute attribute = existingPageAttribute ??
                                 new WebAttribute(page)
                                 {
                                     Entail = true
                                 };
        attribute.Name = attributeName;
        attribute.Value = normalizedValue;
        attribute.PageID = page.ID;
        attribute.Store(CreateStoreInformation());
        changedFields.Add(changedFieldName);
    }

    /// <summary>
    /// Returns the effective value together with a flag telling whether that value is stored on the
    /// requested page itself rather than inherited.
    /// </summary>
    private static (string? Value, bool IsOnPage) GetOpenGraphAttributeValue(WebProject project, WebPage? page,
        string attributeName)
    {
        if (page == null)
        {
            var projectAttribute =
                project.AttributeManager.GetAttributeByName(attributeName, AttributeSearchMode.FirstParent, false);
            return (projectAttribute?.Value, projectAttribute != null);
        }

        WebPage? currentPage = page;
        var depth = 0;
        // At depth 0 whatever the lookup returns is accepted. From the parent upward a hit counts
        // only if Entail is set, otherwise the walk moves on through ParentPageOrProjectFolder.
        while (currentPage != null)
        {
            var attribute = project.AttributeManager.GetAttributeByName(currentPage, attributeName,
                AttributeSearchMode.FirstParent, false);
            if (attribute != null && (depth == 0 || attribute.Entail))
            {
                return (attribute.Value, attribute.PageID == page.ID);
            }

            currentPage = currentPage.ParentPageOrProjectFolder;
            depth++;
        }

        // When no page on the chain yields an accepted attribute, the project-level value is used
        // and IsOnPage is always false.
        var projectLevelAttribute =
            project.AttributeManager.GetAttributeByName(attributeName, AttributeSearchMode.FirstParent, false);
        return (projectLevelAttribute?.Value, false);
    }

    private static string NormalizeOpenGraphImageOid(WebProject project, string? imageOid, string parameterName)
    {
        var normalizedImageOid = NormalizeOptional(imageOid) ?? string.Empty;
        // The empty value and both "noimage" forms, compared case-insensitively, skip the asset
        // lookup and are returned unchanged.
        if (string.IsNullOrEmpty(normalizedImageOid) || normalizedImageOid.EqualsNoCase("noimage") ||
            normalizedImageOid.EqualsNoCase("oid://image/noimage"))
        {
            return normalizedImageOid;
        }

        // Any other id must resolve to an image asset or the call throws. The returned value is
        // the normalized input, not an id taken from the asset.
        var image = project.AssetManager.GetImageAssetByObjectIDLazy(normalizedImageOid);
        if (image == null)
        {
            throw new InvalidOperationException(
                $"Das Open-Graph-Bild „{imageOid}“ wurde nicht als Bild-Asset gefunden. Rufen Sie zp_assets_list oder zp_image_asset_import auf, um eine gültige image_oid zu ermitteln.");
        }

        return normalizedImageOid;
    }

    private static OpenGraphInfo ToOpenGraphInfo(WebProject project, WebPage? page)
    {
        var (title, _) = GetOpenGraphAttributeValue(project, page, "og_title");
        var (description, _) = GetOpenGraphAttributeValue(project, page, "og_description");
        // Only the image attribute's IsOnPage flag is passed on. Title and description report just
        // their effective values.
        var (imageOid, imageOnPage) = GetOpenGraphAttributeValue(project, page, "og_image");
        // A blank oid skips the lookup. An oid that no longer resolves keeps its text but yields
        // null asset info.
        var image = string.IsNullOrWhiteSpace(imageOid) ? null : project.AssetManager.GetImageAssetByObjectIDLazy(imageOid);
        return new OpenGraphInfo(title, description, imageOid, imageOnPage, image == null ? null : ToAssetInfo(image));
    }

    private static void MoveProjectFolderInRootOrder(
        WebProject project,
        WebPage projectFolder,
        int? newPosition,
        ICollection<string> changedFields)
    {
        // A project folder sits at the root: parent id 0, and a ProjectFolderID equal to its own
        // ID. Each correction is recorded only when a value actually differs.
        if (projectFolder.ParentPageID != 0)
        {
            projectFolder.SetParentPageId(0);
            AddChangedField(changedFields, nameof(WebPage.ParentPageID));
        }

        if (projectFolder.ProjectFolderID != projectFolder.ID)
        {
            projectFolder.ProjectFolderID = projectFolder.ID;
            AddChangedField(changedFields, nameof(WebPage.ProjectFolderID));
        }

        // Siblings are all other project folders, ordered by OrderPosition and then ID, so equal
        // positions still give a stable order.
        var siblings = project.PageManager.GetAllProjectFolders()
            .Where(folder => folder != null && folder.ID != projectFolder.ID)
            .Select(folder => (WebPage)folder)
            .OrderBy(folder => folder.OrderPosition)
            .ThenBy(folder => folder.ID)
            .ToList();

        StorePageInSiblingOrder(projectFolder, siblings, newPosition, changedFields);
    }

    private static void MoveNormalPageInSiblingOrder(
        WebPage page,
        WebPage newParent,
        int? newPosition,
        ICollection<string> changedFields)
    {
        // Under a project folder the page's folder is the parent itself; under a normal page it
        // inherits the parent's ProjectFolderID.
        var expectedProjectFolderId = newParent is WebProjectFolder || newParent.IsProjectFolder
            ? newParent.ID
            : newParent.ProjectFolderID;

        // The change is tracked by ParentPageID even though it is applied through the ParentPage
        // property.
        if (page.ParentPageID != newParent.ID)
        {
            page.ParentPage = newParent;
            AddChangedField(changedFields, nameof(WebPage.ParentPageID));
        }

        if (page.ProjectFolderID != expectedProjectFolderId)
        {
            page.ProjectFolderID = expectedProjectFolderId;
            AddChangedField(changedFields, nameof(WebPage.ProjectFolderID));
        }

        // The moved page is excluded so it can be reinserted at the requested index, using the
        // same OrderPosition-then-ID order as the other helpers.
        var siblings = newParent.ChildPages
            .Where(sibling => sibling != null && sibling.ID != page.ID)
            .Select(sibling => (WebPage)sibling)
            .OrderBy(sibling => sibling.OrderPosition)
            .ThenBy(sibling => sibling.ID)
            .ToList();

        StorePageInSiblingOrder(page, siblings, newPosition, changedFields);
    }

    private static void StorePageInSiblingOrder(
        WebPage page,
        List<WebPage> siblingsWithoutPage,
        int? newPosition,
        ICollection<string> changedFields)
    {
        // Any field already recorded, such as a parent or folder change made by the caller, forces
        // the moved page to be stored even if its position stays the same.
        var hadSpecificFieldChange = changedFields.Count > 0;
        // The position is clamped into 0..count. With 3 siblings, null or 10 appends at 3, and -2
        // inserts at 0.
        var insertPosition = Math.Clamp(newPosition ?? siblingsWithoutPage.Count, 0, siblingsWithoutPage.Count);
        siblingsWithoutPage.Insert(insertPosition, page);

        var storeInformation = CreateStoreInformation();
        var siblingOrderChanged = false;
        // Positions are renumbered densely from 0, and only entries whose value differs are
        // stored. Example: A(0), B(2), C(5) with the page inserted at index 1 gives A 0 (kept),
        // page 1, B 2 (kept), C 3 (stored).
        for (var position = 0; position < siblingsWithoutPage.Count; position++)
        {
            WebPage sibling = siblingsWithoutPage[position];
            var needsStore = sibling.OrderPosition != position;
            if (needsStore)
            {
                sibling.OrderPosition = position;
                if (sibling.ID == page.ID)
                {
                    AddChangedField(changedFields, nameof(WebPage.OrderPosition));
                }
                else
                {
                    siblingOrderChanged = true;
                }
            }

            // && binds tighter than ||, so the second clause applies only to the moved page
            // itself.
            if (needsStore || sibling.ID == page.ID && hadSpecificFieldChange)
            {
                // Every stored entry is validated first, and all of them share a single
                // StoreInformation.
                sibling.Validate(true);
                sibling.Store(storeInformation);
            }
        }

        // Shifts of other siblings are reported once as a single entry, however many siblings
        // moved.
        if (siblingOrderChanged)
        {
            AddChangedField(changedFields, "SiblingOrderPositions");
        }
    }

    private static void CopyPagePermissions(WebPage sourcePage, WebPage destinationPage, StoreInformation storeInformation)
    {
        // Only the source page's own Permissions are copied, not inherited ones.
        // destinationPage.ID must already be assigned, because each copy is re-pointed to it.
        foreach (WebPagePermission permission in sourcePage.Permissions)
        {
            var copiedPermission = (WebPagePermission)permission.Clone(storeInformation);
            // ResetID clears the cloned identity so the stored copy is a record separate from the
            // source permission.
            copiedPermission.ResetID();
            copiedPermission.PageID = destinationPage.ID;
            copiedPermission.Store(storeInformation);
        }
    }

    private static void CopyPageAttributes(WebPage sourcePage, WebPage destinationPage, StoreInformation storeInformation)
    {
        // Copies the source page's own Attributes the same way as permissions: clone, reset the
        // ID, point to the destination, then store.
        foreach (WebAttribute attribute in sourcePage.Attributes)
        {
            var copiedAttribute = (WebAttribute)attribute.Clone(storeInformation);
            copiedAttribute.ResetID();
            copiedAttribute.PageID = destinationPage.ID;
            copiedAttribute.Store(storeInformation);
        }
    }

    private static IReadOnlyList<int>? BuildRelativeSiblingIndexPath(WebProject project,
        WebProjectFolder projectFolder,
        WebPage targetPage)
    {
        // Indexes are pushed from the target upward. Stack.ToArray yields them top-first, so the
        // path reads from the project folder down. Example: target is the third child of X, and X
        // is the first child of the folder, so pushes 2 then 0 give [0, 2].
        var reversedPath = new Stack<int>();
        WebPage current = targetPage;
        // Reaching the root without meeting projectFolder returns null. This includes the case
        // where targetPage is itself a root folder.
        while (current.ParentPageID > 0)
        {
            // nameof(targetPage) is passed so a missing ancestor is reported against the target
            // argument.
            WebPage parent = GetPageOrProjectFolder(project, current.ParentPageID, nameof(targetPage));
            List<WebPage> siblings = GetOrderedChildPages(project, parent);
            var index = siblings.FindIndex(page => page.ID == current.ID);
            if (index < 0)
            {
                return null;
            }

            reversedPath.Push(index);
            if (parent.ID == projectFolder.ID)
            {
                return reversedPath.ToArray();
            }

            // Meeting a different project folder means the target lies outside the requested
            // folder.
            if (parent.IsProjectFolder)
            {
                return null;
            }

            current = parent;
        }

        return null;
    }

    private static WebPage? ResolveRelativeSiblingIndexPath(WebProject project,
        WebProjectFolder projectFolder,
        IReadOnlyList<int> siblingIndexPath)
    {
        // The inverse of BuildRelativeSiblingIndexPath, and it uses the same child ordering. A
        // path therefore resolves to the same page only while sibling order and membership are
        // unchanged.
        WebPage current = projectFolder;
        WebPage? resolvedPage = null;
        foreach (var siblingIndex in siblingIndexPath)
        {
            List<WebPage> children = GetOrderedChildPages(project, current);
            // An out-of-range index yields null rather than throwing. An empty path also returns
            // null, because resolvedPage is never set.
            if (siblingIndex < 0 || siblingIndex >= children.Count)
            {
                return null;
            }

            resolvedPage = children[siblingIndex];
            current = resolvedPage;
        }

        return resolvedPage;
    }

    private static List<WebPage> GetOrderedChildPages(WebProject project, WebPage parent)
    {
        // Includes inactive and invisible children, so indexes count every child regardless of
        // state.
        return project.PageManager
            .GetPageChildPages(parent, PageActiveMode.All, PageVisibleMode.Any)
            .Where(page => page != null)
            .Cast<WebPage>()
            .OrderBy(page => page.OrderPosition)
            .ThenBy(page => page.ID)
            .ToList();
    }

    private static void AddChangedField(ICollection<string> changedFields, string fieldName)
    {
        // Ordinal duplicate check by linear scan. Callers that use Add directly can still insert
        // duplicates.
        if (!changedFields.Any(field => string.Equals(field, fieldName, StringComparison.Ordinal)))
        {
            changedFields.Add(fieldName);
        }
    }

    public PagePermissionsResult ListPagePermissions(string projectPath, int pageId, bool includeInherited = true)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            WebPage page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
            // includeInherited switches between the effective cumulated set and the page's own
            // rows. Results sort by category name, then group name, ignoring case.
            PagePermissionInfo[] permissions = (includeInherited ? page.CumulatedEffectivePermissions : page.Permissions)
                .Select(permission => ToPagePermissionInfo(permission, page.ID))
                .OrderBy(permission => permission.UserGroupCategoryName, StringComparer.OrdinalIgnoreCase)
                .ThenBy(permission => permission.UserGroupName, StringComparer.OrdinalIgnoreCase)
                .ToArray();

            return new PagePermissionsResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_page_permissions_list",
                    "Use this result to inspect local and optionally inherited page permissions without querying raw Permission rows.",
                    [
                        "Use zp_user_management_groups_list to resolve group IDs.",
                        "Call zp_page_permission_set to create or update a local permission for this page.",
                        "Call zp_page_permission_delete only for permissions where is_local_to_requested_page=true."
                    ],
                    [
                        "zp_user_management_groups_list",
                        "zp_page_permission_set",
                        "zp_page_permission_delete",
                        "zp_pages_list",
                        "zp_usage_guide"
                    ],
                    [
                        "Inherited permissions are included by default but cannot be deleted from the child page.",
                        "PseudoForward is an internal flag and is not exposed as a supported write flag."
                    ],
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                ToUserPagePermissionFlagInfos(),
                permissions.Length,
                permissions);
        });
    }

    public PagePermissionMutationResult SetPagePermission(string projectPath,
        int pageId,
        int userGroupId,
        bool canRead = false,
        bool canEditPage = false,
        bool canEditArticles = false,
        bool canAddSubPages = false,
        bool isAudience = false,
        bool entail = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.AllowWrite, (project, resolvedProjectPath) =>
        {
            WebPage page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
            NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement.WebUserGroup userGroup = GetUserManagementGroup(project, userGroupId);
            // This is an upsert keyed by page and user group, and only a permission stored on this
            // page itself is updated.
            WebPagePermission? permission = GetLocalPagePermission(page, userGroup.ID);
            var createdPermission = permission == null;
            permission ??= new WebPagePermission(page);
            // Reassigning the group on an existing permission is not recorded, because the lookup
            // already matched that group's ID.
            permission.UserGroup = userGroup;

            // The requested flags replace the stored set completely, so any flag passed as false
            // is cleared.
            var requestedPermissions = BuildUserPagePermission(
                canRead,
                canEditPage,
                canEditArticles,
                canAddSubPages,
                isAudience);
            var changedFields = new List<string>();
            if (permission.Permissions != requestedPermissions)
            {
                permission.Permissions = requestedPermissions;
                changedFields.Add(nameof(WebPagePermission.Permissions));
            }

            if (permission.Entail != entail)
            {
                permission.Entail = entail;
                changedFields.Add(nameof(WebPagePermission.Entail));
            }

            // A new permission always reports UserGroupID and PageID. That makes changedFields
            // non-empty, so even an all-false new permission is stored.
            if (createdPermission)
            {
                changedFields.Add(nameof(WebPagePermission.UserGroupID));
                changedFields.Add(nameof(WebPagePermission.PageID));
            }

            // When nothing differs, nothing is stored and the result reports changed = false,
            // which also skips dirty-marking.
            if (changedFields.Count > 0)
            {
                permission.Validate(true);
                permission.Store(CreateStoreInformation());
            }

            return CreatePagePermissionMutationResult(
                project,
                resolvedProjectPath,
                "zp_page_permission_set",
                createdPermission ? "create_page_permission" : "update_page_permission",
                changedFields.Count > 0,
                changedFields,
                [],
                page,
                permission);
        });
    }

    public PagePermissionMutationResult DeletePagePermission(string projectPath,
        int pageId,
        int userGroupId,
        bool confirmDeletePermission)
    {
        // The confirmation is checked before the project is opened.
        if (!confirmDeletePermission)
        {
            throw new ArgumentException("Berechtigungslöschung erfordert confirmDeletePermission=true.", nameof(confirmDeletePermission));
        }

        return OpenProject(projectPath, ReadOnlyMode.AllowWrite, (project, resolvedProjectPath) =>
        {
            WebPage page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
            NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement.WebUserGroup userGroup = GetUserManagementGroup(project, userGroupId);
            WebPagePermission? permission = GetLocalPagePermission(page, userGroup.ID);
            // An inherited permission is not found here because only local rows are searched, so
            // this throws as well.
            if (permission == null)
            {
                throw new ArgumentException(
                    $"Für Seite {pageId} und Benutzergruppe {userGroupId} gibt es keine lokale Berechtigung.",
                    nameof(userGroupId));
            }

            permission.Delete(CreateStoreInformation());

            // Deletion always reports a change with the single field "Permission" and returns no
            // permission info.
            return CreatePagePermissionMutationResult(
                project,
                resolvedProjectPath,
                "zp_page_permission_delete",
                "delete_page_permission",
                true,
                ["Permission"],
                [],
                page,
                null);
        });
    }

    private static PagePermissionInfo ToPagePermissionInfo(WebPagePermission permission, int requestedPageId)
    {
        NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement.WebUserGroup? userGroup = permission.UserGroup;
        WebPage? permissionPage = permission.Page;
        // The local and inherited flags are complementary, both decided by whether the
        // permission's PageID equals the requested page.
        return new PagePermissionInfo(
            permission.ID,
            permission.PageID,
            permissionPage?.TitleOrName,
            requestedPageId,
            permission.PageID == requestedPageId,
            permission.PageID != requestedPageId,
            permission.UserGroupID,
            NormalizeOptionalText(userGroup?.Name),
            userGroup?.CategoryName,
            (int)permission.Permissions,
            GetUserPagePermissionNames(permission.Permissions),
            permission.CanRead,
            permission.CanEditPage,
            permission.CanEditPageItems,
            permission.CanAddSubPages,
            permission.IsAudience,
            permission.Entail);
    }

    private static PagePermissionMutationResult CreatePagePermissionMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        WebPage page,
        WebPagePermission? permission)
    {
        // Works on a copy, so warnings from the dirty-marking call are added without altering the
        // caller's list.
        var mutableWarnings = warnings.ToList();
        // Any change marks every page dirty, not just the affected page.
        AutomationMutationRefreshInfo? pageUpdateWarmup = changed
            ? MarkAllPagesDirtyForAutomation(project, "Seitenberechtigungen wurden per AutomationServer geändert.", mutableWarnings, requiresPreviewSmoke: false)
            : null;

        return new PagePermissionMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                "The page-permission change was applied through WebPagePermission runtime APIs.",
                [
                    "Call zp_page_permissions_list to re-read local and inherited permissions.",
                    "Call zp_user_management_groups_list to inspect groups and deletion blockers.",
                    "Call zp_build_website if generated access-control output should reflect these changes."
                ],
                [
                    "zp_page_permissions_list",
                    "zp_user_management_groups_list",
                    "zp_user_management_users_list",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "Only local permissions on the requested page are deleted by zp_page_permission_delete.",
                    "Inherited permissions must be changed on the ancestor page that owns them.",
                    "PseudoForward is not exposed as a supported write flag."
                ],
                false),
            new AutomationMutationInfo(
                operation,
                changed,
                changedFields,
                mutableWarnings,
                pageUpdateWarmup),
            BuildProjectInfo(project, resolvedProjectPath),
            ToPageInfo(page),
            permission == null ? null : ToPagePermissionInfo(permission, page.ID));
    }

    private static WebPagePermission? GetLocalPagePermission(WebPage page, int userGroupId)
    {
        // Searches only the page's own Permissions and returns the first row for the group.
        return page.Permissions.FirstOrDefault(permission => permission.UserGroupID == userGroupId);
    }
}
