using Newtonsoft.Json;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>The general settings of a website project (settings/general.xml).</summary>
public sealed partial class WebProjectSettingsGeneral : WebProjectSettingsBase
{
    public WebProjectSettingsGeneral(WebProject webProject) : base(webProject, @"general.xml")
    {
    }

    /// <summary>The name of the website, shown to the user; the folder name when none is set.</summary>
    public string? WebName { get; set; }

    /// <summary>The website's name as the programs show it: <see cref="WebName"/>, else the folder name.</summary>
    public string Title => string.IsNullOrWhiteSpace(WebName) ? WebProject.BaseFolderPath?.Name ?? string.Empty : WebName!;

    /// <summary>The Active Directory import configurations (kept as JSON in one value).</summary>
    public ActiveDirectoryImportConfigurationCollection ActiveDirectoryImportConfigurations { get; private set; } = new();

    /// <summary>The project folder.</summary>
    public DirectoryInfo? BaseFolder => WebProject.BaseFolderPath;

    /// <summary>Switches off the user management (logins and protected pages) of the website.</summary>
    public bool UserManagementDisabled { get; set; }

    /// <summary>The user that is logged in automatically when the project is opened.</summary>
    public string? CurrentUserSamName { get; set; }

    public bool WantGenerateRobotsTxt { get; set; } = true;

    protected override void Read(IPersistentPairStorage storage)
    {
        ReadRendering(storage);
        ReadMisc(storage);
        ReadUsers(storage);
        WebName = ReadString(storage, nameof(WebName));
        UserManagementDisabled = ReadBool(storage, nameof(UserManagementDisabled), false);
        CurrentUserSamName = ReadString(storage, nameof(CurrentUserSamName));
        WantGenerateRobotsTxt = ReadBool(storage, nameof(WantGenerateRobotsTxt), true);
        var configurations = ReadString(storage, nameof(ActiveDirectoryImportConfigurations));
        ActiveDirectoryImportConfigurations = string.IsNullOrWhiteSpace(configurations)
            ? new ActiveDirectoryImportConfigurationCollection()
            : JsonConvert.DeserializeObject<ActiveDirectoryImportConfigurationCollection>(configurations!) ?? new ActiveDirectoryImportConfigurationCollection();
        ActiveDirectoryImportConfigurations.AssignOwners();
        ActiveDirectoryImportConfigurations.WebProject = WebProject;
    }

    protected override void Write(IPersistentPairStorage storage)
    {
        WriteRendering(storage);
        WriteMisc(storage);
        WriteUsers(storage);
        storage.PersistValue(nameof(WebName), WebName);
        storage.PersistValue(nameof(UserManagementDisabled), UserManagementDisabled);
        storage.PersistValue(nameof(CurrentUserSamName), CurrentUserSamName);
        storage.PersistValue(nameof(WantGenerateRobotsTxt), WantGenerateRobotsTxt);
        storage.PersistValue(nameof(ActiveDirectoryImportConfigurations), JsonConvert.SerializeObject(ActiveDirectoryImportConfigurations));
    }
}
