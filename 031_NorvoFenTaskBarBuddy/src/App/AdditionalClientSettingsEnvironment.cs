/*
 * Supplies the misc settings folder to client settings code by reading it from the current host's
 * folder storage manager, and gives null when no host is current.
 */
using System.IO;
using NorvoFen.RuntimeBase.App.AdditionalClientSettings;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.TaskBarBuddy.AppHost;

namespace NorvoFen.TaskBarBuddy.App
{
	internal sealed class AdditionalClientSettingsEnvironment : IAdditionalClientSettingsEnvironment
	{
		DirectoryInfo IAdditionalClientSettingsEnvironment.MiscSettingsFolderPath
		{
			get
			{
				IGlobalFolderEnvironment currentHost = TaskBarBuddyHost.Current;
				return currentHost?.FolderStorageManager.MiscSettingsFolderPath;
			}
		}
	}
}
