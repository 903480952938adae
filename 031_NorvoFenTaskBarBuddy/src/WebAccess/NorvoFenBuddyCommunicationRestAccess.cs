/*
 * Bridges the buddy's own request and reply models to the backend REST API manager. Each public
 * call checks the input, maps it field by field to API models, calls the manager and maps the
 * response back. The async and plain overloads use a fresh manager directly. The overload taking a
 * control first runs a probe web client through the proxy protection helper and authenticates it.
 * Null nested values map to null in both directions. Every manager is built with the proxy
 * currently set in WebServiceManager and a sink that writes to Trace.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.BackendRuntime.Helper;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.TaskBarBuddy;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.TaskBarBuddy.WebAccess.Models;

namespace NorvoFen.TaskBarBuddy.WebAccess
{

    internal sealed class NorvoFenBuddyCommunicationRestAccess
    {

        /// <summary>
        /// Awaits the manager's asynchronous call; a null input throws before any mapping or
        /// network activity.
        /// </summary>
        public async Task<NorvoFenBuddyFunctionCallResult> CallFunctionAsync(NorvoFenBuddyFunctionCallInput input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            TaskBarBuddyFunctionCallRequestApiModel apiQuery = mapToApiModel(input);

            return mapToSoapModel(await createManager().CallFunction(apiQuery));
        }


        public NorvoFenBuddyFunctionCallResult CallFunction(NorvoFenBuddyFunctionCallInput input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            TaskBarBuddyFunctionCallRequestApiModel apiQuery = mapToApiModel(input);

            return mapToSoapModel(createManager().CallFunctionSync(apiQuery));
        }


        /// <summary>
        /// Same mapping as the plain overload, but the call runs inside executeProxyProtected,
        /// after the probe client has authenticated, with the owner control passed to the proxy
        /// protection helper.
        /// </summary>
        public NorvoFenBuddyFunctionCallResult CallFunction(Control owner, NorvoFenBuddyFunctionCallInput input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            return executeProxyProtected(owner, (TaskBarBuddyCommunicationRestApiManager manager) =>
            {
                TaskBarBuddyFunctionCallRequestApiModel apiQuery = mapToApiModel(input);

                return mapToSoapModel(manager.CallFunctionSync(apiQuery));
            });
        }





        /// <summary>
        /// A null Data or EnvironmentInfo becomes null in the request, not an empty array or
        /// object.
        /// </summary>
        private static TaskBarBuddyFunctionCallRequestApiModel mapToApiModel(NorvoFenBuddyFunctionCallInput input)
        {
            return new TaskBarBuddyFunctionCallRequestApiModel
            {
                ApiKey = input.ApiKey,
                Data = mapToApiModels(input.Data),
                EnvironmentInfo = mapToApiModel(input.EnvironmentInfo),
            };
        }


        private static TaskBarBuddyEnvironmentInfoApiModel mapToApiModel(NorvoFenBuddySafeApplicationEnvironmentInformation model)
        {
            if (model != null)
            {
                return new TaskBarBuddyEnvironmentInfoApiModel
                {
                    CurrentCultureLCID = model.CurrentCultureLCID,
                    CurrentUICultureLCID = model.CurrentUICultureLCID,
                    Is64BitOperatingSystem = model.Is64BitOperatingSystem,
                    Is64BitProcess = model.Is64BitProcess,
                    LicenseKey = model.LicenseKey,
                    LicenseName = model.LicenseName,
                    NetVersion = model.NetVersion,
                    OS = model.OS,
                    PCID = model.PCID,
                    UniqueInstallationID = model.UniqueInstallationID,
                    UsedUILanguage2 = model.UsedUILanguage2,
                    VersionDate = model.VersionDate,
                    VersionNo = model.VersionNo,
                };
            }

            return null;
        }


        private static TaskBarBuddyPairApiModel[] mapToApiModels(NorvoFenBuddyPair[] models)
        {
            if (models == null)
            {
                return null;
            }

            // Order and count are kept: three input pairs become three API pairs in the same
            // positions, and the byte array reference is passed through as is.
            return models.Select(m => new TaskBarBuddyPairApiModel
            {
                Name = m.Name,
                Value = m.Value,
                ValueBinary = m.ValueBinary,
            }).ToArray();
        }


        /// <summary>
        /// Only the Data pairs are read from the response; a null Data array gives a result whose
        /// Data is null.
        /// </summary>
        private static NorvoFenBuddyFunctionCallResult mapToSoapModel(TaskBarBuddyFunctionCallResponseApiModel result)
        {
            return new NorvoFenBuddyFunctionCallResult
            {
                Data = mapToSoapModels(result.Data),
            };
        }


        private static NorvoFenBuddyPair[] mapToSoapModels(TaskBarBuddyPairApiModel[] models)
        {
            if (models == null)
            {
                return null;
            }

            return models.Select(m => new NorvoFenBuddyPair
            {
                Name = m.Name,
                Value = m.Value,
                ValueBinary = m.ValueBinary,
            }).ToArray();
        }


        /// <summary>
        /// Posts a fixed JSON credential body to the backend's authenticate endpoint; TrimEnd keeps
        /// a base URL ending in '/' from producing a double slash before "api".
        /// </summary>
        private static void authenticate(WebClient client)
        {
            client.Headers[HttpRequestHeader.ContentType] = "application/json";

            client.UploadString(BackendHelper.BaseUrl.TrimEnd('/') + "/api/v1.0/user/authenticate",
                "POST",
                "{\"UserName\":\"backend-client@service.example\",\"Password\":\"<PASSWORD>\"}");
        }


        private static TaskBarBuddyCommunicationRestApiManager createManager()
        {
            return new TaskBarBuddyCommunicationRestApiManager(createServerInformation());
        }


        /// <summary>
        /// Runs the action inside ProxyProtect with a probe client whose proxy comes from
        /// WebServiceManager. Authentication happens on that probe client before the manager is
        /// created and called. The result is captured through the closure. If it is still null
        /// afterwards, because the action returned null or was not invoked, a
        /// NullReferenceException is thrown. The probe client is disposed when the method returns
        /// or throws.
        /// </summary>
        private static T executeProxyProtected<T>(Control owner, Func<TaskBarBuddyCommunicationRestApiManager, T> action)
        {
            using (WebClientEnhanced probeClient = WebServiceManager.Current.NewWebClient())
            {
                T result = default;

                ProxyProtect.DoProxyProtect(probeClient, owner, () =>
                {
                    authenticate(probeClient);

                    result = action.Invoke(createManager());
                });

                return result ?? throw new NullReferenceException();
            }
        }


        /// <summary>
        /// Reads WebServiceManager.WebProxy on each call, so changed proxy settings apply to the
        /// next manager created.
        /// </summary>
        private static ServerInformation createServerInformation()
        {
            return new ServerInformation
            {
                Proxy = WebServiceManager.Current.WebProxy,
                LoggingSink = new LoggingSink(),
            };
        }



        /// <summary>
        /// Forwards the manager's log messages to System.Diagnostics.Trace at the matching severity
        /// level.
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
