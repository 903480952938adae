/*
 * Supplies the misc settings folder to the additional client settings code by reading it from the
 * current host's folder storage manager.
 */
using System.IO;
using NorvoFen.RuntimeBase.App.AdditionalClientSettings;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.TaskBarBuddy.AppHost;

namespace NorvoFen.TaskBarBuddy.App
{
    internal sealed class AdditionalClientSettingsEnvironment : IAdditionalClientSettingsEnvironment
    {
        /// <summary>
        /// Yields null instead of throwing when no host is current, because the null-conditional
        /// stops before FolderStorageManager is read.
        /// </summary>
        DirectoryInfo IAdditionalClientSettingsEnvironment.MiscSettingsFolderPath => ((IGlobalFolderEnvironment)TaskBarBuddyHost.Current)?.FolderStorageManager.MiscSettingsFolderPath;
    }
}
