using System.IO;

namespace NorvoFen.RuntimeBase.App.AdditionalClientSettings
{
    /// <summary>
    /// What the additional client settings need from the program: the folder where the
    /// miscellaneous settings files are kept.
    /// </summary>
    public interface IAdditionalClientSettingsEnvironment
    {
        DirectoryInfo MiscSettingsFolderPath { get; }
    }
}
