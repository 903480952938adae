/*
 * Collects shop validation issues and builds the user-management data returned by the project read
 * service. The shop checks cover option values through the runtime validator, per-folder instance
 * limits of content-zone article styles, and a revocation button in every active, visible project
 * folder. Each problem is added to the caller's issue list through AddShopValidationIssue rather
 * than thrown. The user-management helpers turn runtime users, groups and Active Directory import
 * configurations into info records and wrap them in mutation results with tool metadata and
 * refresh hints. Lookup and parsing helpers check caller input and throw ArgumentException with
 * German messages when an ID or value cannot be resolved.
 */
using System.Globalization;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper.Validation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Runs the runtime option-value validator on the shop context with a freshly constructed input
    /// and turns its outcome into issues. If creating or running the validator throws, one
    /// warning-severity issue carrying the exception message is added and no error issues follow.
    /// Otherwise each validation error string becomes its own error issue that points to the list
    /// and update tools.
    /// </summary>
    private static void ValidateShopOptionValues(ShopContext context, List<ShopValidationIssueInfo> issues)
    {
        ShopOptionValueValidationResult? validationResult;
        try
        {
            var controller = new ShopOptionValueValidationController(context);
            var input = new ShopOptionValueValidationInformation();
            validationResult = controller.Validate(input);
        }
        catch (Exception ex)
        {
            AddShopValidationIssue(
                issues,
                "shop_option_values_metadata_unavailable",
                "Shop-Optionswerte konnten nicht vollständig validiert werden",
                ex.Message,
                "shop_option_value",
                null,
                "zp_shop_option_values_list",
                null,
                "warning");
            // Returning here keeps the loop below from reading a result that was never assigned.
            return;
        }

        foreach (var validationError in validationResult.ValidationErrors)
        {
            AddShopValidationIssue(
                issues,
                "shop_option_value_invalid",
                validationError,
                null,
                "shop_option_value",
                null,
                "zp_shop_option_values_list",
                "zp_shop_option_value_update",
                "error");
        }
    }

    /// <summary>
    /// Checks, for each non-deprecated article style in the contents zone, that its active articles
    /// appear within the style's per-folder minimum and maximum in every active, visible project
    /// folder. Example: min 1 and max 2, folder A holding 0 matching articles and folder B holding
    /// 3. Both flags are set, so the style gets one too-few issue and one too-many issue. No more
    /// than one issue per direction is raised per style, however many folders fail.
    /// </summary>
    private static void ValidateShopWidgets(WebProject project, List<ShopValidationIssueInfo> issues)
    {
        var shopStyles = project.StyleManager
            .GetAllArticleStyles(false)
            .Where(style => style is not null && style.IsDeprecated == false && style.Zone == StyleZone.Contents)
            .ToList();

        // With no content-zone styles nothing is checked, and this includes the revocation-button
        // check, which needs this style list.
        if (shopStyles.Count <= 0)
        {
            return;
        }

        // Only active, visible folders are counted, so hidden or inactive folders never cause
        // limit or revocation-button issues.
        var projectFolders = project.PageManager
            .GetAllProjectFolders(PageActiveMode.ActiveOnly, PageVisibleMode.VisibleOnly)
            .Where(folder => folder is not null)
            .ToList();

        // The revocation check runs once, before the per-style loop, and uses the same style and
        // folder lists.
        ValidateShopRevocationButtonWidget(project, shopStyles, projectFolders, issues);

        foreach (var style in shopStyles)
        {
            var minCount = style.MinInstanceCountPerProjectFolder;
            var maxCount = style.MaxInstanceCountPerProjectFolder;

            // A limit of zero or less counts as no limit on that side, so a style with neither
            // limit set skips the article query.
            if (minCount <= 0 && maxCount <= 0)
            {
                continue;
            }

            // Only active articles count toward the limits, and inactive ones are ignored. The
            // articles are fetched once per style and then counted per folder.
            var matchingArticles = project.ArticleManager
                .GetArticlesByArticleStyleName(style.Name)
                .Where(article => article?.IsActive == true)
                .ToArray();

            // These flags merge all folders into one result per direction, so the issue text does
            // not name the folders that failed.
            var hasTooFewError = false;
            var hasTooManyError = false;

            foreach (var projectFolder in projectFolders)
            {
                // An article is placed in a folder through its page's ProjectFolderID. The
                // null-conditional access turns a missing article or page into a null ID, which
                // keeps the comparison from throwing.
                var count = matchingArticles.Count(article => article?.Page?.ProjectFolderID == projectFolder?.ID);
                if (minCount > 0 && count < minCount)
                {
                    hasTooFewError = true;
                }

                if (maxCount > 0 && count > maxCount)
                {
                    hasTooManyError = true;
                }
            }

            if (hasTooFewError)
            {
                // When a maximum is also set, the detail states the whole allowed range. Example:
                // min 2 and max 0 yields "mindestens 2 Mal"; min 2 and max 4 names both numbers.
                AddShopValidationIssue(
                    issues,
                    "shop_widget_style_too_few",
                    $"Der Artikelstil „{style.UINameIntelligent}“ wird zu selten verwendet",
                    maxCount > 0
                        ? $"Der Artikelstil „{style.UINameIntelligent}“ muss mindestens {minCount} und maximal {maxCount} Mal pro Projektordner verwendet werden."
                        : $"Der Artikelstil „{style.UINameIntelligent}“ muss mindestens {minCount} Mal pro Projektordner verwendet werden.",
                    "article_style",
                    null,
                    "zp_article_styles_list",
                    "zp_article_create",
                    "error");
            }

            if (hasTooManyError)
            {
                // Unlike the too-few issue, this one names no follow-up creation tool. The detail
                // text includes the minimum only when one is set.
                AddShopValidationIssue(
                    issues,
                    "shop_widget_style_too_many",
                    $"Der Artikelstil „{style.UINameIntelligent}“ wird zu oft verwendet",
                    minCount > 0
                        ? $"Der Artikelstil „{style.UINameIntelligent}“ muss mindestens {minCount} und maximal {maxCount} Mal pro Projektordner verwendet werden."
                        : $"Der Artikelstil „{style.UINameIntelligent}“ darf maximal {maxCount} Mal pro Projektordner verwendet werden.",
                    "article_style",
                    null,
                    "zp_article_styles_list",
                    null,
                    "error");
            }
        }
    }

    /// <summary>
    /// Requires at least one active article whose style has the revocation-button editor type in
    /// every folder passed in. If the shop styles contain no such style, a single missing-style
    /// error is raised and the folders are not inspected. Otherwise one error lists the folders
    /// that lack a button.
    /// </summary>
    private static void ValidateShopRevocationButtonWidget(
        WebProject project,
        IReadOnlyList<WebArticleStyle> shopStyles,
        IReadOnlyList<WebPage> projectFolders,
        List<ShopValidationIssueInfo> issues)
    {
        // Only the first style with this editor type is used, so articles of any further style
        // with the same editor type are not counted.
        var revocationStyle = shopStyles.FirstOrDefault(item => item.EditorType == ArticleEditorType.ZetaShopRevocationButton);

        if (revocationStyle is null)
        {
            AddShopValidationIssue(
                issues,
                "shop_revocation_button_style_missing",
                "Shop-Widerrufsbutton ist nicht verfügbar",
                "Der Artikelstil für den Shop-Widerrufsbutton konnte nicht gefunden werden. Die Widerrufsfunktion muss für Verbraucher leicht zugänglich sein.",
                "article_style",
                null,
                "zp_article_styles_list",
                null,
                "error");
            return;
        }

        var matchingArticles = project.ArticleManager
            .GetArticlesByArticleStyleName(revocationStyle.Name)
            .Where(article => article?.IsActive == true)
            .ToList();

        var projectFoldersWithoutButton = new List<string>();

        foreach (var projectFolder in projectFolders)
        {
            // The caller has already removed null folders, so this check only matters for other
            // callers.
            if (projectFolder is null)
            {
                continue;
            }

            // A single active article in a folder is enough, and its position on the page is not
            // checked.
            var hasButton = matchingArticles.Any(article => article?.Page?.ProjectFolderID == projectFolder.ID);
            if (!hasButton)
            {
                // A folder without a name is listed by its ID instead, so the list never contains
                // a null entry.
                projectFoldersWithoutButton.Add(projectFolder.Name ?? $"Projektordner {projectFolder.ID}");
            }
        }

        if (projectFoldersWithoutButton.Count <= 0)
        {
            return;
        }

        // At most five folder names are listed. Example: seven affected folders gives the first
        // five names joined by commas, followed by ", ...".
        var projectFolderList = projectFoldersWithoutButton.Count <= 5
            ? string.Join(", ", projectFoldersWithoutButton)
            : string.Join(", ", projectFoldersWithoutButton.Take(5)) + ", ...";

        AddShopValidationIssue(
            issues,
            "shop_revocation_button_missing",
            "Shop-Widerrufsbutton fehlt",
            $"In mindestens einem aktiven Projektordner ist kein aktiver Artikel mit dem Stil „{revocationStyle.UINameIntelligent}“ vorhanden. Platzieren Sie den Widerrufsbutton idealerweise gut sichtbar im Footer. Betroffene Projektordner: {projectFolderList}",
            "article_style",
            null,
            "zp_page_articles_list",
            "zp_article_create",
            "error");
    }

    private static bool IsOidReference(string value)
    {
        return !string.IsNullOrWhiteSpace(value)
               && value.StartsWithNoCase("oid://");
    }

    /// <summary>
    /// The summary holds the disabled flag, the default category name, and the distinct user and
    /// group category names. It also lists every UserRole value with its name, its numeric value
    /// and its description, and the name stands in when no description comes back.
    /// </summary>
    private static UserManagementSummaryInfo ToUserManagementSummary(WebProject project)
    {
        return new UserManagementSummaryInfo(
            project.SettingsGeneral.UserManagementDisabled,
            WebUserManager.DefaultCategoryName,
            project.UserManager.GetAllDistinctUserCategoryNames(),
            project.UserManager.GetAllDistinctUserGroupCategoryNames(),
            Enum.GetValues<UserRole>().Select(role => new UserManagementRoleInfo(
                role.ToString(),
                (int)role,
                role.GetEnumDescription(true) ?? role.ToString())).ToArray());
    }

    /// <summary>
    /// Text fields go through NormalizeOptionalText, and no password field is copied. Group IDs are
    /// sorted in ascending order, so the output order does not depend on how memberships are
    /// stored.
    /// </summary>
    private static UserManagementUserInfo ToUserManagementUserInfo(WebUser user)
    {
        return new UserManagementUserInfo(
            user.ID,
            NormalizeOptionalText(user.SamName),
            NormalizeOptionalText(user.DomainName),
            NormalizeOptionalText(user.Name),
            NormalizeOptionalText(user.NameIntelli),
            NormalizeOptionalText(user.EMail),
            user.CategoryName,
            user.IsActive,
            user.IsActiveDirectoryUser,
            user.IsAdministrator,
            user.IsWebMaster,
            user.IsShopMaster,
            user.Groups.Select(group => group.ID).OrderBy(id => id).ToArray());
    }

    /// <summary>
    /// The role is exposed three ways, as name, number and description, with the name standing in
    /// when there is no description. Member user IDs are sorted in ascending order, the same way
    /// group IDs are sorted for users.
    /// </summary>
    private static UserManagementGroupInfo ToUserManagementGroupInfo(WebUserGroup group)
    {
        return new UserManagementGroupInfo(
            group.ID,
            NormalizeOptionalText(group.Name),
            group.CategoryName,
            group.Role.ToString(),
            (int)group.Role,
            group.Role.GetEnumDescription(true) ?? group.Role.ToString(),
            group.IsActive,
            group.IsActiveDirectoryGroup,
            group.HasUsers,
            group.HasPermissions,
            group.Users.Select(user => user.ID).OrderBy(id => id).ToArray());
    }

    /// <summary>
    /// Lists every import mode as name, number and description, which are the forms
    /// ParseActiveDirectoryImportMode accepts in return.
    /// </summary>
    private static IReadOnlyList<ActiveDirectoryImportModeInfo> ToActiveDirectoryImportModeInfos()
    {
        return Enum.GetValues<ActiveDirectoryImportMode>()
            .Select(mode => new ActiveDirectoryImportModeInfo(
                mode.ToString(),
                (int)mode,
                mode.GetEnumDescription(true) ?? mode.ToString()))
            .ToArray();
    }

    /// <summary>
    /// The stored LDAP password is reported only as a flag that is true when it is non-empty, and
    /// the password itself is not copied into the result. The unique ID and the selected group and
    /// user GUIDs use the "D" format: 32 hex digits in hyphenated groups, with no braces.
    /// </summary>
    private static ActiveDirectoryImportConfigurationInfo ToActiveDirectoryImportConfigurationInfo(ActiveDirectoryImportConfiguration configuration)
    {
        return new ActiveDirectoryImportConfigurationInfo(
            configuration.UniqueID.ToString("D"),
            NormalizeOptionalText(configuration.Name),
            NormalizeOptionalText(configuration.LdapServer),
            NormalizeOptionalText(configuration.LdapBaseDn),
            NormalizeOptionalText(configuration.LdapUserName),
            !string.IsNullOrEmpty(configuration.LdapPassword),
            NormalizeOptionalText(configuration.LoginDomainName),
            configuration.ImportGroupMode.ToString(),
            (int)configuration.ImportGroupMode,
            configuration.ImportUserMode.ToString(),
            (int)configuration.ImportUserMode,
            configuration.SelectedGroupIDs.Select(guid => guid.ToString("D")).ToArray(),
            configuration.SelectedUserIDs.Select(guid => guid.ToString("D")).ToArray(),
            configuration.DeactivateNotFoundUsers,
            configuration.DisconnectUsersFromNonMemberGroups,
            configuration.ConnectUsersWithGroups);
    }

    /// <summary>
    /// Builds the response for an import-configuration change. Refresh info is created only when
    /// something changed, and it is created with requiresBuild false, matching its message that
    /// saved configurations do not yet change users, groups or output. The same warning list is
    /// given to the refresh helper and to the mutation info, so anything the helper adds shows up
    /// in the result.
    /// </summary>
    private static UserManagementActiveDirectoryImportConfigurationMutationResult CreateActiveDirectoryImportConfigurationMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ActiveDirectoryImportConfiguration? configuration,
        ActiveDirectoryImportConfigurationInfo? deletedConfiguration)
    {
        var warningList = warnings.ToList();
        var refresh = changed
            ? CreateBuildOnlyRefreshInfo(
                project,
                warningList,
                "Active-Directory-Import-Konfigurationen wurden geändert. Das ändert noch keine Benutzer, Gruppen oder generierte Ausgabe; lese zp_user_management_ad_import_configs_list neu, bevor ein späterer AD-Import geplant wird.",
                requiresBuild: false,
                false,
                UserManagementConfigurationRecommendedTools)
            : null;

        // A live configuration is converted at this point, after the change. A deleted one arrives
        // already converted through deletedConfiguration, and either may be null.
        return new UserManagementActiveDirectoryImportConfigurationMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                "The Active Directory import configuration change was stored through project.SettingsGeneral and the runtime configuration collection.",
                new[]
                {
                    "Call zp_user_management_ad_import_configs_list to re-read saved configurations.",
                    "Call zp_user_management_users_list or zp_user_management_groups_list after a later interactive import changes actual users/groups."
                },
                new[]
                {
                    "zp_user_management_ad_import_configs_list",
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_usage_guide"
                },
                new[]
                {
                    "LDAP passwords are write-only and never returned.",
                    "These tools manage saved import configurations only; they do not execute a live Active Directory import or query LDAP."
                },
                false),
            new AutomationMutationInfo(operation, changed, changedFields, warningList, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToUserManagementSummary(project),
            configuration is null ? null : ToActiveDirectoryImportConfigurationInfo(configuration),
            deletedConfiguration);
    }

    /// <summary>
    /// Builds the response for a user change. Refresh handling goes through
    /// MarkUserManagementOutputDirtyForAutomation with the changed flag, not through the build-only
    /// refresh used for import configurations. A null user yields a result with no user info, for
    /// example after a deletion.
    /// </summary>
    private static UserManagementUserMutationResult CreateUserManagementUserMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        WebUser? user)
    {
        var warningList = warnings.ToList();
        // Receives the copied warning list, so any warning added here is carried in the mutation
        // info below.
        var refresh = MarkUserManagementOutputDirtyForAutomation(
            project,
            changed,
            warningList,
            "Benutzerverwaltung wurde per AutomationServer geändert.");

        return new UserManagementUserMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                "The user-management change was applied through WebUser/WebUserGroup runtime APIs.",
                new[]
                {
                    "Call zp_user_management_users_list to inspect sanitized users.",
                    "Call zp_user_management_groups_list to resolve group IDs and roles.",
                    "Call zp_build_website if generated access-control output should reflect these changes."
                },
                new[]
                {
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_build_website",
                    "zp_usage_guide"
                },
                new[]
                {
                    "Passwords are write-only and never returned.",
                    "Active Directory import configurations use the separate zp_user_management_ad_import_config_* tools.",
                    "Page permissions use the separate zp_page_permission_* tools."
                },
                false),
            new AutomationMutationInfo(operation, changed, changedFields, warningList, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToUserManagementSummary(project),
            user is null ? null : ToUserManagementUserInfo(user));
    }

    /// <summary>
    /// Same structure as the user result, but built around a group. Its tool hints also point to
    /// the membership update tool, and its notes state that groups with users or page permissions
    /// are not deleted.
    /// </summary>
    private static UserManagementGroupMutationResult CreateUserManagementGroupMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        WebUserGroup? group)
    {
        var warningList = warnings.ToList();
        var refresh = MarkUserManagementOutputDirtyForAutomation(
            project,
            changed,
            warningList,
            "Benutzergruppen wurden per AutomationServer geändert.");

        return new UserManagementGroupMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                "The user-group change was applied through WebUserGroup runtime APIs.",
                new[]
                {
                    "Call zp_user_management_groups_list to inspect sanitized groups.",
                    "Call zp_user_management_users_list to inspect user memberships.",
                    "Call zp_build_website if generated access-control output should reflect these changes."
                },
                new[]
                {
                    "zp_user_management_groups_list",
                    "zp_user_management_users_list",
                    "zp_user_management_memberships_update",
                    "zp_build_website",
                    "zp_usage_guide"
                },
                new[]
                {
                    "Groups with users or page permissions are not deleted by zp_user_management_group_delete.",
                    "Active Directory import configurations use the separate zp_user_management_ad_import_config_* tools.",
                    "Page permissions use the separate zp_page_permission_* tools."
                },
                false),
            new AutomationMutationInfo(operation, changed, changedFields, warningList, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToUserManagementSummary(project),
            group is null ? null : ToUserManagementGroupInfo(group));
    }

    /// <summary>
    /// Resolves a user by ID or throws ArgumentException naming userId, so callers get an input
    /// error instead of a null user.
    /// </summary>
    private static WebUser GetUserManagementUser(WebProject project, int userId)
    {
        return project.UserManager.GetUserByID(userId)
               ?? throw new ArgumentException($"Benutzer mit ID {userId} wurde nicht gefunden.", nameof(userId));
    }

    /// <summary>
    /// Resolves a group by ID or throws ArgumentException naming groupId. ResolveUserGroups relies
    /// on this to reject unknown IDs.
    /// </summary>
    private static WebUserGroup GetUserManagementGroup(WebProject project, int groupId)
    {
        return project.UserManager.GetUserGroupByID(groupId)
               ?? throw new ArgumentException($"Benutzergruppe mit ID {groupId} wurde nicht gefunden.", nameof(groupId));
    }

    /// <summary>
    /// Normalizes the ID through NormalizeRequired and parses it with Guid.TryParse, so any format
    /// that method accepts is allowed. It then matches the ID against UniqueID in the project
    /// settings. Both error messages echo the raw input and report the caller's parameter name.
    /// </summary>
    private static ActiveDirectoryImportConfiguration GetActiveDirectoryImportConfiguration(WebProject project, string configurationUniqueId, string parameterName)
    {
        var normalized = NormalizeRequired(configurationUniqueId, parameterName);
        if (!Guid.TryParse(normalized, out var uniqueId))
        {
            throw new ArgumentException($"„{configurationUniqueId}“ ist keine gültige Konfigurations-ID.", parameterName);
        }

        return project.SettingsGeneral.ActiveDirectoryImportConfigurations
                   .FirstOrDefault(configuration => configuration.UniqueID == uniqueId)
               ?? throw new ArgumentException($"Active-Directory-Import-Konfiguration mit ID {configurationUniqueId} wurde nicht gefunden.", parameterName);
    }

    /// <summary>
    /// Null input means no groups and yields an empty list. Duplicate IDs are removed, keeping the
    /// first occurrence, and any unknown ID throws before a result is returned. Example: [7, 3, 7]
    /// resolves to groups 7 and 3 in that order.
    /// </summary>
    private static IReadOnlyList<WebUserGroup> ResolveUserGroups(WebProject project, int[]? groupIds)
    {
        if (groupIds is null)
        {
            return Array.Empty<WebUserGroup>();
        }

        return groupIds.Distinct()
            .Select(groupId => GetUserManagementGroup(project, groupId))
            .ToArray();
    }

    /// <summary>
    /// Accepts an import mode given as a name, in any letter case, or as its number, after
    /// NormalizeRequired has checked the text. A value that is not defined is never returned.
    /// </summary>
    private static ActiveDirectoryImportMode ParseActiveDirectoryImportMode(string mode, string parameterName)
    {
        var text = NormalizeRequired(mode, parameterName);
        if (Enum.TryParse<ActiveDirectoryImportMode>(text, true, out var value)
            && Enum.IsDefined(value))
        {
            return value;
        }

        // Enum.TryParse also accepts numeric strings, even undefined ones, and so accepts an
        // undefined number such as 99. This fallback is reached for text it cannot parse or
        // that yields an undefined value.
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var numericValue)
            && Enum.IsDefined(typeof(ActiveDirectoryImportMode), numericValue))
        {
            return (ActiveDirectoryImportMode)numericValue;
        }

        // The error lists every defined mode name, so the caller can see which values are allowed.
        throw new ArgumentException($"Unbekannter Active-Directory-Importmodus „{mode}“. Zulässig sind: {string.Join(", ", Enum.GetNames<ActiveDirectoryImportMode>())}.", parameterName);
    }

    /// <summary>
    /// Null input means no GUIDs and yields an empty list. Every entry must pass NormalizeRequired
    /// and parse as a GUID, and the first bad entry throws with its raw value. Duplicates are
    /// dropped, keeping first-occurrence order, so two spellings of the same GUID, such as upper
    /// and lower case, collapse into one entry.
    /// </summary>
    private static IReadOnlyList<Guid> ParseGuidStrings(string[]? values, string parameterName)
    {
        if (values is null)
        {
            return Array.Empty<Guid>();
        }

        var result = new List<Guid>();
        foreach (var value in values)
        {
            var normalized = NormalizeRequired(value, parameterName);
            if (!Guid.TryParse(normalized, out var guid))
            {
                throw new ArgumentException($"„{value}“ ist keine gültige GUID.", parameterName);
            }

            if (!result.Contains(guid))
            {
                result.Add(guid);
            }
        }

        return result;
    }

    /// <summary>
    /// Clears and refills the given list in place, so every holder of that list instance sees the
    /// new contents rather than a replaced reference.
    /// </summary>
    private static void ReplaceGuidList(List<Guid> target, IReadOnlyList<Guid> values)
    {
        target.Clear();
        target.AddRange(values);
    }
}
