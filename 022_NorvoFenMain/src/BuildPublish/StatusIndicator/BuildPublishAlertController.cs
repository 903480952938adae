/*
 * Maps a build/publish alert kind to a fixed entry and shows it on the main window as a notify bar
 * or as a toast, unless the host runs with a nonblocking GUI. CheckShowAlert looks the kind up in
 * _alertInfos. It uses the notify bar when ShowAsNotifyBar is set, and otherwise shows a toast
 * only when the persisted user setting allows it. Both paths defer the work to the host's idle
 * queue. When the queued work runs, the alert is dropped silently if no application context or
 * main form exists yet.
 */
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Extensions;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.Main.UI.Toasts;

namespace NorvoFen.Main.BuildPublish.StatusIndicator;

/// <summary>
/// Describes one alert. ClickText is read only by the notify bar path, while Clickable gates only
/// the toast click.
/// </summary>
internal sealed class AlertInformation
{
    public BuildPublishAlertKind Kind { get; init; }

    public string? Text { get; init; }

    public bool CanDismiss { get; init; }

    public bool Clickable { get; init; }

    public string? ClickText { get; init; }

    public Action? ClickAction { get; init; }

    public bool ShowAsNotifyBar { get; init; }
}

public sealed partial class BuildPublishAlertController
{
    /// <summary>
    /// Backed by user persistent storage: reading passes true as the fallback value, and writing
    /// does nothing when no storage is available.
    /// </summary>
    public static bool ShowOptionalBuildPublishToasts
    {
        get => ConvertHelper.ToBoolean(MainHost.Instance.UserPersistentStorage?.RetrieveValue("ShowOptionalBuildPublishToasts"), true);
        set => MainHost.Instance.UserPersistentStorage?.PersistValue("ShowOptionalBuildPublishToasts", value);
    }

    public void CheckShowAlert(BuildPublishAlertKind alert)
    {
        if (MainHost.Instance.IsNonblockingGui)
            return;

        var ai = this.getAlertInfo(alert);

        // Kinds without an entry in _alertInfos yield null and show nothing.
        if (ai != null)
        {
            // The notify bar path ignores the toast setting, so such alerts appear even when
            // optional toasts are switched off.
            if (ai.ShowAsNotifyBar)
            {
                this.doShowNotifyBar(ai);

                return;
            }

            if (ShowOptionalBuildPublishToasts)
                doShowAlertControl(ai);
        }
    }

    private void doShowNotifyBar(AlertInformation ai)
    {
        MainHost.Instance.IdleQueueProcessor.Add("ShowNotifyBar", () =>
        {
            var appContext = MainHost.Instance.ApplicationContext;
            if (appContext == null)
                return;

            var mainForm = appContext.MainForm;
            if (mainForm == null)
                return;

            // The right link wraps the synchronous ClickAction in an already completed task, and
            // the bar is tagged with the alert kind.
            mainForm.ShowNotifyBar(new NotifyBarShowInfo
            {
                CssInfo = NotifyBarKnownCssInfos.Info,
                Text = ai.Text,
                ShowCloseButton = ai.CanDismiss,
                RightLinkClick = ai.ClickAction == null ? null! : () =>
                {
                    ai.ClickAction.Invoke();
                    return Task.CompletedTask;
                },
                RightLinkTitle = ai.ClickText,
                Tag = ai.Kind
            });
        });
    }

    private static void doShowAlertControl(AlertInformation alertInfo)
    {
        MainHost.Instance.IdleQueueProcessor.Add("ShowToast.", () =>
        {
            var appContext = MainHost.Instance.ApplicationContext;
            if (appContext == null)
                return;

            var mainForm = appContext.MainForm;
            if (mainForm == null)
                return;

            // A click handler is attached only when the entry is Clickable and has an action, so
            // toasts for the two "before" entries do nothing when clicked.
            mainForm.ShowToast(new ToastShowInfo
            {
                Text = alertInfo.Text,
                ClickAction = alertInfo != null && alertInfo.Clickable && alertInfo.ClickAction != null
                    ? () =>
                    {
                        alertInfo.ClickAction.Invoke();
                        return Task.CompletedTask;
                    }
                    : null
            });
        });
    }

    private AlertInformation? getAlertInfo(BuildPublishAlertKind alert)
    {
        // The first match wins, so a later entry with a duplicate kind would never be reached.
        return this._alertInfos.FirstOrDefault(alertInfo => alertInfo.Kind == alert);
    }

    /// <summary>
    /// Only the BackgroundUpdates entry is shown as a notify bar; the other four become toasts, and
    /// each Complete/Simple pair shares text and behaviour.
    /// </summary>
    private readonly AlertInformation[] _alertInfos =
    [
        new()
        {
            Kind = BuildPublishAlertKind.BeforeBuildAndPublishWebsiteComplete,
            Text = "Website wird veröffentlicht",
            CanDismiss = true,
            Clickable = false
        },
        new()
        {
            Kind = BuildPublishAlertKind.BeforeBuildAndPublishWebsiteSimple,
            Text = "Website wird veröffentlicht",
            CanDismiss = true,
            Clickable = false
        },
        new()
        {
            Kind = BuildPublishAlertKind.BackgroundUpdates,
            Text = "Updates wurden erfolgreich installiert",
            CanDismiss = true,
            ShowAsNotifyBar = true,
            Clickable = true,
            ClickText = "Versionsverlauf anzeigen",
            ClickAction = () =>
            {
                // Runs the changelog command through the host's online command path with no
                // argument.
                MainHost.Instance.ExecuteOnlineCommand("ShowChangelog", null);
            }
        },
        new()
        {
            Kind = BuildPublishAlertKind.AfterSuccessBuildAndPublishWebsiteComplete,
            Text = "Erfolgreich veröffentlicht.",
            CanDismiss = true,
            Clickable = true,
            ClickAction = () =>
            {
                // Opens the server preview only if the routed command is currently enabled;
                // otherwise the click has no effect.
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWebsiteServerPreview);
            }
        },
        new()
        {
            Kind = BuildPublishAlertKind.AfterSuccessBuildAndPublishWebsiteSimple,
            Text = "Erfolgreich veröffentlicht.",
            CanDismiss = true,
            Clickable = true,
            ClickAction = () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWebsiteServerPreview);
            }
        }
    ];
}
