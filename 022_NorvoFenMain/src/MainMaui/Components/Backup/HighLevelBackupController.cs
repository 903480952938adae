/*
 * Offers a backup through a notification bar in the main window when the scheduled settings say
 * one is due, and then carries out the user's choice. CheckCreateBackup checks the settings and
 * the current user, then queues the bar on the idle queue. The bar's configure link opens the
 * configuration modal through the web view message channel. Its button runs the scheduled backup
 * inside a progress GUI and reports the outcome with a toast. Every path uses one bar identifier,
 * so any of them can hide the bar.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.Main.MainMaui.Components.NotifyBars;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.MainMaui.MainWindow.Extensions;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.Progress;

namespace NorvoFen.Main.MainMaui.Components.Backup;

/// <summary>
/// Controller für einen BackupNotifyBar
/// </summary>
internal sealed class HighLevelBackupController
{
    /// <summary>
    /// These are captured at construction. The backup button uses these environments and this
    /// project, while the configure path rebuilds its settings from MainHost's current project.
    /// </summary>
    private IToastService Toast;
    private IBackupEnvironment BackupEnvironment;
    private IPhpCheckEnvironment PhpCheckEnvironment;
    private WebProject Project;
    
    public HighLevelBackupController(
        IToastService toast,
        IBackupEnvironment backupEnvironment,
        IPhpCheckEnvironment phpCheckEnvironment,
        WebProject project)
    {
        this.Toast = toast;
        this.BackupEnvironment = backupEnvironment;
        this.PhpCheckEnvironment = phpCheckEnvironment;
        this.Project = project;
    }

    // ReSharper disable once InconsistentNaming
    private const string UniqueBackupBarId = "Backup-6bbd05a9383249c4b14a91806c26919d";

    /// <summary>
    /// Does nothing when there is no application context or main form.
    /// </summary>
    public void HideBackupNotificationBar()
    {
        var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
        mainForm?.HideNotifyBar(UniqueBackupBarId);
    }

    /// <summary>
    /// The bar is offered only when three conditions hold: the GUI is not in non-blocking mode, the
    /// settings report that a scheduled backup is due now, and the project's current user is an
    /// administrator. A missing user counts as not an administrator.
    /// </summary>
    public void CheckCreateBackup()
    {
        var bs = new ProjectBackupSettings(this.Project, this.BackupEnvironment);
        if (!MainHost.Instance.IsNonblockingGui && bs.ShouldCreateScheduledBackupNow)
        {
            var user = Project.SettingsGeneral.CurrentUser;
            if (user?.IsAdministrator ?? false)
            {
                // The bar is shown later from the idle queue. The project is checked again there
                // because it may have been unloaded in the meantime.
                MainHost.Instance.IdleQueueProcessor.Add("CheckCreateBackup", () =>
                {
                    if (!MainHost.Instance.Project.IsLoaded)
                    {
                        return;
                    }
                    var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
                    mainForm?.ShowNotifyBar(new()
                    {
                        UniqueID = UniqueBackupBarId,
                        CssInfo = NotifyBarKnownCssInfos.Backup,
                        Text = "Möchten Sie jetzt ein Backup erstellen?",
                        ShowCloseButton = true,
                        
                        RightLinkTitle = "Konfigurieren",
                        RightLinkClick = () =>
                        {
                            // Each handler first checks whether this project is still loaded. If
                            // it is not, the handler hides the bar and returns without doing
                            // anything else.
                            if (!this.Project.IsLoaded)
                            {
                                var mf = MainHost.Instance.ApplicationContext?.MainForm;
                                mf?.HideNotifyBar(UniqueBackupBarId);
                                return Task.CompletedTask;
                            }
                            // Records whether scheduled backups were wanted before the dialog
                            // opens. The bar is then hidden only when a confirmed dialog turns
                            // them from on to off.
                            var before = bs.WantScheduledBackup;
                            MainHost.Instance.IdleQueueProcessor.AddAsync("Configure Backup.", async () =>
                            {
                                var mf = MainHost.Instance.ApplicationContext?.MainForm;
                                if (mf != null)
                                {
                                    // The modal belongs to the web UI, so the work is sent as a
                                    // message. It then runs with the MainIndex component's modal
                                    // service.
                                    await mf.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel()
                                    {
                                        Action = async (MainIndex main) =>
                                        {
                                            if (await BackupUIController.ConfigureBackups(main.Modal))
                                            {
                                                // After a confirmed dialog the settings are read
                                                // again so the comparison uses current values.
                                                // Because bs is a captured variable, later clicks
                                                // also see the new object.
                                                bs = new ProjectBackupSettings(
                                                    MainHost.Instance.Project,
                                                    MainHost.Instance);
                                                if (!bs.WantScheduledBackup && before)
                                                {
                                                    mf.HideNotifyBar(UniqueBackupBarId);
                                                }
                                            }
                                        },
                                    });
                                }
                            });
                            return Task.CompletedTask;
                        },
                        
                        Button1Title = "Jetzt Backup erstellen",
                        Button1Click = () =>
                        {
                            if (!this.Project.IsLoaded)
                            {
                                var mf = MainHost.Instance.ApplicationContext?.MainForm;
                                mf?.HideNotifyBar(UniqueBackupBarId);
                                return Task.CompletedTask;
                            }
                            // A backup is refused while a build or publish is not idle. The user
                            // gets a warning box and the bar is hidden.
                            if (!BuildPublishUIController.Instance.IsIdle)
                            {
                                MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation()
                                {
                                    Owner = MainHost.GetIntelligentActiveForm(),
                                    Text = "Backup ist während des Erstellen oder Veröffentlichen nicht möglich.",
                                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                                    Buttons = MessageBoxButtons.OK,
                                    Icon = MessageBoxIcon.Warning
                                });
                                var mf = MainHost.Instance.ApplicationContext?.MainForm;
                                mf?.HideNotifyBar(UniqueBackupBarId);
                                return Task.CompletedTask;
                            }
                            // The worker writes these flags and they are read after the progress
                            // GUI. success stays false if the project has been unloaded or the
                            // work is cancelled before the backup returns.
                            var success = false;
                            var didLocalCloudBackup = false;
                            var progressGui = new BackgroundWorkerLongProgressGuiParameters();
                            progressGui.Worker = (sender, _) =>
                            {
                                // BackgroundWorker runs this delegate on a pool thread, so the
                                // application culture is applied there before any work.
                                MainHost.Instance.ApplyCulture();

                                var worker = (BackgroundWorker)sender;
                                try
                                {
                                    if (this.Project.IsLoaded)
                                    {
                                        var controller = new ProjectBackupController(this.Project, this.BackupEnvironment, this.PhpCheckEnvironment);
                                        var r = controller.CreateScheduledBackup(worker.GetCancelable());
                                        didLocalCloudBackup = r.DidLocalCloudBackup;
                                        success = true;
                                    }
                                    else
                                    {
                                        success = false;
                                    }
                                }
                                catch (OperationCanceledException)
                                {
                                }
                                catch (Exception err)
                                {
                                    // Cancellation is swallowed and leaves success unchanged. This
                                    // covers OperationCanceledException and any exception that
                                    // IsOperationCanceledException recognizes. All other errors
                                    // are rethrown.
                                    if (!err.IsOperationCanceledException())
                                    {
                                        throw;
                                    }
                                }

                                return Task.CompletedTask;
                            };
                            progressGui.RunWorkerCompleted = (_, args) =>
                            {
                                // On completion, errors that are not cancellations are rethrown. A
                                // cancellation error, or a run marked cancelled, forces success to
                                // false even if the worker had already set it.
                                if (args.Error != null && !args.Error.IsOperationCanceledException())
                                {
                                    throw args.Error;
                                }

                                if (args.Error != null || args.Cancelled)
                                {
                                    success = false;
                                }
                            };
                            progressGui.Text = Resources.Str_UIBackup_BackupIsBeingCreated;
                            // The user can cancel only at points the backup reports as suitable.
                            progressGui.CancellationMode = BackgroundWorkerLongProgressCancellationMode.OnlyWhenIsGoodPoint;
                            // The empty using block constructs and then disposes the progress GUI.
                            // The flags are read right after it, so the code relies on the work
                            // having finished by then.
                            using (new BackgroundWorkerLongProgressGui(progressGui))
                            {
                            }

                            if (success)
                            {
                                // One of two resource messages is shown, chosen by whether the
                                // backup result reports a local cloud backup.
                                Toast.ShowSuccess(didLocalCloudBackup ? Resources.BackupSuccess : Resources.BackupSuccessNeedCloud);
                            }

                            // The bar is hidden after the run whether or not the backup succeeded.
                            var mf2 = MainHost.Instance.ApplicationContext?.MainForm;
                            mf2?.HideNotifyBar(UniqueBackupBarId);
                            return Task.CompletedTask;
                        },
                    });
                });
            }
        }
    }
}
