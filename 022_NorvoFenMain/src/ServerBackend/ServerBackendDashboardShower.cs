/*
 * Opens a page on the project's server backend after signing in: the dashboard, the backup
 * dashboard or the credentials download, depending on Mode. ShowDashboardAsync first checks that a
 * project is loaded and that the internet and proxy are reachable. It then runs authentication as
 * a cancellable long-progress task. That task's worker writes either the result or the exception
 * into locals that the method reads afterwards. The method then stops quietly, shows an error
 * through ServerBackendUIHelper, or opens the URL the server returned. The private helpers pick
 * the German message text for each mode and decide whether an error looks like a missing backend
 * (HTTP 404).
 */
using System.Windows.Forms;
using System.Net;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core.WinForms.MessageBoxExtensions;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.ServerBackend.RemoteWebApi;
using NorvoFen.RuntimeBusinessLogic.ServerBackend.RemoteWebApiModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.ServerBackend;

public static class ServerBackendDashboardShower
{
    public enum Mode
    {
        Dashboard,
        Backup,
        DownloadCredentials
    }

    /// <summary>
    /// runLongProgressAsync lets a caller supply its own progress runner. When it is null,
    /// ShellLongProgressRunner.RunAsync is called with the same worker, text and cancel flag.
    /// </summary>
    public static async Task ShowDashboardAsync(
        ServerBackendDashboardShower.Mode mode,
        Func<Func<CancellationToken, Task>, string, bool, Task<ShellLongProgressResult>>? runLongProgressAsync = null)
    {
        var window = MainHost.GetIntelligentActiveForm();

        // This is checked before any network work. The message is owned by the active form, and
        // nothing else runs.
        if (!MainHost.Instance.Project.IsLoaded)
        {
            MainHost.Instance.MessageBoxShow(window, getProjectRequiredText(mode), RuntimeBaseConfiguration.ApplicationTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Information);

            return;
        }

        string internetRequiredText = mode switch
        {
            ServerBackendDashboardShower.Mode.Dashboard => "Für die Anzeige des Server-Dashboards müssen Sie mit dem Internet verbunden sein.",
            ServerBackendDashboardShower.Mode.Backup => "Für die Anzeige des Server-Backup-Dashboards müssen Sie mit dem Internet verbunden sein.",
            ServerBackendDashboardShower.Mode.DownloadCredentials => "Sie müssen mit dem Internet verbunden sein.",
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
        };

        // Both checks receive the mode-specific text and run before the wait cursor and the
        // progress runner are set up.
        InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(internetRequiredText);
        ProxyEnsurer.EnsureProxyConnected(internetRequiredText);
        
        // The worker lambda writes these locals, and the method reads them after the runner
        // returns. Authenticate either returns or throws, so at most one of authenticateModel and
        // exception is set.
        bool cancelled = false;
        Exception? exception = null;
        ServerBackendRemoteWebApiAuthenticationResultModel? authenticateModel = null;

        using (new WaitCursor(window))
        {
            var shellLongProgressResult = await (runLongProgressAsync ?? ((worker, text, canCancel)
                    => ShellLongProgressRunner.RunAsync(worker, text, canCancel)))(
                ct =>
                {
                    var webProject = MainHost.Instance.Project;
                    var remoteCaller = new ServerBackendWebApiCaller(
                        new ServerBackendWebApiCallerInformation
                        {
                            Cancelable = ct.ToCancelable(),
                            Project = webProject!,
                            ServerBackendWebApiCallingExecutor = WebServiceManager.Current
                        }
                    );

                    try
                    {
                        // Authenticate is called synchronously inside the worker, which then
                        // returns an already completed task.
                        authenticateModel = remoteCaller.Authenticate();
                    }
                    catch (Exception ex)
                        when (ex is not OperationCanceledException)
                    {
                        // Any failure other than cancellation is kept for display after the
                        // progress ends instead of propagating. An OperationCanceledException
                        // leaves the worker and is handled by the runner.
                        exception = ex;
                    }

                    return Task.CompletedTask;
                },
                "Anmelden am Server…",
                true);

            // Only the cancel flag is taken from the runner's result; success is judged from the
            // captured locals.
            cancelled = shellLongProgressResult.WasCancelled;
        }

        // This covers cancellation, or Authenticate returning null without throwing; in both cases
        // the method stops without any message.
        if (cancelled || (authenticateModel is null && exception is null))
        {
            return;
        }

        if (exception is not null)
        {
            ServerBackendUIHelper.CoreShowExceptionInfo(
                getExceptionText(mode, exception),
                window, exception);

            return;
        }

        // Dashboard and Backup both open the same Url from the authentication result; only
        // DownloadCredentials uses DownloadCredentialsUrl.
        string url = mode switch
        {
            ServerBackendDashboardShower.Mode.Dashboard => authenticateModel!.Url,
            ServerBackendDashboardShower.Mode.Backup => authenticateModel!.Url,
            ServerBackendDashboardShower.Mode.DownloadCredentials => authenticateModel!.DownloadCredentialsUrl,
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
        };

        MainHost.Instance.ShellExecute(url);
    }

