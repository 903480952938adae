/*
 * Provides one lazily created controller whose model collects build/publish log output and is
 * shown in a modal of the web-based main window. ShowIntelligent refreshes the disk-logging flag
 * from the project settings and marks the model visible. It then relies on an already open modal,
 * or falls back to a message box with the log text when no main form exists. Otherwise it queues a
 * request for the main window to open the modal.
 */
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.UI.StatusIndicator;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.UI.Main;
using Blazored.Modal.Services;
using System.Windows.Forms;

namespace NorvoFen.Main.BuildPublish.StatusIndicator;

public sealed class BuildPublishLogWindowController
{
    private static readonly Lazy<BuildPublishLogWindowController> CurrentLazy = new(() =>
    {
        var controller = new BuildPublishLogWindowController();
        return controller;
    });

    /// <summary>
    /// Lazy&lt;T&gt; creates the instance thread-safely by default, so all callers share one
    /// controller and one model.
    /// </summary>
    public static BuildPublishLogWindowController Current => CurrentLazy.Value;

    public NorvoFen.Main.BuildPublish.UI.StatusIndicator.BuildPublishLogWindowModel Model { get; } = new();
    /// <summary>
    /// The same object as Model, handed to log producers.
    /// </summary>
    public ILogTarget LogTarget => Model;

    public int ProgressMaximum { get; set; }

    public int ProgressMinimum { get; set; }

    public bool IsVisible => Model.IsVisible;

    public void SetAverageTransferRate(string averageTransferRate)
    {
        Model.SetAverageTransferRate(averageTransferRate);
    }

    /// <summary>
    /// Re-reads WantWriteLogToDisk from the project settings before raising Changed, so listeners
    /// see the current flag.
    /// </summary>
    public void NotifyError()
    {
        Model.WantWriteLogToDisk = MainHost.Instance.Project.SettingsGeneral.WantWriteLogFile;
        Model.NotifyChanged();
    }

    public bool CheckIsVisibleAndActivate()
    {
        // Returns false without showing anything when the log is hidden.
        if (!Model.IsVisible)
            return false;

        ShowIntelligent(true);
        return true;
    }

    public void ShowIntelligent(bool wantTopMost)
    {
        Model.WantWriteLogToDisk = MainHost.Instance.Project.SettingsGeneral.WantWriteLogFile;
        Model.Show();

        // An open modal already receives Changed, so the Show call above is enough to refresh it.
        if (Model.IsModalOpen)
            return;

        MainShellForm? mainForm =
            MainHost.Instance.ApplicationContext?.MainForm;

        if (mainForm == null)
        {
            MainHost.Instance.MessageBoxShow(
                MainHost.GetIntelligentActiveForm() as IWin32Window,
                Model.Text,
                "Protokoll",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return;
        }

        // Opening the modal is queued on the idle queue and sent as an async message to the web
        // view side, where ShowBuildPublishLogWindowComponent runs with the shared model.
        MainHost.Instance.IdleQueueProcessor.AddAsync(
            "Protokoll anzeigen.",
            async () =>
            {
                await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms
                    .InvokeAsync(new Shell.MainWindow.WebViewScriptCommunication.Models.AsyncActionMessageFromWinFormsModel
                    {
                        Description = "Protokoll anzeigen.",
                        Action = async main => await main.Modal.ShowBuildPublishLogWindowComponent(Model)
                    });
            });
    }
}
