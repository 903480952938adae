/*
 * Serves the article-group download check over REST while callers keep the SOAP service types. The
 * request is mapped field by field into API models and sent synchronously through a newly built
 * ArticleGroupsRestApiManager. The response is then mapped back into the SOAP result types. Each
 * call builds its manager with the current WebServiceManager proxy and a sink that forwards log
 * messages to System.Diagnostics.Trace.
 */
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.ArticleGroups;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Downloading;
using ServiceReferenceOnlineArticleGroupLibrary;
using Diag = System.Diagnostics.Trace;

namespace NorvoFen.Main.Updating.ArticleGroup;

internal sealed class ArticleGroupRestAccess
{
    public OnlineArticleGroupLibraryDownloadArticleGroupResult CheckDownloadArticleGroup(
        OnlineArticleGroupLibraryDownloadArticleGroupInformation information)
    {
        // Only the top-level request is checked here. Nested null arrays map to null, while a null
        // entry inside ArticleGroupInfos throws a NullReferenceException when its fields are read
        // during mapping.
        if (information == null)
            throw new ArgumentNullException(nameof(information));

        // A new manager, proxy reference and logging sink are created per call. A proxy change in
        // WebServiceManager.Current therefore applies from the next call on.
        var restApiManager = createManager();
        var result = restApiManager.CheckDownloadArticleGroupSync(mapToApiModel(information));
        return mapToSoapModel(result);
    }

    private static ArticleGroupDownloadRequestApiModel mapToApiModel(
        OnlineArticleGroupLibraryDownloadArticleGroupInformation information)
    {
        // The ?. keeps a null ArticleGroupInfos as null rather than an empty array.
        // AdditionalInfos and EnvironmentInfo likewise map null to null through their helpers.
        return new ArticleGroupDownloadRequestApiModel()
        {
            AdditionalInfos = mapToApiModels(information.AdditionalInfos),
            ApiKey = information.ApiKey,
            ArticleGroupInfos = information.ArticleGroupInfos?
                .Select(m => new ArticleGroupInfoApiModel()
                {
                    AdditionalInfos = mapToApiModels(m.AdditionalInfos),
                    ArticleGroupFolderName = m.ArticleGroupFolderName,
                    ArticleGroupID = m.ArticleGroupID,
                    HaveArticleGroupVersionNumber = m.HaveArticleGroupVersionNumber,
                    IsIncomplete = m.IsIncomplete,
                    UseOnlyWhileCheckingForNewArticleGroups = m.UseOnlyWhileCheckingForNewArticleGroups,
                })
                .ToArray(),
            DoNotAddOthers = information.DoNotAddOthers,
            EnvironmentInfo = mapToApiModel(information.EnvironmentInfo),
        };
    }

    /// <summary>
    /// Null in, null out. Otherwise all twelve environment properties, including license and
    /// machine identifiers, are copied unchanged.
    /// </summary>
    private static ArticleGroupEnvironmentInfoApiModel? mapToApiModel(
        SafeApplicationEnvironmentInformation? information)
    {
        if (information != null)
        {
            return new ArticleGroupEnvironmentInfoApiModel()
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
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Null stays null and an empty array gives an empty array. The order of key/value pairs is
    /// kept.
    /// </summary>
    private static ArticleGroupInfoValueApiModel[]? mapToApiModels(
        InfoValue[]? informations)
    {
        if (informations == null)
            return null;

        return informations
            .Select(m => new ArticleGroupInfoValueApiModel()
            {
                Key = m.Key,
                Value = m.Value,
            })
            .ToArray();
    }

    /// <summary>
    /// The reverse direction of the request mapping: a null ArticleGroupResults stays null, and
    /// ContentBytes is assigned by reference, so result and response share the same byte array.
    /// </summary>
    private static OnlineArticleGroupLibraryDownloadArticleGroupResult mapToSoapModel(
        ArticleGroupDownloadResponseApiModel result)
    {
        return new OnlineArticleGroupLibraryDownloadArticleGroupResult()
        {
            AdditionalInfos = mapToSoapModels(result.AdditionalInfos),
            ArticleGroupResults = result.ArticleGroupResults?
                .Select(m => new OnlineArticleGroupLibrarySingleArticleGroupResult()
                {
                    AdditionalInfos = mapToSoapModels(m.AdditionalInfos),
                    ArticleGroupID = m.ArticleGroupID,
                    ContentBytes = m.ContentBytes,
                    ContentFolderName = m.ContentFolderName,
                    DirectDownloadFromUrl = m.DirectDownloadFromUrl,
                    IsVersionNumber = m.IsVersionNumber,
                    NotAllowedToSelectArticleGroup = m.NotAllowedToSelectArticleGroup,
                    YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                })
                .ToArray(),
        };
    }

    /// <summary>
    /// The same null-preserving, order-keeping key/value conversion as mapToApiModels, from API
    /// models back to InfoValue.
    /// </summary>
    private static InfoValue[]? mapToSoapModels(ArticleGroupInfoValueApiModel[]? models)
    {
        if (models == null)
            return null;

        return models
            .Select(m => new InfoValue()
            {
                Key = m.Key,
                Value = m.Value,
            })
            .ToArray();
    }

    private static ArticleGroupsRestApiManager createManager()
    {
        return new ArticleGroupsRestApiManager(createServerInformation());
    }

    /// <summary>
    /// WebServiceManager.Current is read at each call, not cached.
    /// </summary>
    private static ServerInformation createServerInformation()
    {
        return new ServerInformation()
        {
            Proxy = WebServiceManager.Current.WebProxy,
            LoggingSink = new LoggingSink(),
        };
    }

    /// <summary>
    /// Routes the REST layer's info, warning and error messages to Trace at the matching level.
    /// They reach whichever Trace listeners the process has configured.
    /// </summary>
    private sealed class LoggingSink : ISimpleLoggingSink
    {
        public void LogInfo(string message)
        {
            Diag.TraceInformation(message);
        }

        public void LogWarn(string message)
        {
            Diag.TraceWarning(message);
        }

        public void LogError(string message)
        {
            Diag.TraceError(message);
        }
    }
}
