/*
 * Supplies the additional client settings code with the miscellaneous settings folder, which is
 * read on each access from the main host's folder storage manager.
 */
using System.IO;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.App.AdditionalClientSettings;

namespace NorvoFen.Main.App.AdditionalClientSettings;

internal class AdditionalClientSettingsEnvironment : IAdditionalClientSettingsEnvironment
{
    DirectoryInfo IAdditionalClientSettingsEnvironment.MiscSettingsFolderPath
    {
        get { return MainHost.Instance.FolderStorageManager.MiscSettingsFolderPath; }
    }
}
