using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>The logged-in user, the automatic login, the directory login and the project's folders.</summary>
public sealed partial class WebProjectSettingsGeneral
{
    /// <summary>
    /// The logged-in user (<see cref="WebProjectSettingsGeneral.CurrentUserSamName"/>, active); null while the user
    /// management is off or nobody is logged in.
    /// </summary>
    public WebUser? CurrentUser =>
        UserManagementDisabled || string.IsNullOrWhiteSpace(CurrentUserSamName) || !WebProject.HasDataQuerier
            ? null
            : WebProject.UserManager.GetUserBySamName(CurrentUserSamName, UserRetrieveActiveMode.OnlyActive);

    /// <summary>The user that is logged in without asking while the user management is off.</summary>
    public string? AutoLogonUserName { get; set; }

    /// <summary>The directory server that checks the logins of directory users (e.g. "ldap.firma.local").</summary>
    public string? ActiveDirectoryUserAuthenticationLdapServer { get; set; }

    /// <summary>The base DN below which the directory users are searched.</summary>
    public string? ActiveDirectoryUserAuthenticationLdapBaseDn { get; set; }

    /// <summary>Writes the build and publish log to a file too.</summary>
    public bool WantWriteLogFile { get; set; }

    /// <summary>The login of the maker's online modules (hosting) for this website.</summary>
    public string? NorvoFenOnlineModulesUserName { get; set; }

    public string? NorvoFenOnlineModulesPassword { get; set; }

    /// <summary>The project's media folder (media/ in the project folder); null while no project is loaded.</summary>
    public DirectoryInfo? MediaFolder => WebProject.BaseFolderPath == null ? null : WebProject.AssetManager.MediaFolder;

    /// <summary>The working copies of the images (what the pages show).</summary>
    public DirectoryInfo? MediaWorkingCopyImagesFolder =>
        WebProject.BaseFolderPath == null ? null : WebProject.AssetManager.ImagesWorkingCopyFolder;

    /// <summary>The project folder; null while no project is loaded.</summary>
    public DirectoryInfo? TryGetProjectRoot() => WebProject.BaseFolderPath;

    /// <summary>
    /// True for an address a website can be reached under: http(s) (or without a scheme, then https)
    /// with a host name that holds a dot.
    /// </summary>
    public static bool IsValidWwwAddress(string? address)
    {
        address = address?.Trim();
        if (string.IsNullOrEmpty(address)) return false;
        if (!address!.Contains("://")) address = @"https://" + address;
        return Uri.TryCreate(address, UriKind.Absolute, out var uri)
               && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
               && uri.Host.Contains('.') && !uri.Host.StartsWith(".", StringComparison.Ordinal)
               && !uri.Host.EndsWith(".", StringComparison.Ordinal);
    }

    private void ReadUsers(IPersistentPairStorage storage)
    {
        AutoLogonUserName = ReadString(storage, nameof(AutoLogonUserName));
        ActiveDirectoryUserAuthenticationLdapServer = ReadString(storage, nameof(ActiveDirectoryUserAuthenticationLdapServer));
        ActiveDirectoryUserAuthenticationLdapBaseDn = ReadString(storage, nameof(ActiveDirectoryUserAuthenticationLdapBaseDn));
        WantWriteLogFile = ReadBool(storage, nameof(WantWriteLogFile), false);
        NorvoFenOnlineModulesUserName = ReadString(storage, nameof(NorvoFenOnlineModulesUserName));
        NorvoFenOnlineModulesPassword = ReadString(storage, nameof(NorvoFenOnlineModulesPassword));
    }

    private void WriteUsers(IPersistentPairStorage storage)
    {
        storage.PersistValue(nameof(AutoLogonUserName), AutoLogonUserName);
        storage.PersistValue(nameof(ActiveDirectoryUserAuthenticationLdapServer), ActiveDirectoryUserAuthenticationLdapServer);
        storage.PersistValue(nameof(ActiveDirectoryUserAuthenticationLdapBaseDn), ActiveDirectoryUserAuthenticationLdapBaseDn);
        storage.PersistValue(nameof(WantWriteLogFile), WantWriteLogFile);
        storage.PersistValue(nameof(NorvoFenOnlineModulesUserName), NorvoFenOnlineModulesUserName);
        storage.PersistValue(nameof(NorvoFenOnlineModulesPassword), NorvoFenOnlineModulesPassword);
    }
}
