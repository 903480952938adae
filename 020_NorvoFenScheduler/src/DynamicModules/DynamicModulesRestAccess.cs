/*
 * Checks for and downloads a dynamic code module through a REST API, while callers keep working
 * with DynamicCodeLoaderInformation and DynamicCodeLoaderResult. CheckDownloadModule maps the
 * request into API models and sends it synchronously through a newly created
 * DynamicModulesRestApiManager. It then maps the response back field by field. Each call builds a
 * fresh manager whose server information takes the proxy from WebServiceManager.Current and a sink
 * that forwards log messages to System.Diagnostics.Trace. Null nested parts, such as environment
 * info or info-value arrays, map to null rather than to empty objects.
 */
using System.Diagnostics;
using System.Linq;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.DynamicModules;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;
using NorvoFen.Scheduler.Logic;

namespace NorvoFen.Scheduler.DynamicModules
{
    internal sealed class DynamicModulesRestAccess
    {
        /// <summary>
        /// Only the top-level argument is checked: null throws ArgumentNullException before any
        /// manager is created or request sent.
        /// </summary>
        public DynamicCodeLoaderResult CheckDownloadModule(DynamicCodeLoaderInformation information)
        {
            if (information == null)
            {
                throw new System.ArgumentNullException(nameof(information));
            }

            return mapToSoapModel(createManager().CheckDownloadModuleSync(mapToApiModel(information)));
        }

        /// <summary>
        /// Request fields are copied one to one, including the API key and the version number and
        /// date the caller already has.
        /// </summary>
        private static DynamicModuleDownloadRequestApiModel mapToApiModel(DynamicCodeLoaderInformation information)
        {
            return new DynamicModuleDownloadRequestApiModel
            {
                AdditionalInfos = mapToApiModels(information.AdditionalInfos),
                ApiKey = information.ApiKey,
                EnvironmentInfo = mapToApiModel(information.EnvironmentInfo),
                HaveVersionDate = information.HaveVersionDate,
                HaveVersionNumber = information.HaveVersionNumber,
                ModuleName = information.ModuleName
            };
        }

        /// <summary>
        /// Null environment information maps to null, leaving EnvironmentInfo unset in the request.
        /// </summary>
        private static DynamicModuleEnvironmentInfoApiModel mapToApiModel(SafeApplicationEnvironmentInformation information)
        {
            if (information != null)
            {
                return new DynamicModuleEnvironmentInfoApiModel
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
        /// Keeps order and length: null gives null, an empty array gives an empty array, and each
        /// Key/Value pair is copied.
        /// </summary>
        private static DynamicModuleInfoValueApiModel[] mapToApiModels(InfoValue[] informations)
        {
            if (informations == null)
            {
                return null;
            }

            return informations.Select(m => new DynamicModuleInfoValueApiModel { Key = m.Key, Value = m.Value }).ToArray();
        }

        /// <summary>
        /// The response is copied field by field; ContentBytes is assigned as a reference, so the
        /// returned result shares the same byte array.
        /// </summary>
        private static DynamicCodeLoaderResult mapToSoapModel(DynamicModuleDownloadResponseApiModel result)
        {
            return new DynamicCodeLoaderResult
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
        /// Mirror of mapToApiModels in the other direction, with the same null and empty-array
        /// behavior.
        /// </summary>
        private static InfoValue[] mapToSoapModels(DynamicModuleInfoValueApiModel[] models)
        {
            if (models == null)
            {
                return null;
            }

            return models.Select(m => new InfoValue { Key = m.Key, Value = m.Value }).ToArray();
        }

        /// <summary>
        /// A new manager is created per call, so nothing is cached between calls.
        /// </summary>
        private static DynamicModulesRestApiManager createManager()
        {
            return new DynamicModulesRestApiManager(createServerInformation());
        }

        /// <summary>
        /// The proxy is read from WebServiceManager.Current each time this runs, so the next call
        /// picks up a changed proxy.
        /// </summary>
        private static ServerInformation createServerInformation()
        {
            return new ServerInformation
            {
                Proxy = WebServiceManager.Current.WebProxy,
                LoggingSink = new LoggingSink()
            };
        }

        /// <summary>
        /// Routes the API library's info, warning and error messages to the matching Trace methods,
        /// so they reach the trace listeners the process has configured.
        /// </summary>
        private sealed class LoggingSink : ISimpleLoggingSink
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
