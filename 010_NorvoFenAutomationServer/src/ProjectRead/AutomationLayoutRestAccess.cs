/*
 * Asks the layout web API which layouts to download, translating between the runtime's layout
 * download models and the API's request and response models. CheckDownloadLayout is the only
 * public entry point. It checks its argument and builds a fresh REST manager with a logging sink
 * backed by Trace. It then sends the mapped request through the synchronous check call and maps
 * the response back. The static helpers keep no state and copy fields one to one. Nested info
 * arrays and the environment block stay null when absent rather than becoming empty.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;

internal sealed class AutomationLayoutRestAccess
{
    /// <summary>
    /// Each call builds its own manager and server settings, so this instance keeps no state
    /// between calls. A null argument throws before any manager is created.
    /// </summary>
    public OnlineLayoutLibraryDownloadLayoutResult CheckDownloadLayout(OnlineLayoutLibraryDownloadLayoutInformation information)
    {
        if (information is null)
        {
            throw new ArgumentNullException(nameof(information));
        }

        LayoutsRestApiManager manager = new(CreateServerInformation());
        LayoutDownloadResponseApiModel result = manager.CheckDownloadLayoutSync(MapToApiModel(information));
        return MapToRuntimeModel(result);
    }

    /// <summary>
    /// A null LayoutInfos stays null rather than becoming an empty array. Each layout entry maps
    /// its own additional infos through the same helper as the top-level infos.
    /// </summary>
    private static LayoutDownloadRequestApiModel MapToApiModel(OnlineLayoutLibraryDownloadLayoutInformation information)
    {
        return new LayoutDownloadRequestApiModel
        {
            AdditionalInfos = MapToApiModels(information.AdditionalInfos),
            ApiKey = information.ApiKey,
            EnvironmentInfo = MapToApiModel(information.EnvironmentInfo),
            DownloadOnlyRequestedLayouts = information.DownloadOnlyRequestedLayouts,
            LayoutInfos = information.LayoutInfos?.Select(model => new LayoutInfoApiModel
            {
                AdditionalInfos = MapToApiModels(model.AdditionalInfos),
                HaveLayoutVersionNumber = model.HaveLayoutVersionNumber,
                IsIncomplete = model.IsIncomplete,
                LayoutFolderName = model.LayoutFolderName,
                LayoutID = model.LayoutID,
                UseOnlyWhileCheckingForNewLayouts = model.UseOnlyWhileCheckingForNewLayouts,
            }).ToArray(),
        };
    }

    /// <summary>
    /// Absent environment info yields null, so the request carries no environment block. Otherwise
    /// all twelve fields are copied unchanged, including the license and PC identifiers.
    /// </summary>
    private static LayoutEnvironmentInfoApiModel? MapToApiModel(SafeApplicationEnvironmentInformation? information)
    {
        if (information is null)
        {
            return null;
        }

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
            VersionNo = information.VersionNo,
        };
    }

    /// <summary>
    /// Null input is returned as null; the null-forgiving operator only quiets the nullable
    /// warning. An empty array gives an empty array, and the key/value pairs keep their order.
    /// </summary>
    private static LayoutInfoValueApiModel[] MapToApiModels(InfoValue[]? informations)
    {
        if (informations is null)
        {
            return null!;
        }

        return informations.Select(model => new LayoutInfoValueApiModel
        {
            Key = model.Key,
            Value = model.Value,
        }).ToArray();
    }

    /// <summary>
    /// Works as the reverse of the request mapping. LayoutResults stays null when the response has
    /// none, and each result's content byte array is assigned without conversion.
    /// </summary>
    private static OnlineLayoutLibraryDownloadLayoutResult MapToRuntimeModel(LayoutDownloadResponseApiModel result)
    {
        return new OnlineLayoutLibraryDownloadLayoutResult
        {
            AdditionalInfos = MapToRuntimeModels(result.AdditionalInfos),
            LayoutResults = result.LayoutResults?.Select(model => new OnlineLayoutLibrarySingleLayoutResult
            {
                AdditionalInfos = MapToRuntimeModels(model.AdditionalInfos),
                ContentBytes = model.ContentBytes,
                ContentFolderName = model.ContentFolderName,
                DirectDownloadFromUrl = model.DirectDownloadFromUrl,
                IsVersionNumber = model.IsVersionNumber,
                LayoutID = model.LayoutID,
                NotAllowedToSelectLayout = model.NotAllowedToSelectLayout,
                YourVersionIsUpToDate = model.YourVersionIsUpToDate,
            }).ToArray(),
        };
    }

    /// <summary>
    /// The null-forgiving operators on Key and Value only quiet nullable warnings, so a null key or
    /// value from the response passes into InfoValue unchanged.
    /// </summary>
    private static InfoValue[]? MapToRuntimeModels(LayoutInfoValueApiModel[]? models)
    {
        if (models is null)
        {
            return null;
        }

        return models.Select(model => new InfoValue
        {
            Key = model.Key!,
            Value = model.Value!,
        }).ToArray();
    }

    /// <summary>
    /// Proxy is left null and logging goes to AutomationBackendLoggingSink, so backend messages
    /// surface through Trace.
    /// </summary>
    private static ServerInformation CreateServerInformation()
    {
        return new ServerInformation
        {
            Proxy = null,
            LoggingSink = new AutomationBackendLoggingSink(),
        };
    }
}
