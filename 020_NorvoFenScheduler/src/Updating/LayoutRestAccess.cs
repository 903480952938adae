/*
 * Sends a layout download check to the REST layout API and converts between the application's
 * request and result models and the API models. CheckDownloadLayout maps the request to API
 * models, calls a freshly created LayoutsRestApiManager synchronously, and maps the response back
 * field by field. Each manager gets the current web proxy and a logging sink that writes to
 * System.Diagnostics.Trace.
 */
using System.Diagnostics;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts;
using NorvoFen.Scheduler.Logic;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Scheduler.Updating
{
  internal sealed class LayoutRestAccess
  {
    public OnlineLayoutLibraryDownloadLayoutResult CheckDownloadLayout(
      OnlineLayoutLibraryDownloadLayoutInformation information)
    {
      // Only the top-level argument is required; null nested collections map to null, not to empty
      // arrays.
      if (information == null)
      {
        throw new ArgumentNullException("information");
      }

      // A new manager, and with it the proxy current at that moment, is used for every call.
      return mapToSoapModel(
        createManager().CheckDownloadLayoutSync(mapToApiModel(information)));
    }

    private static LayoutDownloadRequestApiModel mapToApiModel(OnlineLayoutLibraryDownloadLayoutInformation information)
    {
      // A null LayoutInfos list stays null; every entry becomes one LayoutInfoApiModel with the
      // same field values.
      return new LayoutDownloadRequestApiModel
      {
        AdditionalInfos = mapToApiModels(information.AdditionalInfos),
        ApiKey = information.ApiKey,
        EnvironmentInfo = mapToApiModel(information.EnvironmentInfo),
        LayoutInfos = information.LayoutInfos?
          .Select(m => new LayoutInfoApiModel
          {
            AdditionalInfos = mapToApiModels(m.AdditionalInfos),
            HaveLayoutVersionNumber = m.HaveLayoutVersionNumber,
            IsIncomplete = m.IsIncomplete,
            LayoutFolderName = m.LayoutFolderName,
            LayoutID = m.LayoutID,
            UseOnlyWhileCheckingForNewLayouts = m.UseOnlyWhileCheckingForNewLayouts
          })
          .ToArray(),
        DownloadOnlyRequestedLayouts = information.DownloadOnlyRequestedLayouts
      };
    }

    /// <summary>
    /// A null environment block maps to null; otherwise every field is copied unchanged, including
    /// any the caller left at its default.
    /// </summary>
    private static LayoutEnvironmentInfoApiModel mapToApiModel(SafeApplicationEnvironmentInformation information)
    {
      if (information != null)
      {
        return new LayoutEnvironmentInfoApiModel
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
    /// Used for both the request-level and the per-layout key/value lists.
    /// </summary>
    private static LayoutInfoValueApiModel[] mapToApiModels(InfoValue[] informations)
    {
      if (informations == null)
      {
        return null;
      }

      return informations
        .Select(m => new LayoutInfoValueApiModel
        {
          Key = m.Key,
          Value = m.Value
        })
        .ToArray();
    }


    /// <summary>
    /// Requires a non-null response, since result is dereferenced directly; a null LayoutResults
    /// stays null, which the caller treats as no results.
    /// </summary>
    private static OnlineLayoutLibraryDownloadLayoutResult mapToSoapModel(LayoutDownloadResponseApiModel result)
    {
      var information = new OnlineLayoutLibraryDownloadLayoutResult
      {
        AdditionalInfos = mapToSoapModels(result.AdditionalInfos),
        LayoutResults = result.LayoutResults?.Select(m
            =>
          new OnlineLayoutLibrarySingleLayoutResult
          {
            AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
            ContentBytes = m.ContentBytes,
            ContentFolderName = m.ContentFolderName,
            DirectDownloadFromUrl = m.DirectDownloadFromUrl,
            IsVersionNumber = m.IsVersionNumber,
            LayoutID = m.LayoutID,
            NotAllowedToSelectLayout = m.NotAllowedToSelectLayout,
            YourVersionIsUpToDate = m.YourVersionIsUpToDate
          }
        )
        .ToArray()
      };

      return information;
    }

    /// <summary>
    /// Mirror of mapToApiModels for the response direction, with the same null-in, null-out rule.
    /// </summary>
    private static InfoValue[] mapToSoapModels(LayoutInfoValueApiModel[] models)
    {
      if (models == null)
      {
        return null;
      }

      return models
        .Select(m
          => new InfoValue
          {
            Key = m.Key,
            Value = m.Value
          })
        .ToArray();
    }

    private static LayoutsRestApiManager createManager()
    {
      return new LayoutsRestApiManager(createServerInformation());
    }

    /// <summary>
    /// The proxy is read from WebServiceManager.Current on each call, so proxy changes apply to the
    /// next request.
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
    /// Forwards the manager's log messages to Trace at the matching information, warning or error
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