    private static string getProjectRequiredText(ServerBackendDashboardShower.Mode mode)
    {
        return mode switch
        {
            ServerBackendDashboardShower.Mode.Dashboard 
                => "Für die Anzeige des Server-Dashboards muss ein Projekt geladen sein.",
            ServerBackendDashboardShower.Mode.Backup
                => "Für die Anzeige des Server-Backup-Dashboards muss ein Projekt geladen sein.",
            ServerBackendDashboardShower.Mode.DownloadCredentials
                => "Für das Server-Backend muss ein Projekt geladen sein.",
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
        };
    }

    /// <summary>
    /// Builds the error text. A 404-like failure gets the "available only after publishing" text on
    /// its own. Any other failure gets the could-not-open text, a line introducing the server's
    /// error, and then the trimmed exception message, or a hint to use Details when that message is
    /// blank.
    /// </summary>
    private static string getExceptionText(
        ServerBackendDashboardShower.Mode mode,
        Exception exception)
    {
        if (isLikelyServerBackendMissing(exception))
        {
            return getUnavailableText(mode);
        }

        // For example, a message of "  Timeout  " is appended as "Timeout" after the blank line
        // and the introductory line.
        string? exceptionMessage = string.IsNullOrWhiteSpace(exception.Message)
            ? "Weitere technische Details finden Sie über \"Details\"."
            : exception.Message.Trim();

        return getCouldNotOpenText(mode) +
               "\r\n\r\nDer Server hat beim Anmelden folgenden Fehler gemeldet:\r\n" +
               exceptionMessage;
    }

    private static string getUnavailableText(
        ServerBackendDashboardShower.Mode mode)
    {
        return mode switch
        {
            ServerBackendDashboardShower.Mode.Dashboard
                => "Das Server-Dashboard steht erst nach der Veröffentlichung zur Verfügung.",
            ServerBackendDashboardShower.Mode.Backup
                => "Das Server-Backup-Dashboard steht erst nach der Veröffentlichung zur Verfügung.",
            ServerBackendDashboardShower.Mode.DownloadCredentials
                => "Das Server-Backend steht erst nach der Veröffentlichung zur Verfügung.",
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
        };
    }

    private static string getCouldNotOpenText(
        ServerBackendDashboardShower.Mode mode)
    {
        return mode switch
        {
            ServerBackendDashboardShower.Mode.Dashboard
                => "Das Server-Dashboard konnte nicht geöffnet werden.",
            ServerBackendDashboardShower.Mode.Backup
                => "Das Server-Backup-Dashboard konnte nicht geöffnet werden.",
            ServerBackendDashboardShower.Mode.DownloadCredentials
                => "Das Server-Backend konnte nicht geöffnet werden.",
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
        };
    }

    /// <summary>
    /// A WebException found through TryGetException counts at once if its response is an
    /// HttpWebResponse with status 404. Otherwise the exception's message text is searched.
    /// </summary>
    private static bool isLikelyServerBackendMissing(Exception exception)
    {
        var webException = exception.TryGetException<WebException>();
        if (webException?.Response is HttpWebResponse httpWebResponse)
        {
            if (httpWebResponse.StatusCode == HttpStatusCode.NotFound)
            {
                return true;
            }
        }

        string message = exception.GetMessageIntelligent();

        // This is a case-insensitive substring match, so any message that contains "404" or "not
        // found" anywhere returns true. For example, "Error 404 for /api" matches.
        return message.Contains("404", StringComparison.OrdinalIgnoreCase)
               || message.Contains("Not Found", StringComparison.OrdinalIgnoreCase);
    }
}
