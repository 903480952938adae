/*
 * Sends a widget update check to the widget REST API and converts between the scheduler's request
 * and result types and the API models. CheckDownloadWidgets maps the request, makes one
 * synchronous call through a freshly created WidgetsRestApiManager, and maps the response back;
 * nothing is shared between calls. Null arrays and a null environment block stay null in both
 * directions instead of becoming empty.
 */
using System;
using System.Diagnostics;
using System.Linq;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.Scheduler.Logic;

#nullable enable

namespace NorvoFen.Scheduler.Updating
{
    /// <summary>
    /// Provides access to the widget rest api.
    /// </summary>
    internal sealed class WidgetRestAccess
    {
        /// <summary>
        /// Checks the widget states.
        /// </summary>
        public OnlineWidgetLibraryDownloadWidgetResult CheckDownloadWidgets(OnlineWidgetLibraryDownloadWidgetInformation information)
        {
            if (information is null)
            {
                throw new ArgumentNullException(nameof(information));
            }

            // A new manager is built on every call, picking up the current proxy from
            // WebServiceManager each time.
            var manager = createManager();
            // The call blocks until the server answers; there is no catch here, so any exception
            // it throws reaches the caller of CheckDownloadWidgets.
            var result = manager.CheckDownloadWidgetsSync(mapToApiModel(information));
            var mapped = mapToSoapModel(result);
            return mapped;
        }

        /// <summary>
        /// Copies the request field by field; nested info lists go through mapToApiModels so a null
        /// list stays null, and a null WidgetInfos stays null rather than becoming an empty array.
        /// </summary>
        private static WidgetDownloadRequestApiModel mapToApiModel(OnlineWidgetLibraryDownloadWidgetInformation information)
        {
            var model = new WidgetDownloadRequestApiModel
            {
                AdditionalInfos = mapToApiModels(information.AdditionalInfos),
                ApiKey = information.ApiKey,
                EnvironmentInfo = mapToApiModel(information.EnvironmentInfo),
                WidgetInfos = information.WidgetInfos?.Select(m => new WidgetInfoApiModel
                {
                    AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                    HaveWidgetVersionNumber = m.HaveWidgetVersionNumber,
                    IsIncomplete = m.IsIncomplete,
                    WidgetFolderName = m.WidgetFolderName,
                    WidgetID = m.WidgetID
                }).ToArray()
            };

            return model;
        }

        /// <summary>
        /// Returns null for a missing environment block so the request is built without one.
        /// </summary>
        private static WidgetEnvironmentInfoApiModel? mapToApiModel(SafeApplicationEnvironmentInformation? information)
        {
            if (information is not null)
            {
                return new WidgetEnvironmentInfoApiModel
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
        /// A null list gives null; otherwise each key/value pair is copied into a new array in the
        /// same order.
        /// </summary>
        private static WidgetInfoValueApiModel[]? mapToApiModels(InfoValue[]? informations)
        {
            if (informations is null)
            {
                return null;
            }

            var result = informations.Select(m => new WidgetInfoValueApiModel
            {
                Key = m.Key,
                Value = m.Value
            }).ToArray();

            return result;
        }

        /// <summary>
        /// Mirrors the request mapping in reverse; the ContentBytes and ContentFolderName copied
        /// here are what WidgetDownloadController later unpacks into the widgets folder.
        /// </summary>
        private static OnlineWidgetLibraryDownloadWidgetResult mapToSoapModel(WidgetDownloadResponseApiModel result)
        {
            var model = new OnlineWidgetLibraryDownloadWidgetResult
            {
                AdditionalInfos = mapToSoapModels(result.AdditionalInfos),
                WidgetResults = result.WidgetResults?.Select(m => new OnlineWidgetLibrarySingleWidgetResult
                {
                    AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                    ContentBytes = m.ContentBytes,
                    ContentFolderName = m.ContentFolderName,
                    DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                    IsVersionNumber = m.IsVersionNumber,
                    NotAllowedToSelectWidget = m.NotAllowedToSelectWidget,
                    WidgetID = m.WidgetID,
                    YourVersionIsUpToDate = m.YourVersionIsUpToDate
                }).ToArray()
            };
            return model;
        }

        /// <summary>
        /// Same null-preserving copy as mapToApiModels, in the other direction.
        /// </summary>
        private static InfoValue[]? mapToSoapModels(WidgetInfoValueApiModel[]? models)
        {
            if (models is null)
            {
                return null;
            }

            var result = models.Select(m => new InfoValue
                {
                    Key = m.Key,
                    Value = m.Value
                }).ToArray();

            return result;
        }

        private static WidgetsRestApiManager createManager()
        {
            var result = new WidgetsRestApiManager(createServerInformation());
            return result;
        }

        /// <summary>
        /// The sink routes the API library's log messages into System.Diagnostics tracing.
        /// </summary>
        private static ServerInformation createServerInformation()
        {
            var result = new ServerInformation
            {
                Proxy = WebServiceManager.Current.WebProxy,
                LoggingSink = new LoggingSink()
            };

            return result;
        }

        /// <summary>
        /// Forwards each level to the matching Trace method, so the messages appear only where
        /// trace listeners are configured.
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
