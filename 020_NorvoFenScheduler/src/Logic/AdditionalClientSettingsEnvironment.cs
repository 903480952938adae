using System.IO;
using NorvoFen.RuntimeBase.App.AdditionalClientSettings;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.Scheduler.AppHost;

namespace NorvoFen.Scheduler.Logic
{
	/// <summary>
	/// Where the scheduler keeps additional client settings (e.g. the web fonts catalogue): the
	/// host's folder for miscellaneous settings.
	/// </summary>
	internal sealed class AdditionalClientSettingsEnvironment : IAdditionalClientSettingsEnvironment
	{
		DirectoryInfo IAdditionalClientSettingsEnvironment.MiscSettingsFolderPath
		{
			get
			{
				IGlobalFolderEnvironment currentHost = SchedulerHost.Current;
				// Yields null when no host has been created yet.
				return currentHost?.FolderStorageManager.MiscSettingsFolderPath;
			}
		}
	}
}
