/*
 * Holds the settings of one Active Directory import as an immutable positional record, which
 * System.Text.Json writes under the snake_case names in the JsonPropertyName attributes. It has no
 * password field, only a flag saying whether an LDAP password is configured.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Each import mode appears twice, as a string and as an integer value, and nothing here links the
/// two. Whoever builds the record must keep each pair consistent.
/// </summary>
public sealed record ActiveDirectoryImportConfigurationInfo(
    [property: JsonPropertyName("unique_id")] string UniqueId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("ldap_server")] string LdapServer,
    [property: JsonPropertyName("ldap_base_dn")] string LdapBaseDn,
    [property: JsonPropertyName("ldap_user_name")] string LdapUserName,
    [property: JsonPropertyName("ldap_password_configured")]
    bool LdapPasswordConfigured,
    [property: JsonPropertyName("login_domain_name")] string LoginDomainName,
    [property: JsonPropertyName("import_group_mode")] string ImportGroupMode,
    [property: JsonPropertyName("import_group_mode_value")] int ImportGroupModeValue,
    [property: JsonPropertyName("import_user_mode")] string ImportUserMode,
    [property: JsonPropertyName("import_user_mode_value")] int ImportUserModeValue,
    [property: JsonPropertyName("selected_group_ids")] IReadOnlyList<string> SelectedGroupIds,
    [property: JsonPropertyName("selected_user_ids")] IReadOnlyList<string> SelectedUserIds,
    [property: JsonPropertyName("deactivate_not_found_users")]
    bool DeactivateNotFoundUsers,
    [property: JsonPropertyName("disconnect_users_from_non_member_groups")]
    bool DisconnectUsersFromNonMemberGroups,
    [property: JsonPropertyName("connect_users_with_groups")]
    bool ConnectUsersWithGroups
);
