/*
 * Performs one layout-download check against the REST layouts API. It maps the layout library's
 * request type to the API request model, makes a blocking call through LayoutsRestApiManager and
 * maps the response back to the library's result type. Each mapping copies fields one by one, and
 * null collections or null environment information stay null instead of becoming empty. Every call
 * builds a fresh manager whose server information carries the current web proxy and a sink that
 * routes API log messages to System.Diagnostics.Trace.
 */
using System;
using System.Diagnostics;
using System.Linq;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;

namespace NorvoFen.Main.Updating.Layout
{
    internal sealed class LayoutRestAccess
    {
        /// <summary>
        /// Adapts the API accessor's logging interface to Trace, so messages reach whatever trace
        /// listeners the process has configured, each at its matching level.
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
        /// <summary>
        /// Checks the input, then maps it, calls CheckDownloadLayoutSync on a new manager and maps
        /// the response; exceptions raised by the manager propagate to the caller unchanged.
        /// </summary>
        public OnlineLayoutLibraryDownloadLayoutResult CheckDownloadLayout(OnlineLayoutLibraryDownloadLayoutInformation information)
        {
            if (information == null)
            {
                throw new ArgumentNullException(nameof(information));
            }

            var man = createManager();
            var res = man.CheckDownloadLayoutSync(mapToApiModel(information));
            return mapToSoapModel(res);
        }

        /// <summary>
        /// A null LayoutInfos stays null rather than becoming an empty array; the nested
        /// mapToApiModel and mapToApiModels calls are overloads chosen by argument type.
        /// </summary>
        private static LayoutDownloadRequestApiModel mapToApiModel(OnlineLayoutLibraryDownloadLayoutInformation information)
        {
            return new LayoutDownloadRequestApiModel()
            {
                AdditionalInfos = mapToApiModels(information.AdditionalInfos),
                ApiKey = information.ApiKey,
                EnvironmentInfo = mapToApiModel(information.EnvironmentInfo),
                DownloadOnlyRequestedLayouts = information.DownloadOnlyRequestedLayouts,
                LayoutInfos = information.LayoutInfos?.Select(m => new LayoutInfoApiModel()
                {
                    AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                    HaveLayoutVersionNumber = m.HaveLayoutVersionNumber,
                    IsIncomplete = m.IsIncomplete,
                    LayoutFolderName = m.LayoutFolderName,
                    LayoutID = m.LayoutID,
                    UseOnlyWhileCheckingForNewLayouts = m.UseOnlyWhileCheckingForNewLayouts
                }).ToArray()
            };
        }

        /// <summary>
        /// A null environment maps to null; otherwise every value, including the license and PC
        /// data, is copied as is.
        /// </summary>
        private static LayoutEnvironmentInfoApiModel mapToApiModel(SafeApplicationEnvironmentInformation information)
        {
            if (information != null)
            {
                return new LayoutEnvironmentInfoApiModel()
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
        /// Null input gives null and empty input gives an empty array; the order of the key/value
        /// pairs is preserved.
        /// </summary>
        private static LayoutInfoValueApiModel[] mapToApiModels(RuntimeBusinessLogic.Layouts.Downloading.InfoValue[] informations)
        {
            if (informations == null)
            {
                return null;
            }

            return informations.Select(m => new LayoutInfoValueApiModel()
            {
                Key = m.Key,
                Value = m.Value
            }).ToArray();
        }

        /// <summary>
        /// Mirrors the request mapping in reverse; ContentBytes assigns the same array reference
        /// rather than a copy, and a null LayoutResults stays null.
        /// </summary>
        private static OnlineLayoutLibraryDownloadLayoutResult mapToSoapModel(LayoutDownloadResponseApiModel result)
        {
            return new OnlineLayoutLibraryDownloadLayoutResult()
            {
                AdditionalInfos = mapToSoapModels(result.AdditionalInfos),
                LayoutResults = result.LayoutResults?.Select(m => new OnlineLayoutLibrarySingleLayoutResult()
                {
                    AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                    ContentBytes = m.ContentBytes,
                    ContentFolderName = m.ContentFolderName,
                    DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                    IsVersionNumber = m.IsVersionNumber,
                    LayoutID = m.LayoutID,
                    NotAllowedToSelectLayout = m.NotAllowedToSelectLayout,
                    YourVersionIsUpToDate = m.YourVersionIsUpToDate
                }).ToArray()
            };
        }

        /// <summary>
        /// Same null and ordering behaviour as mapToApiModels, converting in the opposite
        /// direction.
        /// </summary>
        private static RuntimeBusinessLogic.Layouts.Downloading.InfoValue[] mapToSoapModels(LayoutInfoValueApiModel[] models)
        {
            if (models == null)
            {
                return null;
            }

            return models.Select(m => new RuntimeBusinessLogic.Layouts.Downloading.InfoValue()
            {
                Key = m.Key,
                Value = m.Value
            }).ToArray();
        }

        /// <summary>
        /// Built anew on every call, so each request reads WebServiceManager.Current.WebProxy at
        /// that moment.
        /// </summary>
        private static LayoutsRestApiManager createManager()
        {
            return new LayoutsRestApiManager(createServerInformation());
        }

        private static ServerInformation createServerInformation()
        {
            return new ServerInformation()
            {
                Proxy = WebServiceManager.Current.WebProxy,
                LoggingSink = new LoggingSink()
            };
        }
    }
}
