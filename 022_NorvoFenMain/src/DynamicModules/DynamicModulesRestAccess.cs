/*
 * Carries a dynamic module check between the application's DynamicCodeLoader types and the web API
 * models. CheckDownloadModule maps the request into a DynamicModuleDownloadRequestApiModel and
 * sends it synchronously through a newly built DynamicModulesRestApiManager. It then maps the
 * response back into a DynamicCodeLoaderResult field by field. Every call creates its own manager,
 * using the current web proxy and a logging sink that writes to System.Diagnostics.Trace, so no
 * connection state is kept between calls.
 */
using System;
using System.Net;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;
using NorvoFen.Main.WebAccess;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.DynamicModules;
using System.Diagnostics;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;

namespace NorvoFen.Main.DynamicModules
{
	internal sealed class DynamicModulesRestAccess
	{
		public DynamicCodeLoaderResult CheckDownloadModule(DynamicCodeLoaderInformation information)
		{
			// A null request is rejected up front; nested parts may be null and are passed on as
			// null.
			if (information == null) { throw new ArgumentNullException(nameof(information)); }

			DynamicModulesRestApiManager manager = createManager();
			DynamicModuleDownloadResponseApiModel result = manager.CheckDownloadModuleSync(mapToApiModel(information));
			return mapToSoapModel(result);
		}

		/// <summary>
		/// Copies every request field one to one. A field added to either model has to be added
		/// here as well, or it is dropped.
		/// </summary>
		private static DynamicModuleDownloadRequestApiModel mapToApiModel(DynamicCodeLoaderInformation information)
		{
			return new DynamicModuleDownloadRequestApiModel()
					{
						AdditionalInfos = mapToApiModels(information.AdditionalInfos),
						ApiKey = information.ApiKey,
						EnvironmentInfo = mapToApiModel(information.EnvironmentInfo),
						HaveVersionDate = information.HaveVersionDate,
						HaveVersionNumber = information.HaveVersionNumber,
						ModuleName = information.ModuleName,
					};
		}

		/// <summary>
		/// Returns null for a null environment, so the request carries no environment info.
		/// </summary>
		private static DynamicModuleEnvironmentInfoApiModel mapToApiModel(SafeApplicationEnvironmentInformation information)
		{
			if (information != null)
			{
				return new DynamicModuleEnvironmentInfoApiModel()
						{
							CurrentCultureLCID = information.CurrentCultureLCID,
							CurrentUICultureLCID = information.CurrentUICultureLCID,
							Is64BitOperatingSystem = information.Is64BitOperatingSystem,
							Is64BitProcess = information.Is64BitProcess,
							LicenseKey = information.LicenseKey,
							LicenseName = information.LicenseName,
							NetVersion = information.NetVersion,
							OS = information.OS,
							PCID = information.PCID,
							UsedUILanguage3 = information.UsedUILanguage3,
							VersionDate = information.VersionDate,
							VersionNo = information.VersionNo
						};
			}
			return null;
		}

		/// <summary>
		/// Converts key/value pairs in their original order; null stays null rather than becoming
		/// an empty array.
		/// </summary>
		private static DynamicModuleInfoValueApiModel[] mapToApiModels(InfoValue[] informations)
		{
			if (informations == null)
			{ return null; }
			return informations.Select(m => new DynamicModuleInfoValueApiModel { Key = m.Key, Value = m.Value }).ToArray();
		}

		/// <summary>
		/// ContentBytes is carried over as well, although DynamicModulesManager downloads from
		/// DirectDownloadFromUrl.
		/// </summary>
		private static DynamicCodeLoaderResult mapToSoapModel(DynamicModuleDownloadResponseApiModel result)
		{
			return new DynamicCodeLoaderResult()
			{
				AdditionalInfos = mapToSoapModels(result.AdditionalInfos),
				ContentBytes = result.ContentBytes,
				ContentFileName = result.ContentFileName,
				ContentFileSize = result.ContentFileSize,
				DirectDownloadFromUrl = result.DirectDownloadFromUrl,
				IsVersionDate = result.IsVersionDate,
				IsVersionNumber = result.IsVersionNumber,
				ModuleName = result.ModuleName,
				YourVersionIsUpToDate = result.YourVersionIsUpToDate
			};
		}

		/// <summary>
		/// Counterpart of mapToApiModels for the response direction, with the same null handling.
		/// </summary>
		private static InfoValue[] mapToSoapModels(DynamicModuleInfoValueApiModel[] models)
		{
			if (models == null)
			{ return null; }
			return models.Select(m => new InfoValue { Key = m.Key, Value = m.Value }).ToArray();
		}

		private static DynamicModulesRestApiManager createManager()
		{
			DynamicModulesRestApiManager correctionManager = new DynamicModulesRestApiManager(createServerInformation());
			return correctionManager;
		}

		/// <summary>
		/// The proxy is read from WebServiceManager.Current on each call, so a proxy changed since
		/// the last call is picked up.
		/// </summary>
		private static NorvoFen.BackendRuntime.WebApiAccessor.Models.ServerInformation createServerInformation()
		{
			return new NorvoFen.BackendRuntime.WebApiAccessor.Models.ServerInformation()
					{
						Proxy = WebAccess.WebServiceManager.Current.WebProxy,
						LoggingSink = new LoggingSink()
					};
		}

		/// <summary>
		/// Maps the API client's three log levels onto Trace information, warning and error.
		/// </summary>
		private sealed class LoggingSink : NorvoFen.BackendRuntime.WebApiAccessor.Models.ISimpleLoggingSink
		{
			public void LogInfo(string message)
			{
				Trace.TraceInformation(message);
			}

			public void LogWarn(string message)
			{
				Trace.TraceWarning(message);
			}

			public void LogError(string message)
			{
				Trace.TraceError(message);
			}
		}
	}
}
