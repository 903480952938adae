/*
 * Handles user-management requests for a project: it lists, creates, updates and deletes Active
 * Directory import configurations, lists users and groups, toggles the project's user-management
 * flag, and creates, updates and deletes user groups. Each public method passes its work as a
 * lambda to OpenProject, which supplies the loaded project and its resolved path and is told
 * whether the work is read-only or read-write. Each method returns a result record that pairs
 * discovery metadata with project info and the data it read or changed. The update methods touch
 * only arguments that are non-null and differ from the stored value, collect the changed field
 * names, and persist only when that list is non-empty. The delete methods check their confirmation
 * flag before the project is opened.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Replaces a stored GUID list only when a new list was supplied and it differs, and records
    /// the field name on change. Given target [A, B] and values ["B", "A"], the parsed list differs
    /// in order, so SequenceEqual fails and the list is replaced and reported. This is how the
    /// update path tells "leave the selection alone" (null) from "set it".
    /// </summary>
    private static void ReplaceGuidListIfProvided(
        List<Guid> target,
        string[]? values,
        string parameterName,
        string changedFieldName,
        ICollection<string> changedFields)
    {
        // Only null means "not supplied". An empty array still goes through parsing and
        // comparison, so it can replace a non-empty list.
        if (values == null)
        {
            return;
        }

        var parsedValues = ParseGuidStrings(values, parameterName);

        // SequenceEqual compares position by position, so the same GUIDs in another order count as
        // a change.
        if (target.SequenceEqual(parsedValues))
        {
            return;
        }

        ReplaceGuidList(target, parsedValues);
        changedFields.Add(changedFieldName);
    }

    /// <summary>
    /// Makes the user's memberships match targetGroups by ID. It walks every group the project's
    /// user manager knows, adding the user to each group whose ID is in the target set and removing
    /// the user from every other group. A target group whose ID is not among those groups is never
    /// visited, so it has no effect.
    /// </summary>
    private static void UpdateUserGroupMemberships(
        WebUser user,
        IReadOnlyCollection<WebUserGroup> targetGroups)
    {
        // A hash set gives a constant-time ID check for each project group, and duplicate target
        // groups collapse into one entry.
        var targetIds = targetGroups.Select(group => group.ID).ToHashSet();
        var allGroups = user.WebProject.UserManager.GetAllUserGroups();

        foreach (var group in allGroups)
        {
            if (targetIds.Contains(group.ID))
            {
                user.AddToGroup(group);
            }
            else
            {
                user.RemoveFromGroup(group);
            }
        }
    }

    /// <summary>
    /// Turns a role argument into a UserRole. A member name in any letter case is tried first, and
    /// after that a plain integer parsed with the invariant culture, which is accepted only if the
    /// enum defines it. The input is first normalized as required, and any other value throws.
    /// </summary>
    private static UserRole ParseUserRole(string role)
    {
        var normalized = NormalizeRequired(role, nameof(role));

        if (Enum.TryParse<UserRole>(normalized, ignoreCase: true, out var parsedRole))
        {
            return parsedRole;
        }

        if (int.TryParse(normalized, NumberStyles.Integer, CultureInfo.InvariantCulture, out var numericRole)
            && Enum.IsDefined(typeof(UserRole), numericRole))
        {
            return (UserRole)numericRole;
        }

        // The message quotes the caller's raw input and lists every enum member name, so the
        // caller sees which values are allowed.
        throw new ArgumentException(
            $"Unbekannte Benutzerrolle „{role}“. Zulässig sind: {string.Join(", ", Enum.GetNames<UserRole>())}.",
            nameof(role));
    }

    /// <summary>
    /// Checks the normalized value rather than the raw input against WebUser.IsValidUserName, so
    /// surrounding changes made by normalization do not cause a rejection.
    /// </summary>
    private static string NormalizeRequiredUserName(string userName)
    {
        var normalized = NormalizeRequired(userName, nameof(userName));

        if (!WebUser.IsValidUserName(normalized))
        {
            throw new ArgumentException("Der Anmeldename enthält ungültige Zeichen.", nameof(userName));
        }

        return normalized;
    }

    /// <summary>
    /// A thin wrapper that keeps name and text checks readable at call sites and routes them
    /// through the same NormalizeRequired rule.
    /// </summary>
    private static string NormalizeRequiredText(string value, string parameterName)
    {
        return NormalizeRequired(value, parameterName);
    }

    /// <summary>
    /// Shared "set if supplied and changed" step for optional text. A null candidate means the
    /// field was not supplied and leaves it untouched. Otherwise the normalized candidate is
    /// compared ordinally, so case matters, with null and empty treated as equal. For example, a
    /// current value of null and a candidate that normalizes to empty produce no assignment and no
    /// change entry. The assign delegate receives the normalized value, which may be null, so each
    /// caller decides how to store null.
    /// </summary>
    private static void AssignOptionalTextIfChanged(
        string? currentValue,
        string? candidateValue,
        Action<string?> assign,
        string changedFieldName,
        ICollection<string> changedFields)
    {
        if (candidateValue == null)
        {
            return;
        }

        var normalized = NormalizeOptionalText(candidateValue);

        if (string.Equals(currentValue ?? string.Empty, normalized ?? string.Empty, StringComparison.Ordinal))
        {
            return;
        }

        assign(normalized);
        changedFields.Add(changedFieldName);
    }

    /// <summary>
    /// Reads the saved AD import configurations in read-only mode. It maps each one to its info
    /// record, then sorts by name ignoring case and breaks ties by unique ID, so configurations
    /// with equal names still come out in a repeatable order. The reported count is the length of
    /// the same array.
    /// </summary>
    public UserManagementActiveDirectoryImportConfigurationsResult ListUserManagementActiveDirectoryImportConfigurations(
        string projectPath)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                var configurations = project.SettingsGeneral.ActiveDirectoryImportConfigurations
                    .Select(ToActiveDirectoryImportConfigurationInfo)
                    .OrderBy(configuration => configuration.Name, StringComparer.OrdinalIgnoreCase)
                    .ThenBy(configuration => configuration.UniqueId, StringComparer.OrdinalIgnoreCase)
                    .ToArray();

                return new UserManagementActiveDirectoryImportConfigurationsResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_user_management_ad_import_configs_list",
                        "Use this result to inspect saved Active Directory import configurations without exposing LDAP passwords or contacting Active Directory.",
                        new[]
                        {
                            "Call zp_user_management_ad_import_config_create to add a configuration.",
                            "Call zp_user_management_ad_import_config_update or zp_user_management_ad_import_config_delete with the returned unique_id."
                        },
                        new[]
                        {
                            "zp_user_management_ad_import_config_create",
                            "zp_user_management_ad_import_config_update",
                            "zp_user_management_ad_import_config_delete",
                            "zp_user_management_users_list",
                            "zp_user_management_groups_list",
                            "zp_usage_guide"
                        },
                        new[]
                        {
                            "LDAP passwords are never returned; use ldap_password_configured to detect whether one is stored.",
                            "This tool reads saved configuration only and does not query LDAP/Active Directory."
                        },
                        true),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToUserManagementSummary(project),
                    ToActiveDirectoryImportModeInfos(),
                    configurations.Length,
                    configurations);
            });
    }

    /// <summary>
    /// Builds a new AD import configuration from the arguments, adds it to the project's collection
    /// and stores the collection. Both import modes default to "All", and the three behaviour flags
    /// default to true. Text arguments go through the optional normalizer, and only the name is
    /// required.
    /// </summary>
    public UserManagementActiveDirectoryImportConfigurationMutationResult CreateUserManagementActiveDirectoryImportConfiguration(
        string projectPath,
        string name,
        string? ldapServer = null,
        string? ldapBaseDn = null,
        string? ldapUserName = null,
        string? ldapPassword = null,
        string? loginDomainName = null,
        string importGroupMode = "All",
        string importUserMode = "All",
        string[]? selectedGroupIds = null,
        string[]? selectedUserIds = null,
        bool deactivateNotFoundUsers = true,
        bool disconnectUsersFromNonMemberGroups = true,
        bool connectUsersWithGroups = true)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                var configurations = project.SettingsGeneral.ActiveDirectoryImportConfigurations;
                // The factory object is not added until every field is set. If name, mode or GUID
                // parsing throws first, Add and Store are never reached.
                var configuration = configurations.FactoryNewConfiguration();

                configuration.Name = NormalizeRequiredText(name, nameof(name));
                configuration.LdapServer = NormalizeOptionalText(ldapServer);
                configuration.LdapBaseDn = NormalizeOptionalText(ldapBaseDn);
                configuration.LdapUserName = NormalizeOptionalText(ldapUserName);
                // A null password leaves whatever the factory set. A supplied password that
                // normalizes to null is stored as an empty string, never as null.
                if (ldapPassword != null)
                {
                    configuration.LdapPassword = NormalizeOptionalText(ldapPassword) ?? string.Empty;
                }

                configuration.LoginDomainName = NormalizeOptionalText(loginDomainName);
                configuration.ImportGroupMode = ParseActiveDirectoryImportMode(importGroupMode, nameof(importGroupMode));
                configuration.ImportUserMode = ParseActiveDirectoryImportMode(importUserMode, nameof(importUserMode));
                // Both selection lists are replaced with the parsed IDs rather than appended to,
                // so the new configuration holds exactly what was passed.
                ReplaceGuidList(
                    configuration.SelectedGroupIDs,
                    ParseGuidStrings(selectedGroupIds, nameof(selectedGroupIds)));
                ReplaceGuidList(
                    configuration.SelectedUserIDs,
                    ParseGuidStrings(selectedUserIds, nameof(selectedUserIds)));
                configuration.DeactivateNotFoundUsers = deactivateNotFoundUsers;
                configuration.DisconnectUsersFromNonMemberGroups = disconnectUsersFromNonMemberGroups;
                configuration.ConnectUsersWithGroups = connectUsersWithGroups;

                configurations.Add(configuration);
                // Add alone changes only the in-memory collection. This call writes it back to the
                // project settings.
                project.SettingsGeneral.StoreActiveDirectoryImportConfigurations();

                // A create always reports all thirteen fields as changed, whatever was supplied.
                // The two ID-list names use the "Ids" spelling that the update path also reports.
                var changedFields = new List<string>
                {
                    "Name",
                    "LdapServer",
                    "LdapBaseDn",
                    "LdapUserName",
                    "LdapPassword",
                    "LoginDomainName",
                    "ImportGroupMode",
                    "ImportUserMode",
                    "SelectedGroupIds",
                    "SelectedUserIds",
                    "DeactivateNotFoundUsers",
                    "DisconnectUsersFromNonMemberGroups",
                    "ConnectUsersWithGroups"
                };

                // The changed flag is fixed to true for a create, and the new configuration is
                // passed as the current one with no deleted snapshot.
                return CreateActiveDirectoryImportConfigurationMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_user_management_ad_import_config_create",
                    "create_active_directory_import_configuration",
                    true,
                    changedFields,
                    Array.Empty<string>(),
                    configuration,
                    null);
            });
    }

    /// <summary>
    /// Partial update of one AD import configuration found by its unique ID. Every argument other
    /// than the path and ID is optional, and null means "keep the stored value". Only differing
    /// values are assigned and listed.
    /// </summary>
    public UserManagementActiveDirectoryImportConfigurationMutationResult UpdateUserManagementActiveDirectoryImportConfiguration(
        string projectPath,
        string configurationUniqueId,
        string? name = null,
        string? ldapServer = null,
        string? ldapBaseDn = null,
        string? ldapUserName = null,
        string? ldapPassword = null,
        string? loginDomainName = null,
        string? importGroupMode = null,
        string? importUserMode = null,
        string[]? selectedGroupIds = null,
        string[]? selectedUserIds = null,
        bool? deactivateNotFoundUsers = null,
        bool? disconnectUsersFromNonMemberGroups = null,
        bool? connectUsersWithGroups = null)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                var configuration = GetActiveDirectoryImportConfiguration(
                    project,
                    configurationUniqueId,
                    nameof(configurationUniqueId));
                // Collects the names of fields that really changed. This list later decides both
                // whether to store and what the result reports.
                var changedFields = new List<string>();

                // A supplied name cannot be blanked, because it goes through the required
                // normalizer. The stored name is compared as empty when null, so that a null name
                // counts as different from any non-empty input.
                if (name != null)
                {
                    var normalizedName = NormalizeRequiredText(name, nameof(name));
                    if (!string.Equals(configuration.Name ?? string.Empty, normalizedName, StringComparison.Ordinal))
                    {
                        configuration.Name = normalizedName;
                        changedFields.Add("Name");
                    }
                }

                // These four text fields share one helper. Their change names come from nameof on
                // the configuration properties.
                AssignOptionalTextIfChanged(
                    configuration.LdapServer,
                    ldapServer,
                    value => configuration.LdapServer = value,
                    nameof(configuration.LdapServer),
                    changedFields);
                AssignOptionalTextIfChanged(
                    configuration.LdapBaseDn,
                    ldapBaseDn,
                    value => configuration.LdapBaseDn = value,
                    nameof(configuration.LdapBaseDn),
                    changedFields);
                AssignOptionalTextIfChanged(
                    configuration.LdapUserName,
                    ldapUserName,
                    value => configuration.LdapUserName = value,
                    nameof(configuration.LdapUserName),
                    changedFields);
                AssignOptionalTextIfChanged(
                    configuration.LoginDomainName,
                    loginDomainName,
                    value => configuration.LoginDomainName = value,
                    nameof(configuration.LoginDomainName),
                    changedFields);

                // Handled inline so that a supplied password normalizing to null is written as an
                // empty string. The comparison treats a stored null and an empty string as equal,
                // so clearing an already empty password reports no change.
                if (ldapPassword != null)
                {
                    var normalizedPassword = NormalizeOptionalText(ldapPassword);
                    if (!string.Equals(
                            configuration.LdapPassword ?? string.Empty,
                            normalizedPassword ?? string.Empty,
                            StringComparison.Ordinal))
                    {
                        configuration.LdapPassword = normalizedPassword ?? string.Empty;
                        changedFields.Add("LdapPassword");
                    }
                }

                // A mode is parsed only when supplied, and it is assigned and reported only when
                // the parsed enum value differs from the stored one.
                if (importGroupMode != null)
                {
                    var parsedImportGroupMode = ParseActiveDirectoryImportMode(importGroupMode, nameof(importGroupMode));
                    if (configuration.ImportGroupMode != parsedImportGroupMode)
                    {
                        configuration.ImportGroupMode = parsedImportGroupMode;
                        changedFields.Add(nameof(configuration.ImportGroupMode));
                    }
                }

                if (importUserMode != null)
                {
                    var parsedImportUserMode = ParseActiveDirectoryImportMode(importUserMode, nameof(importUserMode));
                    if (configuration.ImportUserMode != parsedImportUserMode)
                    {
                        configuration.ImportUserMode = parsedImportUserMode;
                        changedFields.Add(nameof(configuration.ImportUserMode));
                    }
                }

                // The change names here are the literal "SelectedGroupIds" and "SelectedUserIds"
                // rather than nameof, matching the names the create path reports instead of the
                // property spelling.
                ReplaceGuidListIfProvided(
                    configuration.SelectedGroupIDs,
                    selectedGroupIds,
                    nameof(selectedGroupIds),
                    "SelectedGroupIds",
                    changedFields);
                ReplaceGuidListIfProvided(
                    configuration.SelectedUserIDs,
                    selectedUserIds,
                    nameof(selectedUserIds),
                    "SelectedUserIds",
                    changedFields);

                // The helper gets a getter and a setter for each nullable flag, together with the
                // change name and the nullable argument.
                SetNullableIfProvided(
                    changedFields,
                    nameof(configuration.DeactivateNotFoundUsers),
                    () => configuration.DeactivateNotFoundUsers,
                    value => configuration.DeactivateNotFoundUsers = value,
                    deactivateNotFoundUsers);
                SetNullableIfProvided(
                    changedFields,
                    nameof(configuration.DisconnectUsersFromNonMemberGroups),
                    () => configuration.DisconnectUsersFromNonMemberGroups,
                    value => configuration.DisconnectUsersFromNonMemberGroups = value,
                    disconnectUsersFromNonMemberGroups);
                SetNullableIfProvided(
                    changedFields,
                    nameof(configuration.ConnectUsersWithGroups),
                    () => configuration.ConnectUsersWithGroups,
                    value => configuration.ConnectUsersWithGroups = value,
                    connectUsersWithGroups);

                // A call that changes nothing does not write the configurations back, even though
                // the project was opened read-write.
                if (changedFields.Count > 0)
                {
                    project.SettingsGeneral.StoreActiveDirectoryImportConfigurations();
                }

                // The changed flag reflects whether any field was listed, so an update with no
                // effective changes reports false.
                return CreateActiveDirectoryImportConfigurationMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_user_management_ad_import_config_update",
                    "update_active_directory_import_configuration",
                    changedFields.Count > 0,
                    changedFields,
                    Array.Empty<string>(),
                    configuration,
                    null);
            });
    }

    /// <summary>
    /// Deletes one AD import configuration by unique ID and stores the collection, reporting the
    /// removed configuration as the deleted snapshot.
    /// </summary>
    public UserManagementActiveDirectoryImportConfigurationMutationResult DeleteUserManagementActiveDirectoryImportConfiguration(
        string projectPath,
        string configurationUniqueId,
        bool confirmDeleteConfiguration)
    {
        // This check runs before OpenProject, so a missing confirmation fails without loading the
        // project for writing.
        if (!confirmDeleteConfiguration)
        {
            throw new ArgumentException(
                "Löschung der Active-Directory-Import-Konfiguration erfordert confirmDeleteConfiguration=true.",
                nameof(confirmDeleteConfiguration));
        }

        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                var configuration = GetActiveDirectoryImportConfiguration(
                    project,
                    configurationUniqueId,
                    nameof(configurationUniqueId));
                // The info snapshot is taken before Delete so the result can still describe the
                // configuration after it has been removed.
                var deletedConfiguration = ToActiveDirectoryImportConfigurationInfo(configuration);

                configuration.Delete();
                // The deletion is persisted by storing the whole configuration collection, the
                // same way create and update persist.
                project.SettingsGeneral.StoreActiveDirectoryImportConfigurations();

                // The deleted snapshot goes in the last position and the current configuration is
                // null, and "Configuration" is the single change name.
                return CreateActiveDirectoryImportConfigurationMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_user_management_ad_import_config_delete",
                    "delete_active_directory_import_configuration",
                    true,
                    new[] { "Configuration" },
                    Array.Empty<string>(),
                    null,
                    deletedConfiguration);
            });
    }

    /// <summary>
    /// Lists project users in read-only mode. With includeInactive true (the default) it asks for
    /// all users, and with false only active users. The order is whatever GetAllUsers returns,
    /// since no sorting is applied.
    /// </summary>
    public UserManagementUsersResult ListUserManagementUsers(string projectPath, bool includeInactive = true)
    {
        return OpenProject(projectPath,
            ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                var users = project.UserManager.GetAllUsers(
                        includeInactive
                            ? UserRetrieveActiveMode.All
                            : UserRetrieveActiveMode.Active)
                    .Select(ToUserManagementUserInfo)
                    .ToArray();

                return new UserManagementUsersResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_user_management_users_list",
                        "Use this result to inspect project users without reading raw user tables or exposing passwords.",
                        new[]
                        {
                            "Call zp_user_management_groups_list to resolve group IDs and roles.",
                            "Call zp_user_management_user_update or zp_user_management_memberships_update for changes."
                        },
                        new[]
                        {
                            "zp_user_management_groups_list",
                            "zp_user_management_user_create",
                            "zp_user_management_user_update",
                            "zp_user_management_memberships_update",
                            "zp_user_management_user_delete",
                            "zp_usage_guide"
                        },
                        new[]
                        {
                            "Passwords are never returned. Set passwords only through create/update write-only parameters.",
                            "The user-management-disabled flag is reported but not changed by this read tool."
                        },
                        true),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToUserManagementSummary(project),
                    users.Length,
                    users);
            });
    }

    /// <summary>
    /// Lists every user group in read-only mode, unsorted, in the order GetAllUserGroups returns
    /// them, with the count taken from the same array.
    /// </summary>
    public UserManagementGroupsResult ListUserManagementGroups(string projectPath)
    {
        return OpenProject(projectPath,
            ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                var groups = project.UserManager.GetAllUserGroups()
                    .Select(ToUserManagementGroupInfo)
                    .ToArray();

                return new UserManagementGroupsResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_user_management_groups_list",
                        "Use this result to inspect user groups, roles, member IDs, and deletion blockers.",
                        new[]
                        {
                            "Use group IDs for zp_user_management_user_create, zp_user_management_user_update, or zp_user_management_memberships_update.",
                            "Delete groups only after has_users and has_permissions are false."
                        },
                        new[]
                        {
                            "zp_user_management_users_list",
                            "zp_user_management_group_create",
                            "zp_user_management_group_update",
                            "zp_user_management_group_delete",
                            "zp_user_management_memberships_update",
                            "zp_usage_guide"
                        },
                        new[]
                        {
                            "The list does not expose Active Directory import configuration details.",
                            "Groups with users or permissions are intentionally not deleted by the delete tool."
                        },
                        true),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToUserManagementSummary(project),
                    groups.Length,
                    groups);
            });
    }

    /// <summary>
    /// Sets the project's user-management-disabled flag. The settings are stored only when the
    /// requested value differs from the current one, and only then is the field name listed.
    /// </summary>
    public UserManagementSettingsMutationResult UpdateUserManagementSettings(
        string projectPath,
        bool userManagementDisabled)
    {
        return OpenProject(projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                var changedFields = new List<string>();
                var settings = project.SettingsGeneral;

                if (settings.UserManagementDisabled != userManagementDisabled)
                {
                    settings.UserManagementDisabled = userManagementDisabled;
                    settings.Store();
                    changedFields.Add(nameof(settings.UserManagementDisabled));
                }

                // The refresh helper runs on every call. It receives whether anything changed, a
                // message, and this empty list, and the list then sits next to changedFields in
                // the mutation info.
                var refreshChangedFields = new List<string>();
                var outputRefresh = MarkUserManagementOutputDirtyForAutomation(
                    project,
                    changedFields.Count > 0,
                    refreshChangedFields,
                    "Benutzerverwaltungs-Einstellungen wurden per AutomationServer geändert.");

                return new UserManagementSettingsMutationResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_user_management_settings_update",
                        "The user-management activation flag was updated through project.SettingsGeneral.",
                        new[]
                        {
                            "Call zp_user_management_users_list or zp_user_management_groups_list to re-read the summary.",
                            "Call zp_build_website if generated access-control output should reflect this change."
                        },
                        new[]
                        {
                            "zp_user_management_users_list",
                            "zp_user_management_groups_list",
                            "zp_project_settings_get",
                            "zp_build_website",
                            "zp_usage_guide"
                        },
                        new[]
                        {
                            "This only toggles the project flag; it does not create users, groups, permissions, pages, build output, or publish files."
                        },
                        false),
                    new AutomationMutationInfo(
                        "update_user_management_settings",
                        changedFields.Count > 0,
                        changedFields,
                        refreshChangedFields,
                        outputRefresh),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToUserManagementSummary(project));
            });
    }

    /// <summary>
    /// Creates a user group with a required name, a role parsed by ParseUserRole (default "None"),
    /// and an optional category whose null normalization becomes an empty string. The group is
    /// active by default.
    /// </summary>
    public UserManagementGroupMutationResult CreateUserManagementGroup(
        string projectPath,
        string name,
        string role = "None",
        string? categoryName = null,
        bool isActive = true)
    {
        return OpenProject(projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                var group = new WebUserGroup(project)
                {
                    Name = NormalizeRequiredText(name, nameof(name)),
                    Role = ParseUserRole(role),
                    CategoryName = NormalizeOptionalText(categoryName) ?? string.Empty,
                    IsActive = isActive
                };

                // Validate runs before Store, so the store step sees a group that has already
                // passed validation. The same Validate-then-Store order is used on update.
                group.Validate(true);
                group.Store(CreateStoreInformation());

                // A create reports name, role, category and active state as changed, named via
                // nameof on WebUserGroup.
                return CreateUserManagementGroupMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_user_management_group_create",
                    "create_group",
                    true,
                    new[] { nameof(WebUserGroup.Name), nameof(WebUserGroup.Role), nameof(WebUserGroup.CategoryName), nameof(WebUserGroup.IsActive) },
                    Array.Empty<string>(),
                    group);
            });
    }

    /// <summary>
    /// Partial update of a group found by its integer ID. Null arguments keep stored values, and
    /// each supplied value is assigned and listed only when it differs.
    /// </summary>
    public UserManagementGroupMutationResult UpdateUserManagementGroup(
        string projectPath,
        int groupId,
        string? name = null,
        string? role = null,
        string? categoryName = null,
        bool? isActive = null)
    {
        return OpenProject(projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                var group = GetUserManagementGroup(project, groupId);
                var changedFields = new List<string>();

                if (name != null)
                {
                    // A supplied name must survive required normalization and is compared
                    // ordinally, so a change in letter case alone counts as a change.
                    var normalizedName = NormalizeRequiredText(name, nameof(name));
                    if (!string.Equals(group.Name, normalizedName, StringComparison.Ordinal))
                    {
                        group.Name = normalizedName;
                        changedFields.Add(nameof(group.Name));
                    }
                }

                if (role != null)
                {
                    var parsedRole = ParseUserRole(role);
                    if (group.Role != parsedRole)
                    {
                        group.Role = parsedRole;
                        changedFields.Add(nameof(group.Role));
                    }
                }

                // The assign lambda turns a null normalized category into an empty string, so the
                // group's category is never set to null.
                AssignOptionalTextIfChanged(
                    group.CategoryName,
                    categoryName,
                    value => group.CategoryName = value ?? string.Empty,
                    nameof(group.CategoryName),
                    changedFields);

                if (isActive.HasValue && group.IsActive != isActive.Value)
                {
                    group.IsActive = isActive.Value;
                    changedFields.Add(nameof(group.IsActive));
                }

                // Validation and storing happen only when something changed, so a call that
                // changes nothing leaves the stored group untouched.
                if (changedFields.Count > 0)
                {
                    group.Validate(true);
                    group.Store(CreateStoreInformation());
                }

                return CreateUserManagementGroupMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_user_management_group_update",
                    "update_group",
                    changedFields.Count > 0,
                    changedFields,
                    Array.Empty<string>(),
                    group);
            });
    }

    /// <summary>
    /// Deletes a group by ID after explicit confirmation. It refuses groups that still have members
    /// or page permissions, and the members check comes first, so a group with both gets the
    /// members message.
    /// </summary>
    public UserManagementGroupMutationResult DeleteUserManagementGroup(
        string projectPath,
        int groupId,
        bool confirmDeleteGroup)
    {
        // Checked before the project is opened, so an unconfirmed request never reaches the group
        // lookup.
        if (!confirmDeleteGroup)
        {
            throw new ArgumentException(
                "Benutzergruppenlöschung erfordert confirmDeleteGroup=true.",
                nameof(confirmDeleteGroup));
        }

        return OpenProject(projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                var group = GetUserManagementGroup(project, groupId);
                var changedFields = new List<string>();

                if (group.HasUsers)
                {
                    throw new InvalidOperationException(
                        "Die Benutzergruppe enthält noch Benutzer. Entfernen Sie zuerst die Mitgliedschaften.");
                }

                if (group.HasPermissions)
                {
                    throw new InvalidOperationException(
                        "Die Benutzergruppe hat noch Seitenberechtigungen. Entfernen Sie zuerst die Berechtigungen.");
                }

                // Deletion goes through the group's own Delete with fresh store information, and
                // the result is then built with no current group.
                group.Delete(CreateStoreInformation());

                // The change list holds only "Group", and the still-empty changedFields list fills
                // the second list position.
                return CreateUserManagementGroupMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_user_management_group_delete",
                    "delete_group",
                    true,
                    new[] { "Group" },
                    changedFields,
                    null);
            });
    }
}
