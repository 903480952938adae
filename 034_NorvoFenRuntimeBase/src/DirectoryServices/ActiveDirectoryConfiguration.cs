namespace NorvoFen.RuntimeBase.DirectoryServices
{
    /// <summary>
    /// Where and as whom the directory is read: the LDAP server ("host" or "host:port"), the base
    /// DN to search below, and the account to bind with (none: the logged-on user's credentials).
    /// </summary>
    public sealed class ActiveDirectoryConfiguration
    {
        public string LdapServer { get; set; }

        public string LdapBaseDN { get; set; }

        public string LdapUserName { get; set; }

        public string LdapPassword { get; set; }
    }
}
