/*
 * Queries the online image library service for the capabilities the image picker may use, and
 * builds the application-environment payload that several service clients send with their
 * requests. Ping wraps a single service call in WebServiceManager.GuardWebServiceCall and
 * ProxyProtect.DoProxyProtect. It turns the key/value list in the service's AdditionalInfos into a
 * typed PingResult. The GetEnvironmentInfo methods fill the same license, runtime, culture and OS
 * fields into the separate SafeApplicationEnvironmentInformation type that each generated service
 * reference declares. Ping uses the online-image-library variant.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess;
using Zeta.VoyagerLibrary.Core.Common;
using ServiceReferenceOnlineImageLibrary;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.App;
using WebServiceManager = NorvoFen.Main.WebAccess.WebServiceManager;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromOnline;

internal static class WebServiceHelper
{
	#region Fields

	/// <summary>
	/// Sent as the ApiKey of every ping request built in Ping.
	/// </summary>
	public const string ApiKey = "YOUR_API_KEY";

	#endregion Fields

	#region Public Methods and Operators

	/// <summary>
	/// Returns a PingResult that the nested callback fills in. The object is created before the
	/// guarded call, so a caller always gets a non-null result. It stays at its defaults (false, 0,
	/// null) when the callback never reaches the assignments.
	/// </summary>
	public static PingResult Ping(Control owner)
	{
		// The client is captured once so the inner delegate calls Ping on the same instance that
		// DoProxyProtect receives.
		OnlineImageLibraryClient ws = WebServiceManager.Current.OnlineImageLibraryWS;
		PingResult result = new PingResult();
		WebServiceManager.GuardWebServiceCall(delegate
			{
				ProxyProtect.DoProxyProtect(ws, owner, delegate
					{
						// A fresh GUID string is sent as the Ping value on each call, together
						// with the API key and the current environment info.
						OnlineImageLibraryPingResult pingResult = ws.Ping(new OnlineImageLibraryPingInformation
						{
							ApiKey = WebServiceHelper.ApiKey,
							EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo6(),
							Ping = Guid.NewGuid().ToString()
						});
						// With no AdditionalInfos, the properties keep their defaults:
						// AllowMultiSelect false and MinimumCharactersForSearch 0. These differ
						// from the values used when the list exists but a key is absent, which are
						// true and 4.
						if (pingResult.AdditionalInfos != null)
						{
							InfoValue infoValue = pingResult.AdditionalInfos.FirstOrDefault((InfoValue p) => p.Key == "__allowMultiSelect");
							// A missing "__allowMultiSelect" entry counts as allowed. A present
							// one is converted with true as its fallback, so only a value that
							// converts to false disables multi-select.
							result.AllowMultiSelect = infoValue == null || ConvertHelper.ToBoolean(infoValue.Value, defaults: true);
							infoValue = pingResult.AdditionalInfos.FirstOrDefault((InfoValue p) => p.Key == "__minCharsForSearch");
							// Falls back to 4 both when the entry is missing and, through the
							// ToInt32 default, when its value does not convert.
							result.MinimumCharactersForSearch = ((infoValue != null) ? ConvertHelper.ToInt32(infoValue.Value, 4) : 4);
							infoValue = pingResult.AdditionalInfos.FirstOrDefault((InfoValue p) => p.Key == "__canDownloadImages");
							// Unlike multi-select, downloading is off unless the entry exists and
							// converts to true.
							result.CanDownloadImages = infoValue != null && ConvertHelper.ToBoolean(infoValue.Value);
							infoValue = pingResult.AdditionalInfos.FirstOrDefault((InfoValue p) => p.Key == "__canDownloadUnsplashImages");
							result.CanDownloadUnsplashImages = infoValue != null && ConvertHelper.ToBoolean(infoValue.Value);
							infoValue = pingResult.AdditionalInfos.FirstOrDefault((InfoValue p) => p.Key == "__unsplashAccessKey");
							// Null when the service supplies no access key.
							result.UnsplashAccessKey = infoValue?.Value;
						}
					});
			}, delegate
			{
			}, delegate
			{
			});
		// Returns whatever the callback assigned before it finished. The two empty delegates
		// passed to GuardWebServiceCall add nothing to the result.
		return result;
	}

	#endregion Public Methods and Operators

	#region Methods

	/// <summary>
	/// Builds the payload for the cumulated-components-upgrader service. A null UI language is sent
	/// as an empty string, and the version number is sent as its string form. The
	/// GetEnvironmentInfo methods below fill the same fields into their own service's type.
	/// </summary>
	internal static ServiceReferenceCumulatedComponentsUpgrader.SafeApplicationEnvironmentInformation GetEnvironmentInfo2()
	{
		return new ServiceReferenceCumulatedComponentsUpgrader.SafeApplicationEnvironmentInformation
		{
			LicenseKey = LicenseManager.Instance.CurrentKey,
			NetVersion = Environment.Version.ToString(),
			UsedUILanguage3 = (MainHost.Instance.UsedUILanguage2 ?? string.Empty),
			VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
			VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
			CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
			CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
			OS = Environment.OSVersion.VersionString,
			Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
			Is64BitProcess = Environment.Is64BitProcess
		};
	}

	/// <summary>
	/// Same payload, typed for the misc-helper service reference.
	/// </summary>
	internal static ServiceReferenceMiscHelper.SafeApplicationEnvironmentInformation GetEnvironmentInfo4()
	{
		return new ServiceReferenceMiscHelper.SafeApplicationEnvironmentInformation
		{
			LicenseKey = LicenseManager.Instance.CurrentKey,
			NetVersion = Environment.Version.ToString(),
			UsedUILanguage3 = (MainHost.Instance.UsedUILanguage2 ?? string.Empty),
			VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
			VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
			CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
			CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
			OS = Environment.OSVersion.VersionString,
			Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
			Is64BitProcess = Environment.Is64BitProcess
		};
	}

	/// <summary>
	/// Same payload, typed for the online image library; Ping sends this one.
	/// </summary>
	internal static ServiceReferenceOnlineImageLibrary.SafeApplicationEnvironmentInformation GetEnvironmentInfo6()
	{
		return new ServiceReferenceOnlineImageLibrary.SafeApplicationEnvironmentInformation
		{
			LicenseKey = LicenseManager.Instance.CurrentKey,
			NetVersion = Environment.Version.ToString(),
			UsedUILanguage3 = (MainHost.Instance.UsedUILanguage2 ?? string.Empty),
			VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
			VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
			CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
			CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
			OS = Environment.OSVersion.VersionString,
			Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
			Is64BitProcess = Environment.Is64BitProcess
		};
	}

	/// <summary>
	/// Same payload, typed for the online layout library service.
	/// </summary>
	internal static ServiceReferenceOnlineLayoutLibrary.SafeApplicationEnvironmentInformation GetEnvironmentInfo7()
	{
		return new ServiceReferenceOnlineLayoutLibrary.SafeApplicationEnvironmentInformation
		{
			LicenseKey = LicenseManager.Instance.CurrentKey,
			NetVersion = Environment.Version.ToString(),
			UsedUILanguage3 = (MainHost.Instance.UsedUILanguage2 ?? string.Empty),
			VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
			VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
			CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
			CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
			OS = Environment.OSVersion.VersionString,
			Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
			Is64BitProcess = Environment.Is64BitProcess
		};
	}

	/// <summary>
	/// Same payload, typed for the online project template library service.
	/// </summary>
	internal static ServiceReferenceOnlineProjectTemplateLibrary.SafeApplicationEnvironmentInformation GetEnvironmentInfo8()
	{
		return new ServiceReferenceOnlineProjectTemplateLibrary.SafeApplicationEnvironmentInformation
		{
			LicenseKey = LicenseManager.Instance.CurrentKey,
			NetVersion = Environment.Version.ToString(),
			UsedUILanguage3 = (MainHost.Instance.UsedUILanguage2 ?? string.Empty),
			VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
			VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
			CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
			CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
			OS = Environment.OSVersion.VersionString,
			Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
			Is64BitProcess = Environment.Is64BitProcess
		};
	}

	/// <summary>
	/// Same payload, typed for the online widget library service.
	/// </summary>
	internal static ServiceReferenceOnlineWidgetLibrary.SafeApplicationEnvironmentInformation GetEnvironmentInfo9()
	{
		return new ServiceReferenceOnlineWidgetLibrary.SafeApplicationEnvironmentInformation
		{
			LicenseKey = LicenseManager.Instance.CurrentKey,
			NetVersion = Environment.Version.ToString(),
			UsedUILanguage3 = (MainHost.Instance.UsedUILanguage2 ?? string.Empty),
			VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
			VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
			CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
			CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
			OS = Environment.OSVersion.VersionString,
			Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
			Is64BitProcess = Environment.Is64BitProcess
		};
	}

	#endregion Methods

	#region Nested Types

	/// <summary>
	/// Capabilities that Ping decodes from the service's AdditionalInfos entries, one property per
	/// recognised key.
	/// </summary>
	public class PingResult
	{
		#region Properties

		public bool AllowMultiSelect { get; set; }
		public bool CanDownloadImages { get; set; }

		public bool CanDownloadUnsplashImages { get; set; }

		public int MinimumCharactersForSearch { get; set; }

		public string UnsplashAccessKey { get; set; }

		#endregion Properties
	}

	#endregion Nested Types
}
