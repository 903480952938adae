/*
 * Offers a scheduled project backup through a closable notification bar in the main window.
 * CheckCreateBackup reads the project's backup settings. When the GUI is not nonblocking, a
 * scheduled backup is due and the current user is an administrator, it queues an idle-time item
 * that shows the bar. The bar's configure link opens the backup configuration dialog through the
 * web view's async action channel. Its button runs a scheduled backup under a long-progress runner
 * and reports the result as a toast. Every path uses the same fixed bar ID, so
 * HideBackupNotificationBar and each handler close the one bar this class shows.
 */
using System;
using System.Threading;
using Blazored.Toast.Services;
using NorvoFen.BackendRuntime.Backup;
using NorvoFen.BackendRuntime.Webbing;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.Logic.Backup;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Extensions;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Backup
{
    // Controller that is used from BlazorBasedMainForm in a very high level, when there is
    // no dedicated subprogram as UIBackup.
    internal sealed class HighLevelBackupController
    {
        /// <summary>
        /// Fixed ID shared by showing and every hiding call; changing it in one place only would
        /// leave the bar open.
        /// </summary>
        private const string UniqueBackupBarId = "Backup-6bbd05a9383249c4b14a91806c26919d";
        /// <summary>
        /// Used only by the backup button handler to report success after the backup finishes.
        /// </summary>
        private IToastService toast;
        /// <summary>
        /// This environment and the PHP check environment below are passed unchanged to
        /// ProjectBackupController when the button runs a backup.
        /// </summary>
        private IBackupEnvironment backupEnvironment;
        private IPhpCheckEnvironment phpCheckEnvironment;
        /// <summary>
        /// The project captured at construction. The button handler checks this instance's
        /// IsLoaded, not MainHost's current project.
        /// </summary>
        private WebProject project;

        public HighLevelBackupController(
            IToastService toast,
            IBackupEnvironment backupEnvironment,
            IPhpCheckEnvironment phpCheckEnvironment,
            WebProject project
            )
        {
            this.toast = toast;
            this.backupEnvironment = backupEnvironment;
            this.phpCheckEnvironment = phpCheckEnvironment;
            this.project = project;
        }

        /// <summary>
        /// Can be called at any time. If the application context or main form is null, the call
        /// does nothing.
        /// </summary>
        public void HideBackupNotificationBar()
        {
            MainHost.Instance.ApplicationContext?.MainForm?.HideNotifyBar(UniqueBackupBarId);
        }

        /// <summary>
        /// Decides whether to offer a scheduled backup now and, if so, queues the bar. It does not
        /// create a backup itself; that only happens when the user presses the bar's button.
        /// </summary>
        public void CheckCreateBackup()
        {
            // BackupNextTime => only for backup at start up.

            // ProjectBackupSettings.ShouldCreateBackupNow => for any points in time.
            ProjectBackupSettings bs = new ProjectBackupSettings(this.project, this.backupEnvironment);
            
            // Not for webview at the moment, because the UI is not so complex, and the logic in the WinForms
            // backup implementation still works.
            if (!MainHost.Instance.IsNonblockingGui && bs.ShouldCreateScheduledBackupNow)
            {
                // A null current user counts as not an administrator, so non-administrators never
                // see the bar.
                if (this.project.SettingsGeneral.CurrentUser?.IsAdministrator ?? false)
                {
                    // Showing the bar is deferred to the idle queue rather than done inline.
                    MainHost.Instance.IdleQueueProcessor.Add(
                        "CheckCreateBackup", delegate
                        {
                            // The project may have been unloaded between queuing and running this
                            // item, so the bar is skipped in that case.
                            if (!MainHost.Instance.Project.IsLoaded)
                            {
                                return;
                            }

                            MainHost.Instance.ApplicationContext?.MainForm?.ShowNotifyBar(
                                new NotifyBarShowInfo()
                                {
                                    UniqueID = UniqueBackupBarId,
                                    CssInfo = NotifyBarKnownCssInfos.Backup,
                                    Text = NorvoFen.Main.Logic.Backup.BackupInformationText.Str,
                                    ShowCloseButton = true,
                                    RightLinkTitle = "Konfigurieren",
                                    RightLinkClick = async delegate
                                    {
                                        MainShellForm? mf0 = MainHost.Instance.ApplicationContext?.MainForm;
                                        // The bar is hidden as soon as the link is clicked, before
                                        // the configuration dialog opens.
                                        mf0?.HideNotifyBar(UniqueBackupBarId);

                                        // Snapshot of the setting before configuration, captured
                                        // by the nested action and compared after the dialog
                                        // closes.
                                        bool before = bs.WantScheduledBackup;

                                        // The dialog is opened through another idle-queue item and
                                        // then forwarded to the web view as an async action. The
                                        // modal is reached through the MainIndex instance that
                                        // action receives.
                                        MainHost.Instance.IdleQueueProcessor.AddAsync(
                                            "Configure Backup.",
                                            async ()=>
                                        {
                                            MainShellForm? mf = MainHost.Instance.ApplicationContext?.MainForm;

                                            if (mf is not null)
                                            {
                                                await mf.Context.Communication.OnAsyncActionMessageFromWinForms
                                                            .InvokeAsync(new AsyncActionMessageFromWinFormsModel()
                                                            {
                                                                Action = async delegate (MainIndex main)
                                                                {
                                                                    // A false result means nothing was changed, so the
                                                                    // settings are not reread.
                                                                    bool r = await BackupUIController.ConfigureBackups(main.Modal);
                                                                    if (r)
                                                                    {
                                                                        // Settings are rebuilt from the host's current
                                                                        // project, with the host itself as the backup
                                                                        // environment, so the value read next reflects what
                                                                        // was just saved.
                                                                        bs = new ProjectBackupSettings(
                                                                            MainHost.Instance.Project,
                                                                            MainHost.Instance
                                                                            );

                                                                        bool now = bs.WantScheduledBackup;

                                                                        // The bar is only hidden again when scheduled
                                                                        // backups were wanted before and are now turned off.
                                                                        // For example, before true and now false hides it;
                                                                        // any other combination leaves it as it is.
                                                                        if (!now && before)
                                                                        {
                                                                            mf.HideNotifyBar(UniqueBackupBarId);
                                                                        }
                                                                    }
                                                                }
                                                            });
                                            }
                                        });
                                    },
                                    Button1Title = NorvoFen.Main.Logic.Backup.CreateScheduledBackupNowButtonText.Str,
                                    Button1Click = async delegate
                                    {
                                        // If the project was unloaded while the bar was showing,
                                        // the bar is closed and no backup runs.
                                        if (!this.project.IsLoaded)
                                        {
                                            MainHost.Instance.ApplicationContext?.MainForm?.HideNotifyBar(UniqueBackupBarId);
                                            return;
                                        }

                                        // A backup is refused while a build or upload is in
                                        // progress. The user gets a warning and the bar is closed
                                        // instead.
                                        if (!BuildPublishUIController.Instance.IsIdle)
                                        {
                                            MainHost.Instance.MessageBoxShow(new MessageBoxComponentInformation()
                                            {
                                                Owner = MainHost.GetIntelligentActiveForm(),
                                                Text = NorvoFen.Main.Logic.Backup.RejectBackupBecauseInUploadOrBuild.Str,
                                                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                                                Buttons = System.Windows.Forms.MessageBoxButtons.OK,
                                                Icon = System.Windows.Forms.MessageBoxIcon.Warning
                                            });

                                            MainHost.Instance.ApplicationContext?.MainForm?.HideNotifyBar(UniqueBackupBarId);


                                            return;
                                        }

                                        // Both flags are set inside the runner's delegate and read
                                        // after it completes.
                                        bool success = false;
                                        bool didLocalCloudBackup = false;

                                        ShellLongProgressResult result = await ShellLongProgressRunner.RunAsync(
                                                async delegate (CancellationToken cancellationToken)
                                                {
                                                    // Attention => not backup because project not loaded.
                                                    if (this.project.IsLoaded)
                                                    {
                                                        // A new controller is built for each click from the
                                                        // fields stored by the constructor.
                                                        ProjectBackupController backup = new ProjectBackupController(
                                                            this.project,
                                                            this.backupEnvironment,
                                                            this.phpCheckEnvironment
                                                            );
                                                        CoreBackupResult res = await backup.CreateScheduledBackupAsync(
                                                            cancellationToken
                                                            );
                                                        // Records whether a local cloud backup happened,
                                                        // which selects the toast text below.
                                                        didLocalCloudBackup = res.DidLocalCloudBackup;
                                                        success = true;
                                                    }
                                                    else
                                                    {
                                                        // The project can unload while the progress runner
                                                        // starts, so loading is checked again inside the
                                                        // delegate.
                                                        success = false;
                                                    }
                                                },
                                                NorvoFen.Main.Properties.Resources.Str_UIBackup_BackupIsBeingCreated
                                            );

                                        // Cancellation overrides the flag even if the backup
                                        // delegate had already set success to true.
                                        if (result.WasCancelled)
                                        {
                                            success = false;
                                        }

                                        // Only a successful backup shows a toast; failures and
                                        // cancellations close the bar silently. For example,
                                        // success true with didLocalCloudBackup false shows the
                                        // need-cloud message.
                                        if (success)
                                        {
                                            toast.ShowSuccess(
                                                didLocalCloudBackup ? Properties.Resources.BackupSuccess : Properties.Resources.BackupSuccessNeedCloud
                                            );
                                        }

                                        // The bar is closed once the run completes, whether it
                                        // succeeded, failed or was cancelled.
                                        MainHost.Instance.ApplicationContext?.MainForm?.HideNotifyBar(UniqueBackupBarId);
                                    }
                                }
                            );
                        }
                    );
                }
            }
        }
    }
}
