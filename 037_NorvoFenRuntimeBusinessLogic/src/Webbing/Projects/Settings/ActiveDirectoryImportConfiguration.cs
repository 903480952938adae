namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>
/// A named way of importing the users and groups of an Active Directory into the project's user
/// management: which directory (LDAP server, base DN, the account to bind with) and the login
/// domain the imported users get. Kept in the general settings.
/// </summary>
public sealed class ActiveDirectoryImportConfiguration
{
    public string? Name { get; set; }

    public string? LdapServer { get; set; }

    public string? LdapBaseDn { get; set; }

    public string? LdapUserName { get; set; }

    public string? LdapPassword { get; set; }

    public string? LoginDomainName { get; set; }
}
