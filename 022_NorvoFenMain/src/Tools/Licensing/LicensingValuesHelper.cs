/*
 * Collects licensing, environment and project values into a string dictionary. GetAdditionalValues
 * always adds the hardware ID, the license key and the version. With onlyMinimum set, these use
 * the short keys "pcid", "l" and "v", and nothing else is added. Otherwise they use their long
 * keys and are joined by build, culture, OS, screen and project details. Statistics are added only
 * for a loaded project, whether it was passed in or taken from MainHost when the argument is null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.LicensingV17;
using RuntimeBaseSys = NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Tools.Licensing
{
	internal static class LicensingValuesHelper
	{
		public static Dictionary<string, string> GetAdditionalValues(
			bool onlyMinimum, 
			WebProject? wp, 
			bool isForPublishing = false)
		{
			var dic = new Dictionary<string, string>();

			var host = MainHost.Instance;
			var lm = LicenseManager.Instance;

			wp ??= MainHost.Instance.Project;

			addToDictionary(dic, onlyMinimum, "PCID", "pcid", lm.CurrentHardwareID);
			addToDictionary(dic, onlyMinimum, "LicenseKey", "l", lm.CurrentKey);
			addToDictionary(dic, onlyMinimum, "VersionNo", "v", ProducerAssemblyInformation.ApplicationBuildVersion);
			if (!onlyMinimum)
			{
				addToDictionary(dic, "VersionDate", ProducerAssemblyInformation.ApplicationBuildDate);
				addToDictionary(dic, "VersionName", lm.CurrentVersion?.Name);
				addToDictionary(dic, "UsedUILanguage2", host.UsedUILanguage2);
				addToDictionary(dic, "CurrentCulture", CultureInfo.CurrentCulture.Name);
				addToDictionary(dic, "CurrentUICulture", CultureInfo.CurrentUICulture.Name);
				addToDictionary(dic, "OS", Environment.OSVersion);
				addToDictionary(dic, "DotNet", Environment.Version);
				addToDictionary(dic, "ProcessorCount", Environment.ProcessorCount);
				addToDictionary(dic, "ScreenResolutionX", Screen.PrimaryScreen?.Bounds.Width);
				addToDictionary(dic, "ScreenResolutionY", Screen.PrimaryScreen?.Bounds.Height);
				addToDictionary(dic, "ScreenCount", Screen.AllScreens.Length);
				addToDictionary(dic, "WebsiteUrl", GetWebsiteUrl(wp));
				addToDictionary(dic, "PublishType", GetPublishType(wp));

				// A null project, or one that is not loaded, gives no statistics, so none of the
				// five statistic entries are added.
				WebProjectStatistics? stat = wp is not { IsLoaded: true }
					? null
					: new WebProjectStatistics(wp, true);
				if (stat != null)
				{
					addToDictionary(dic, "Gesamtanzahl Seiten", stat.TotalPagesCount);
					addToDictionary(dic, "Anzahl Bilder", stat.ImageAssetsCount);
					addToDictionary(dic, "Anzahl Dateien", stat.FileAssetsCount);
					addToDictionary(dic, "Zuletzt veröffentlicht",
						isForPublishing ? DateTime.Now : stat.LastPublishedDate);
					addToDictionary(dic, "Veröffentlichungs-Anzahl", stat.PublishCount);
				}
			}

			return dic;
		}

	    private static void addToDictionary(IDictionary<string, string> dic, 
			bool onlyMinimum, string key, string alternativeKey, object? value)
	    {
		    // The alternative key is used only with onlyMinimum set and a non-blank alternative.
		    // Null values become empty strings, and a repeated key overwrites the earlier entry.
		    dic[onlyMinimum && !string.IsNullOrWhiteSpace(alternativeKey) ? alternativeKey : key] = value?.ToString() ?? string.Empty;
	    }

	    private static void addToDictionary(IDictionary<string, string> dic, string key, object? value)
	    {
		    dic[key] = value?.ToString() ?? string.Empty;
	    }

		internal static string GetWebsiteUrl(WebProject? wp)
		{
			// A null or unloaded project gives a placeholder text instead of throwing;
			// GetPublishType does the same.
			if (wp is not { IsLoaded: true })
			{
				return "(project not loaded)";
			}

			string rawUrl = wp.SettingsGeneral.WwwAddress;
			return !string.IsNullOrEmpty(rawUrl)
				? rawUrl
				: "(no address entered)";
		}

		private static string GetPublishType(WebProject? wp)
		{
			if (wp is not { IsLoaded: true })
			{
				return "(project not loaded)";
			}

			// A project with no publishing server gives "(no publish settings)".
			return wp.SettingsPublishing.PublishingServer?.WebPublishingProtocol.ToString()
				?? "(no publish settings)";
		}
	}
}
