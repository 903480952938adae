/*
 * Singleton that switches developer live mode on and off and answers the polling requests of
 * external browsers. Switching is queued on the thread pool unless a synchronous call is asked
 * for. Turning on first turns off, then starts a DeveloperModeFileChangeWatcher for the current
 * project and registers this object as a URL handler on the preview web server. File changes
 * reported through NotifyChanged go to a single FileChangeNotificationHandler, and its reload
 * controller also serves the need-refresh URL.
 */
#nullable enable

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;
using NorvoFen.Main.Layout.DeveloperMode.Helper;
using NorvoFen.Main.Preview.InternalWebServer;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.Main.RightPreviewing.InternalAndExternalPreviewWebServer;

namespace NorvoFen.Main.Layout.DeveloperMode;

internal class DeveloperModeMainManager : IPreviewWebServerUrlHandler
{
    /// <summary>
    /// One handler lives as long as the singleton, so its reload state survives turning the mode
    /// off and on.
    /// </summary>
    private readonly DirtyCalculation.FileChangeNotificationHandler _notificationHandler = new();

    /// <summary>
    /// While true, reload triggers are ignored and IntelligentActivateAppropriateMode turns the
    /// mode off even when the switch is on.
    /// </summary>
    public bool PauseAllWatchers { get; set; }

    private DeveloperModeFileChangeWatcher? _changeWatcher;

    #region singleton

    private DeveloperModeMainManager()
    {

    }

    private static readonly Lazy<DeveloperModeMainManager> PrivateInstance = new(() => new DeveloperModeMainManager());

    public static DeveloperModeMainManager Instance => PrivateInstance.Value;

    #endregion singleton

    public void TriggerExternalBrowsersToReload()
    {
        if (PauseAllWatchers || !DeveloperModeSwitchController.IsDeveloperModeActive) return;

        _notificationHandler.ExternalBrowserReloadController.SetNeedReload();
    }

    public bool IntelligentActivateAppropriateMode(bool isExplicitely)
    {
        // The returned value is decided at once, while the actual switch runs later on the thread
        // pool.
        if (!PauseAllWatchers && DeveloperModeSwitchController.IsDeveloperModeActive)
        {
            ThreadPoolManager.Instance.QueueWorkItem("Turning developer mode on.", a => turnOnDeveloperMode());
            return true;
        }
        else
        {
            ThreadPoolManager.Instance.QueueWorkItem("Turning developer mode off.", a => turnOffDeveloperMode());
            return false;
        }
    }

    public void Shutdown(bool synchronous = false)
    {
        if (synchronous)
        {
            turnOffDeveloperMode();
        }
        else
        {
            ThreadPoolManager.Instance.QueueWorkItem($"Turning developer mode off during shutdown.", a => turnOffDeveloperMode());
        }
    }

    public void ReBindIfRunning(bool synchronous = false)
    {
        // Does nothing while the switch is off; otherwise the watcher is torn down and recreated,
        // so it is bound to the project that MainHost holds now.
        if (DeveloperModeSwitchController.IsDeveloperModeActive)
        {
            if (synchronous)
            {
                turnOffDeveloperMode();
                turnOnDeveloperMode();
            }
            else
            {
                ThreadPoolManager.Instance.QueueWorkItem($"Rebinding developer mode.", a =>
                {
                    turnOffDeveloperMode();
                    turnOnDeveloperMode();
                });
            }
        }    
    }

    private void turnOnDeveloperMode()
    {
        // Turning off first keeps a single watcher and a single handler registration, even when
        // this runs twice in a row.
        this.turnOffDeveloperMode();
        this._changeWatcher = new DeveloperModeFileChangeWatcher(this, MainHost.Instance.Project);
        this._changeWatcher.Start();
        MainHost.Instance.PreviewWebServer.AddUrlHandler(this);
    }

    private void turnOffDeveloperMode()
    {
        if (this._changeWatcher != null)
        {
            this._changeWatcher.Shutdown();
            this._changeWatcher = null;
        }
        MainHost.Instance.PreviewWebServer.RemoveUrlHandler(this);
    }

    internal void NotifyChanged(FileChangedNotifyInfo info)
    {
        var ch = this._notificationHandler;
        ch.NotifyChanged(info, MainHost.Instance.Project);
    }



    bool IPreviewWebServerUrlHandler.CheckWantProcess(string urlAbsolute, HttpServer.IHttpRequest request, HttpServer.IHttpResponse response)
    {
        if (urlAbsolute.StartsWith("/developer-mode/need-refresh"))
        {
            var uniqueUrl = extractBrowserUnique(urlAbsolute, "/developer-mode/need-refresh");
            var hash = extractUrlHash(urlAbsolute, "/developer-mode/need-refresh");

            // The flag is read before the reset is queued, so a browser told true gets false on
            // its next poll unless a new change sets it again; an unknown browser is registered by
            // this call.
            bool ns = this._notificationHandler.ExternalBrowserReloadController.GetNeedReload(uniqueUrl);
            PreviewWebServer.SendText(response, ns ? "true" : "false");

            this._notificationHandler.ExternalBrowserReloadController.MarkNeedReloadAsFalse(uniqueUrl, hash);

            return true;
        }
        else
        {
            return false;
        }
    }

    private static string extractBrowserUnique(string urlAbsolute, string prefix)
    {
        // Example: '/developer-mode/need-refresh/abc/123' leaves 'abc/123' once the prefix and
        // outer slashes are cut, giving 'abc' here and 123 in extractUrlHash; a missing second
        // segment passes an empty string to ConvertHelper.ToInt32.
        string part = urlAbsolute.Substring(prefix.Length).Trim('/');
        var coll = part.Split('/');
        if (coll.Length == 0) return string.Empty;
        return coll[0];
    }

    private static int extractUrlHash(string urlAbsolute, string prefix)
    {
        string part = urlAbsolute.Substring(prefix.Length).Trim('/');
        var coll = part.Split('/');
        return ConvertHelper.ToInt32(coll.Length > 1 ? coll[1] : string.Empty);
    }
}
