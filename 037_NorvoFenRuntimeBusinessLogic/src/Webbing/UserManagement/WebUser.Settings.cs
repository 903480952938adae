using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

/// <summary>
/// A user's roles, and the user's own settings in the project: name/value pairs in
/// settings/user-&lt;ID&gt;.xml (what the editor remembers per user, e.g. backup choices).
/// </summary>
public partial class WebUser : IPersistentPairStorage
{
    private WebProjectSettingsDynamic? _settings;

    /// <summary>The user's own settings file (read on first use).</summary>
    public WebProjectSettingsDynamic Settings =>
        _settings ??= new WebProjectSettingsDynamic(
            WebProject.BaseFolderPath ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen."),
            $@"user-{ID}.xml");

    /// <summary>
    /// True when the user has the role through his own flags (administrator, web master, shop master)
    /// or through one of his groups.
    /// </summary>
    public bool HasRole(UserRole role) =>
        role switch
        {
            UserRole.None => true,
            UserRole.Administrator when IsAdministrator => true,
            UserRole.WebMaster when IsWebMaster => true,
            UserRole.ShopMaster when IsShopMaster => true,
            _ => !IsNew && Groups.Any(g => g.IsActive && g.Role == role),
        };

    /// <summary>As <see cref="CanLogin(string?)"/>; <paramref name="hint"/> says why a login is refused.</summary>
    public bool CanLogin(string? password, ref string hint)
    {
        if (CanLogin(password)) return true;
        hint = IsNew ? "Den Benutzer gibt es nicht." : !IsActive ? $"Der Benutzer „{SamName}“ ist deaktiviert." : "Das Kennwort ist falsch.";
        return false;
    }

    public bool IsMemberOfGroup(WebUserGroup? group) => group != null && !IsNew && Groups.Any(g => g.ID == group.ID);

    public void PersistValue(string name, object? value) => Settings.PersistValue(name, value);

    public object? RetrieveValue(string name) => Settings.RetrieveValue(name);

    public object? RetrieveValue(string name, object? defaultValue) => Settings.RetrieveValue(name, defaultValue);

    public void DeleteValue(string name) => Settings.DeleteValue(name);

    public void Clear() => Settings.Clear();

    /// <summary>Writes the user's settings.</summary>
    public void Flush() => Settings.Flush();
}
