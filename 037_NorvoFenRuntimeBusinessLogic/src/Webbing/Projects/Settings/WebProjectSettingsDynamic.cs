using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>
/// Free name/value settings of a website project that any part may keep
/// (settings/dynamic.xml); read and written through PersistanceHelper.
/// </summary>
public sealed partial class WebProjectSettingsDynamic : PersistentXmlFilePairStorage
{
    public const string DefaultFileName = @"dynamic.xml";

    internal WebProjectSettingsDynamic(DirectoryInfo projectFolder)
    {
        FilePath = Path.Combine(projectFolder.FullName, WebProjectSettingsBase.SettingsFolderName, DefaultFileName);
    }

    /// <summary>Reads the file again (another program may have written it).</summary>
    public void Reload() => RefreshFromFile();
}
