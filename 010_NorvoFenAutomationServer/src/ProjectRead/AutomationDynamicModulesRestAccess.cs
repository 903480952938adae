/*
 * Sends the dynamic-module version check to the backend and converts between the runtime models
 * used by the download controller and the Web API models. CheckDownloadModule maps the request
 * down, calls the API synchronously, and maps the reply back field by field. Null nested objects
 * and null arrays stay null in both directions. A new API manager with no proxy and an automation
 * logging sink is built for each call, so no connection state carries over between calls.
 */
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.DynamicModules;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;

namespace NorvoFen.AutomationServer.ProjectRead;

internal sealed class AutomationDynamicModulesRestAccess
{
    /// <summary>
    /// Throws ArgumentNullException for a null request; exceptions from the API call propagate
    /// unchanged to the caller.
    /// </summary>
    public DynamicCodeLoaderResult CheckDownloadModule(DynamicCodeLoaderInformation information)
    {
        if (information is null)
        {
            throw new ArgumentNullException(nameof(information));
        }
        DynamicModulesRestApiManager apiManager = new DynamicModulesRestApiManager(new ServerInformation
        {
            Proxy = null,
            LoggingSink = new AutomationBackendLoggingSink()
        });
        DynamicModuleDownloadResponseApiModel result = apiManager.CheckDownloadModuleSync(MapToApiModel(information));
        return MapToRuntimeModel(result);
    }

    /// <summary>
    /// Copies the request one to one, including ApiKey and AdditionalInfos, which the controller's
    /// requests leave unset.
    /// </summary>
    private static DynamicModuleDownloadRequestApiModel MapToApiModel(DynamicCodeLoaderInformation information)
    {
        return new DynamicModuleDownloadRequestApiModel
        {
            AdditionalInfos = MapToApiModels(information.AdditionalInfos),
            ApiKey = information.ApiKey,
            EnvironmentInfo = MapToApiModel(information.EnvironmentInfo),
            HaveVersionDate = information.HaveVersionDate,
            HaveVersionNumber = information.HaveVersionNumber,
            ModuleName = information.ModuleName
        };
    }

    /// <summary>
    /// Null maps to null. LicenseName and PCID are copied even though CreateEnvironmentInfo in the
    /// controller does not set them.
    /// </summary>
    private static DynamicModuleEnvironmentInfoApiModel MapToApiModel(SafeApplicationEnvironmentInformation information)
    {
        if (information is not null)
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
    /// A null array maps to null rather than an empty array; element order is kept.
    /// </summary>
    private static DynamicModuleInfoValueApiModel[] MapToApiModels(InfoValue[] informations)
    {
        if (informations == null)
        {
            return null;
        }
        return informations.Select((InfoValue model) => new DynamicModuleInfoValueApiModel
        {
            Key = model.Key,
            Value = model.Value
        }).ToArray();
    }

    /// <summary>
    /// Copies the reply unchanged; YourVersionIsUpToDate, ContentBytes, ContentFileName and
    /// DirectDownloadFromUrl are the fields the controller uses to decide whether and how to
    /// download.
    /// </summary>
    private static DynamicCodeLoaderResult MapToRuntimeModel(DynamicModuleDownloadResponseApiModel result)
    {
        return new DynamicCodeLoaderResult
        {
            AdditionalInfos = MapToRuntimeModels(result.AdditionalInfos),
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

    private static InfoValue[] MapToRuntimeModels(DynamicModuleInfoValueApiModel[] models)
    {
        if (models == null)
        {
            return null;
        }
        return models.Select((DynamicModuleInfoValueApiModel model) => new InfoValue
        {
            Key = model.Key,
            Value = model.Value
        }).ToArray();
    }
}
