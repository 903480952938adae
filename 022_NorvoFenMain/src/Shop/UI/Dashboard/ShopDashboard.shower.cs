/*
 * Signs in to the shop backend web API and turns the outcome into a result object. It also maps a
 * Mode to either its "not yet available" text or the matching URL from the authentication model.
 * Authenticate builds the caller information from the host's shop context and the current web
 * service manager. Cancellation is reported through WasCancelled, and any other exception inside
 * the try block is logged and returned in the result. A successful call returns whatever token the
 * caller produced, which can be null.
 */
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApiModels;

namespace NorvoFen.Main.Shop.UI.Dashboard;

public static partial class ShopDashboardShower
{
    public static ShopDashboardAuthenticationResult Authenticate(Cancelable? cancelable = null)
    {
        // This runs before the try block, so an exception here propagates to the caller instead of
        // being wrapped into a result.
        MainHost.Instance.ApplyCulture();

        try
        {
            RuntimeBusinessLogic.Shop.Infrastructure.ShopContext shopContext = MainHost.Instance.ShopContext;

            ShopBackendWebApiCallerInformation information = new ShopBackendWebApiCallerInformation()
            {
                Cancelable = cancelable ?? new Cancelable(_ => default(CancelMode)),
                Project = shopContext,
                ShopWebApiCallingExecutor = WebAccess.WebServiceManager.Current,
                LocalWebServerEnvironment = MainHost.Instance,
            };

            ShopBackendWebApiCaller caller = new ShopBackendWebApiCaller(information);
            ShopRemoteWebApiAuthenticationModel? token = caller.Authenticate();

            return new ShopDashboardAuthenticationResult(token, null, false);
        }
        catch (OperationCanceledException)
        {
            // A cancelled sign-in carries neither a token nor an exception, only the cancelled
            // flag.
            return new ShopDashboardAuthenticationResult(null, null, true);
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex);
            return new ShopDashboardAuthenticationResult(null, ex, false);
        }
    }

    public enum Mode
    {
        Dashboard,
        StockManagement
    }

    /// <summary>
    /// Undefined values such as (Mode)5 throw ArgumentOutOfRangeException.
    /// </summary>
    public static string GetUnavailableText(Mode mode)
    {
        return mode switch
        {
            Mode.Dashboard => "Das Dashboard steht erst nach der Veröffentlichung zur Verfügung.",
            Mode.StockManagement => "Die Lagerverwaltung steht erst nach der Veröffentlichung zur Verfügung.",
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null),
        };
    }

    /// <summary>
    /// Yields null when the token is null, and only the URL that belongs to the given mode is read.
    /// </summary>
    public static string GetUrl(Mode mode, ShopRemoteWebApiAuthenticationModel? token)
    {
        return mode switch
        {
            Mode.Dashboard => token?.DashboardUrl,
            Mode.StockManagement => token?.StockManagementOverviewUrl,
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null),
        };
    }
}
