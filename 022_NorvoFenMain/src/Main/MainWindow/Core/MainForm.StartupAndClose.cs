/*
 * Handles the main form's part of startup and shutdown. At startup it picks a web project path:
 * the explicitly given path first, then the command-line path, and otherwise it closes the current
 * project. Opening with the splash screen is tied to finding an existing path. A one-shot flag
 * makes an import notification appear once through the idle queue. On closing, a busy
 * build/publish controller causes a confirmation prompt, and processing is then cancelled behind a
 * progress display. After a web project closes, the project is cleared, the database file is
 * copied when requested, UI state is recalculated and the preview's loading panel is hidden.
 */
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Main.RightAreaSection.General;
using NorvoFen.Main.Project.Accounting;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools.Idle;
using NorvoFen.Main.Tools.Splash;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using NorvoFen.RuntimeGui.Progress;

namespace NorvoFen.Main.Main.MainWindow.Core;

public partial class MainForm : DevExpressXtraFormBase, IUICommandRoutingTarget, IIdleQueueProcessor
{
    public BuildPublishUIController BuildPublishUIController { get; private set; }

    /// <summary>
    /// Persisted across program runs under the key "HasEverLoadedAProject". The stored value is
    /// converted with false as the fallback.
    /// </summary>
    private static bool hasEverLoadedAProject
    {
        get =>
            Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(
                Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue("HasEverLoadedAProject"), false);
        set =>
            Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue("HasEverLoadedAProject", value);
    }


    /// <summary>
    /// Created on first access and then reused from _pageUrlLookup.
    /// </summary>
    public PageUrlLookupController PageUrlLookup =>
        _pageUrlLookup ?? (_pageUrlLookup = new PageUrlLookupController(RuntimeBase.ThreadPooling.ThreadPoolManager.Instance));

    /// <summary>
    /// One-shot request flag that checkNotifyImported reads and resets.
    /// </summary>
    private bool WantNotifyImport
    {
        get;
        set;
    }

    private bool showAndHandleStartup()
    {
        ZetaShortPaths.ZspFileOrDirectoryInfo webFileOrFolderPath;
        bool showSplash;
        // First choice is the path held in the form's field, used only if it exists on disk. It is
        // normalized before use.
        if (_fileOrFolderPathToLoadWebProjectFrom != null
            && new ZetaShortPaths.ZspFileOrDirectoryInfo(_fileOrFolderPathToLoadWebProjectFrom).Exists)
        {
            webFileOrFolderPath =
                new ZetaShortPaths.ZspFileOrDirectoryInfo(RuntimeBusinessLogic.Webbing.Projects.WebProjectHelper.NormalizeWebProjectPath(new
                    ZetaShortPaths.ZspFileOrDirectoryInfo(_fileOrFolderPathToLoadWebProjectFrom)));
            showSplash = true;
        }
        else if (RuntimeBase.App.ProducerCommandLineInfo.Current.WebFileOrFolderPath is { } commandLinePath && new ZetaShortPaths.ZspFileOrDirectoryInfo(commandLinePath).Exists)
        {
            webFileOrFolderPath =
                new ZetaShortPaths.ZspFileOrDirectoryInfo(
                    RuntimeBusinessLogic.Webbing.Projects.WebProjectHelper.NormalizeWebProjectPath(
                        RuntimeBase.App.ProducerCommandLineInfo.Current.WebFileOrFolderPath!));
            showSplash = true;
        }
        else
        {
            webFileOrFolderPath = new ZetaShortPaths.ZspFileOrDirectoryInfo(string.Empty);
            showSplash = false;
        }


        // Checked again because normalization may have changed the path.
        if (webFileOrFolderPath.Exists)
        {
            try
            {
                doOpenWebProject(this, webFileOrFolderPath, showSplash, true, null);
            }
            catch (RuntimeBusinessLogic.Upgrading.Core.UpdateProgramRequiredException e)
            {
                Zeta.VoyagerLibrary.Core.Logging.LogCentral.SafeLogWarn(e);
                MainHost.Instance.Project.Close(WaitFinishedInfo.All, false);
            }
        }
        else
        {
            MainHost.Instance.Project.Close(WaitFinishedInfo.All, false);
        }

        // True only when one of the two candidate paths existed, whether or not opening then
        // succeeded.
        return showSplash;
    }

    private void checkNotifyImported()
    {
        if (WantNotifyImport)
        {
            // Reset before enqueueing so repeated calls show the notification only once.
            WantNotifyImport = false;
            MainHost.Instance?.IdleQueueProcessor?.Enqueue(() =>
            {
                ExtendedControls.Core.Specialized.NotifyBar.NotifyBarController.ShowNotificationBar(
                    GetNotifyBarLocationInfo(),
                    new ExtendedControls.Core.Specialized.NotifyBar
                        .NotifyBarContentInformation()
                    {
                        Icon = ExtendedControls.Core.Specialized.NotifyBar.NotifyBarIcon.Question,
                        Text =
                            Resources
                                .SR_WasImportedCorrectly,
                        ShowCloseButton = true,
                        Button1Title =
                            Resources
                                .Str_Yes,
                        Button1Click = (_,
                            e) => { e.WantCloseNotifyBar = true; },
                        Button2Title =
                            Resources
                                .Str_No,
                        Button2Click = (_,
                            e) =>
                        {
                            using (Project.Import.ReportImportForm
                                   reportForm = new Project.Import.ReportImportForm())
                            {
                                reportForm.ShowDialog(this);
                            }

                            e.WantCloseNotifyBar = true;
                        }
                    });
            });
        }
    }

    private void handleBuildPublishMainFormClosing(FormClosingEventArgs e)
    {
        BuildPublishUIController? controller = BuildPublishUIController;
        // The prompt only appears when a controller exists and is busy. With a null or idle
        // controller, closing goes ahead unchanged.
        if (controller is {IsIdle: false})
        {
            DialogResult? clickedButton =
                MainHost.Instance?.MessageBoxShow(this,
                    Resources
                        .SR_CancelProcessing,
                    RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            // The default button is No. If MainHost is null, clickedButton is null, so closing
            // continues and cancellation still runs.
            if (clickedButton == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }


            // The worker blocks in CancelProcessingAndWait and then returns an already completed
            // task.
            BackgroundWorkerLongProgressGuiParameters param =
                new BackgroundWorkerLongProgressGuiParameters
                {
                    Worker = (_,
                        _) =>
                    {
                        BuildPublishUIController.CancelProcessingAndWait(
                            "Hauptfenster wird geschlossen.");
                        return Task.CompletedTask;
                    },
                    Text =
                        Resources
                            .MainForm_mainForm_FormClosing_Cancelling_operation,
                    CancellationMode = BackgroundWorkerLongProgressCancellationMode.Task,
                };
            // The empty using block only creates and disposes the progress GUI with these
            // parameters, so all waiting happens inside that object.
            using (new BackgroundWorkerLongProgressGui(param))
            {
            }
        }
    }

    private void completeCloseWebProject(DirectoryInfo wantCopySdf)
    {
        // The project is cleared before the database file copy, the UI state recalculation and
        // hiding the preview's loading panel. AreaTabControl may be null, and then the panel step
        // is skipped.
        MainHost.Instance?.ClearWebProject(null);
        RuntimeBusinessLogic.Webbing.Projects.Screenshots.WebProjectScreenshotHelper.CheckCopyDbFile(wantCopySdf);
        MainHost.Instance?.CommonUIStateContext.Recalc();
        AreaTabControl?.PreviewControl.HideLoadingPanel();
    }
}
