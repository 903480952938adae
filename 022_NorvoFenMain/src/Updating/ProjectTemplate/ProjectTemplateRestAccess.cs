/*
 * Sends a project-template download check to the project-template REST API and returns the answer
 * in the client's own result types. CheckDownloadProjectTemplate maps the request into API models,
 * calls the API synchronously through a manager built with the shared web proxy and a Trace-based
 * logger, and maps the response back. Null nested collections and environment info stay null on
 * both sides instead of becoming empty arrays.
 */
using System;
using System.Diagnostics;
using System.Linq;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.ProjectTemplates;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

namespace NorvoFen.Main.Updating.ProjectTemplate
{
    internal sealed class ProjectTemplateRestAccess
    {
        public OnlineProjectTemplateLibraryDownloadProjectTemplateResult CheckDownloadProjectTemplate(OnlineProjectTemplateLibraryDownloadProjectTemplateInformation information)
        {
            // A null request is rejected up front, before a manager or server connection is
            // created.
            if (information == null) throw new ArgumentNullException(nameof(information));

            // A new manager, and with it new server settings, is built on every call. Each request
            // therefore picks up the current proxy of WebServiceManager.Current.
            ProjectTemplatesRestApiManager manager = createManager();
            ProjectTemplateDownloadResponseApiModel result = manager.CheckDownloadProjectTemplateSync(mapToApiModel(information));

            return mapToSoapModel(result);
        }

        /// <summary>
        /// Copies the request field by field. A null ProjectTemplateInfos list maps to null through
        /// the null-conditional Select, not to an empty array.
        /// </summary>
        private static ProjectTemplateDownloadRequestApiModel mapToApiModel(OnlineProjectTemplateLibraryDownloadProjectTemplateInformation information)
        {
            ProjectTemplateDownloadRequestApiModel model =
                new ProjectTemplateDownloadRequestApiModel
                {
                    AdditionalInfos = mapToApiModels(information.AdditionalInfos),
                    ApiKey = information.ApiKey,
                    DontAddNewElements = information.DontAddNewElements,
                    DownloadNewElementsMinimalOnly = information.DownloadNewElementsMinimalOnly,
                    EnvironmentInfo = mapToApiModel(information.EnvironmentInfo),
                    OnlyCheckForExistNoDownload = information.OnlyCheckForExistNoDownload,
                    ProjectTemplateInfos =
                      information.ProjectTemplateInfos?.Select(m =>
                          new ProjectTemplateInfoApiModel
                          {
                              AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                              HaveProjectTemplateVersionNumber = m.HaveProjectTemplateVersionNumber,
                              IsIncomplete = m.IsIncomplete,
                              ProjectTemplateFolderName = m.ProjectTemplateFolderName,
                              ProjectTemplateID = m.ProjectTemplateID,
                              UseOnlyWhileCheckingForNewProjectTemplates = m.UseOnlyWhileCheckingForNewProjectTemplates
                          }).ToArray()
                };

            model.WantSingleElementOnly = information.WantSingleElementOnly;
            return model;
        }

        /// <summary>
        /// Copies the environment and licence fields one to one. A null input gives a null
        /// environment model, not an empty one.
        /// </summary>
        private static ProjectTemplateEnvironmentInfoApiModel mapToApiModel(SafeApplicationEnvironmentInformation information)
        {
            if (information != null)
            {
                return new ProjectTemplateEnvironmentInfoApiModel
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

        //####################

        private static ProjectTemplateInfoValueApiModel[] mapToApiModels(InfoValue[] informations)
        {
            if (informations == null) return null;

            return informations.Select(m =>
               new ProjectTemplateInfoValueApiModel
               {
                   Key = m.Key,
                   Value = m.Value
               }).ToArray();
        }

        /// <summary>
        /// Copies the response and each per-template result, including the raw ContentBytes and the
        /// version and permission flags. A null result list maps to null.
        /// </summary>
        private static OnlineProjectTemplateLibraryDownloadProjectTemplateResult mapToSoapModel(ProjectTemplateDownloadResponseApiModel result)
        {
            return new OnlineProjectTemplateLibraryDownloadProjectTemplateResult
            {
                AdditionalInfos = mapToSoapModels(result.AdditionalInfos),
                ProjectTemplateResults = result.ProjectTemplateResults?.Select(m =>
                  new OnlineProjectTemplateLibrarySingleProjectTemplateResult
                  {
                      AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                      ContentBytes = m.ContentBytes,
                      ContentFolderName = m.ContentFolderName,
                      DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                      IsVersionNumber = m.IsVersionNumber,
                      NotAllowedToSelectProjectTemplate = m.NotAllowedToSelectProjectTemplate,
                      ProjectTemplateID = m.ProjectTemplateID,
                      YourVersionIsUpToDate = m.YourVersionIsUpToDate
                  }).ToArray()
            };
        }

        //####################

        private static InfoValue[] mapToSoapModels(ProjectTemplateInfoValueApiModel[] models)
        {
            // Shared by the top-level and the per-template info lists. For both, null stays null
            // and each key/value pair is copied in order.
            if (models == null) return null;

            return models.Select(m =>
               new InfoValue
               {
                   Key = m.Key,
                   Value = m.Value
               }).ToArray();
        }

        private static ProjectTemplatesRestApiManager createManager()
        {
            return new ProjectTemplatesRestApiManager(createServerInformation());
        }

        private static ServerInformation createServerInformation()
        {
            // Proxy is read from the current web service manager at call time, and log output from
            // the API layer goes to the LoggingSink below.
            return new ServerInformation
            {
                Proxy = WebServiceManager.Current.WebProxy,
                LoggingSink = new LoggingSink()
            };
        }

        //####################

        private sealed class LoggingSink :
            ISimpleLoggingSink
        {
            /// <summary>
            /// Routes the API layer's three log levels to the matching System.Diagnostics.Trace
            /// calls.
            /// </summary>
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
