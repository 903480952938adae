using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Searching;

/// <summary>
/// Runs the Active Directory imports of a website's user management: all configurations one after
/// the other, or one; each reads its directory (LDAP) and brings its groups and users into the project.
/// </summary>
public sealed class UserManager
{
    public UserManager(WebUserManagementUsers users)
    {
        Users = users ?? throw new ArgumentNullException(nameof(users));
    }

    public WebUserManagementUsers Users { get; }

    /// <summary>Where the import logs and counts its configurations; its Cancelable stops it.</summary>
    public IRenderGui? Rendergui { get; set; }

    /// <summary>Imported names are trimmed and e-mail addresses lower-cased.</summary>
    public bool ApplyTransformations { get; set; }

    /// <summary>Runs every configuration; the first failure is thrown after the others ran.</summary>
    public void ImportActiveDirectory(IRenderGui? gui)
    {
        var configurations = Users.ActiveDirectoryImportConfigurations.ToList();
        if (gui != null) gui.PageCount = configurations.Count;
        Exception? first = null;
        foreach (var configuration in configurations)
        {
            try
            {
                import(configuration, gui);
            }
            catch (Exception x) when (x is not OperationCanceledException)
            {
                first ??= x;
            }
        }

        if (first != null) throw first;
    }

    /// <summary>Runs the configuration with this unique ID.</summary>
    public void ImportActiveDirectoryForConfiguration(string? uniqueId, IRenderGui? gui)
    {
        var configuration = Guid.TryParse(uniqueId, out var id) ? Users.ActiveDirectoryImportConfigurations.GetByUniqueID(id) : null;
        if (configuration == null)
        {
            throw new KeyNotFoundException($"Kein Active-Directory-Abgleich mit UniqueId '{uniqueId}' gefunden.");
        }

        if (gui != null) gui.PageCount = 1;
        import(configuration, gui);
    }

    private void import(ActiveDirectoryImportConfiguration configuration, IRenderGui? gui)
    {
        gui?.Log($"Active-Directory-Import „{configuration.Name}“ ({configuration.LdapServer}) beginnt.");
        try
        {
            Users.UserManager.ImportFromActiveDirectory(configuration, gui?.Cancelable, StoreInformation.All, ApplyTransformations);
            gui?.Log($"Active-Directory-Import „{configuration.Name}“ beendet.");
        }
        catch (Exception x) when (x is not OperationCanceledException)
        {
            gui?.LogError($"Active-Directory-Import „{configuration.Name}“ fehlgeschlagen: {x.Message}");
            throw;
        }
        finally
        {
            gui?.IncPage();
        }
    }
}
