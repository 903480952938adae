namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

public sealed partial class WebProjectSettingsDynamic
{
    /// <summary>Name/value settings in another file of the settings folder (a user's own settings).</summary>
    internal WebProjectSettingsDynamic(DirectoryInfo projectFolder, string fileName)
    {
        FilePath = Path.Combine(projectFolder.FullName, WebProjectSettingsBase.SettingsFolderName, fileName);
    }

    /// <summary>Writes the values now.</summary>
    public void Persist() => Flush();
}
