/*
 * Asks the widget web API which widgets to download by mapping the runtime's widget download
 * models to the API's request and response models. CheckDownloadWidgets validates its input and
 * creates a new REST manager whose logging goes to Trace. It sends the mapped request through the
 * synchronous check call and converts the reply back. The private static helpers copy fields one
 * to one and keep no state. Missing arrays and environment data remain null on both sides instead
 * of turning into empty values.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

internal sealed class AutomationWidgetRestAccess
{
    /// <summary>
    /// A fresh manager and server settings are built per call, so calls share nothing through this
    /// instance. A null argument throws before any manager exists.
    /// </summary>
    public OnlineWidgetLibraryDownloadWidgetResult CheckDownloadWidgets(OnlineWidgetLibraryDownloadWidgetInformation information)
    {
        if (information is null)
        {
            throw new ArgumentNullException(nameof(information));
        }

        WidgetsRestApiManager manager = new(CreateServerInformation());
        WidgetDownloadResponseApiModel result = manager.CheckDownloadWidgetsSync(MapToApiModel(information));
        return MapToRuntimeModel(result);
    }

    /// <summary>
    /// Unlike the layout request, there are no flags limiting the download to requested entries. A
    /// null WidgetInfos stays null, and each widget's additional infos map through the shared
    /// helper.
    /// </summary>
    private static WidgetDownloadRequestApiModel MapToApiModel(OnlineWidgetLibraryDownloadWidgetInformation information)
    {
        return new WidgetDownloadRequestApiModel
        {
            AdditionalInfos = MapToApiModels(information.AdditionalInfos),
            ApiKey = information.ApiKey,
            EnvironmentInfo = MapToApiModel(information.EnvironmentInfo),
            WidgetInfos = information.WidgetInfos?.Select(model => new WidgetInfoApiModel
            {
                AdditionalInfos = MapToApiModels(model.AdditionalInfos),
                HaveWidgetVersionNumber = model.HaveWidgetVersionNumber,
                IsIncomplete = model.IsIncomplete,
                WidgetFolderName = model.WidgetFolderName,
                WidgetID = model.WidgetID,
            }).ToArray(),
        };
    }

    /// <summary>
    /// Returns null when no environment info is given, omitting that block from the request.
    /// Otherwise the twelve fields, license and PC identifiers among them, are copied as they are.
    /// </summary>
    private static WidgetEnvironmentInfoApiModel? MapToApiModel(SafeApplicationEnvironmentInformation? information)
    {
        if (information is null)
        {
            return null;
        }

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
            VersionNo = information.VersionNo,
        };
    }

    /// <summary>
    /// A null array comes back as null, with the null-forgiving operator only silencing the
    /// nullable warning. An empty array yields an empty array, preserving pair order.
    /// </summary>
    private static WidgetInfoValueApiModel[] MapToApiModels(InfoValue[]? informations)
    {
        if (informations is null)
        {
            return null!;
        }

        return informations.Select(model => new WidgetInfoValueApiModel
        {
            Key = model.Key,
            Value = model.Value,
        }).ToArray();
    }

    /// <summary>
    /// Reverses the request mapping. WidgetResults remains null if the response has none, and
    /// content bytes are assigned directly from each response entry.
    /// </summary>
    private static OnlineWidgetLibraryDownloadWidgetResult MapToRuntimeModel(WidgetDownloadResponseApiModel result)
    {
        return new OnlineWidgetLibraryDownloadWidgetResult
        {
            AdditionalInfos = MapToRuntimeModels(result.AdditionalInfos),
            WidgetResults = result.WidgetResults?.Select(model => new OnlineWidgetLibrarySingleWidgetResult
            {
                AdditionalInfos = MapToRuntimeModels(model.AdditionalInfos),
                ContentBytes = model.ContentBytes,
                ContentFolderName = model.ContentFolderName,
                DirectDownloadFromUrl = model.DirectDownloadFromUrl,
                IsVersionNumber = model.IsVersionNumber,
                NotAllowedToSelectWidget = model.NotAllowedToSelectWidget,
                WidgetID = model.WidgetID,
                YourVersionIsUpToDate = model.YourVersionIsUpToDate,
            }).ToArray(),
        };
    }

    /// <summary>
    /// Null keys or values in the response flow into InfoValue unchanged; the null-forgiving
    /// operators only suppress compiler warnings.
    /// </summary>
    private static InfoValue[]? MapToRuntimeModels(WidgetInfoValueApiModel[]? models)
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
    /// No proxy is set, and AutomationBackendLoggingSink routes the manager's log messages to
    /// Trace.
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
