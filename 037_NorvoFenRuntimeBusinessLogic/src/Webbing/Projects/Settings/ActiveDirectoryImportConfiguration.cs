namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>
/// A named way of importing the users and groups of an Active Directory into the project's user
/// management: which directory (LDAP server, base DN, the account to bind with) and the login
/// domain the imported users get. Kept in the general settings.
/// </summary>
public sealed partial class ActiveDirectoryImportConfiguration
{
    /// <summary>Identifies the configuration in its list.</summary>
    public Guid UniqueID { get; set; } = Guid.NewGuid();

    public string? Name { get; set; }

    public string? LdapServer { get; set; }

    public string? LdapBaseDn { get; set; }

    public string? LdapUserName { get; set; }

    public string? LdapPassword { get; set; }

    public string? LoginDomainName { get; set; }

    public ActiveDirectoryImportMode ImportGroupMode { get; set; }

    public ActiveDirectoryImportMode ImportUserMode { get; set; }

    /// <summary>The directory GUIDs of the groups that <see cref="ImportGroupMode"/> includes or excludes.</summary>
    public List<Guid> SelectedGroupIDs { get; set; } = new();

    /// <summary>The directory GUIDs of the users that <see cref="ImportUserMode"/> includes or excludes.</summary>
    public List<Guid> SelectedUserIDs { get; set; } = new();

    /// <summary>Directory users of the project that the directory no longer holds are deactivated.</summary>
    public bool DeactivateNotFoundUsers { get; set; } = true;

    /// <summary>An imported user leaves the imported groups the directory no longer names for it.</summary>
    public bool DisconnectUsersFromNonMemberGroups { get; set; } = true;

    /// <summary>An imported user joins the imported groups the directory names for it.</summary>
    public bool ConnectUsersWithGroups { get; set; } = true;

    /// <summary>The list the configuration belongs to (not stored).</summary>
    [Newtonsoft.Json.JsonIgnore]
    internal ActiveDirectoryImportConfigurationCollection? Owner { get; set; }

    /// <summary>Removes the configuration from its list (store the general settings afterwards).</summary>
    public void Delete() => Owner?.Remove(this);

    /// <summary>Whether the directory object with this GUID is taken by the mode and the selection.</summary>
    public static bool IsTaken(ActiveDirectoryImportMode mode, IReadOnlyCollection<Guid> selected, Guid id) => mode switch
    {
        ActiveDirectoryImportMode.Include => selected.Contains(id),
        ActiveDirectoryImportMode.Exclude => !selected.Contains(id),
        _ => true,
    };
}
