/*
 * Runs the widget download check over a REST API. The caller's request object is copied field by
 * field into API models and sent synchronously through WidgetsRestApiManager. The response is then
 * copied back into the caller's result types. Each call builds a new manager with the current web
 * proxy and a logging sink that writes to Trace. Null collections stay null in both directions
 * rather than becoming empty arrays.
 */
namespace NorvoFen.Main.Updating.Widget
{
    using NorvoFen.BackendRuntime.WebApiAccessor;
    using NorvoFen.BackendRuntime.WebApiAccessor.Models;
    using NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

    /// <summary>
    /// Holds no state of its own, so each call to CheckDownloadWidgets is independent.
    /// </summary>
    internal sealed class WidgetRestAccess
    {
        public OnlineWidgetLibraryDownloadWidgetResult? CheckDownloadWidgets(OnlineWidgetLibraryDownloadWidgetInformation information)
        {
            // Only the request object itself is checked; null fields inside it are passed on as
            // null.
            if (information is null)
            {
                throw new ArgumentNullException(nameof(information));
            }

            WidgetsRestApiManager manager = createManager();
            // The call blocks until the server answers; the response is used without a null check.
            WidgetDownloadResponseApiModel response = manager.CheckDownloadWidgetsSync(mapToApiModel(information));
            return mapToSoapModel(response);
        }

        /// <summary>
        /// Additional infos are mapped both at the top level and per widget. A null WidgetInfos
        /// stays null rather than becoming an empty array.
        /// </summary>
        private static WidgetDownloadRequestApiModel mapToApiModel(OnlineWidgetLibraryDownloadWidgetInformation information)
        {
            var requestModel = new WidgetDownloadRequestApiModel
            {
                AdditionalInfos = mapToApiModels(information.AdditionalInfos),
                WidgetInfos = information.WidgetInfos?.Select(m => new WidgetInfoApiModel
                {
                    AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                    HaveWidgetVersionNumber = m.HaveWidgetVersionNumber,
                    IsIncomplete = m.IsIncomplete,
                    WidgetFolderName = m.WidgetFolderName,
                    WidgetID = m.WidgetID
                }).ToArray(),
                ApiKey = information.ApiKey,
                EnvironmentInfo = mapToApiModel(information.EnvironmentInfo)
            };

            return requestModel;
        }

        /// <summary>
        /// A null environment gives a null API model; otherwise all twelve fields are copied one to
        /// one.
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
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A null input gives null, an empty array gives an empty array, and the order of key/value
        /// pairs is kept.
        /// </summary>
        private static WidgetInfoValueApiModel[]? mapToApiModels(InfoValue[]? informations)
        {
            if (informations is null)
            {
                return null;
            }

            var models = informations.Select(m => new WidgetInfoValueApiModel
            {
                Key = m.Key,
                Value = m.Value
            }).ToArray();

            return models;
        }

        /// <summary>
        /// Copies eight fields per widget result, including the raw ContentBytes and
        /// DirectDownloadFromUrl. A null WidgetResults stays null.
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

        private static InfoValue[]? mapToSoapModels(WidgetInfoValueApiModel[]? models)
        {
            if (models == null)
            {
                return null;
            }

            var results = models.Select(m => new InfoValue { Key = m.Key, Value = m.Value }).ToArray();
            return results;
        }

        private static WidgetsRestApiManager createManager()
        {
            var manager = new WidgetsRestApiManager(createServerInformation());
            return manager;
        }

        private static ServerInformation createServerInformation()
        {
            // The proxy is read again on every call, so a changed proxy setting applies to the
            // next check.
            var returnValue = new ServerInformation
            {
                Proxy = WebAccess.WebServiceManager.Current.WebProxy,
                LoggingSink = new WidgetRestAccess.LoggingSink()
            };
            return returnValue;
        }

        /// <summary>
        /// Routes the manager's info, warning and error messages to the matching Trace levels.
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
