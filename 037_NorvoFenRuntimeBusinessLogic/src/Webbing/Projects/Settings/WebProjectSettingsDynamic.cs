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

    /// <summary>The value of this name (null when none is stored); setting null removes it.</summary>
    public object? this[string name]
    {
        get => RetrieveValue(name, null);
        set
        {
            if (value == null) DeleteValue(name);
            else PersistValue(name, value);
        }
    }

    /// <summary>
    /// Makes sure that the values are written: waits for the pending write unless
    /// <paramref name="async"/>, which lets it finish on its own.
    /// </summary>
    public void Flush(bool async)
    {
        if (!async) Flush();
    }
}
