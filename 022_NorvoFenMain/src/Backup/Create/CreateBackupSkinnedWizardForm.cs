/*
 * Runs a five-page backup wizard whose two input pages collect the choices, then creates the
 * backup on a background worker and shows a success or error page. The welcome and cloud content
 * controls raise events that this form routes to each other and to PerformUpdateUI, and DoUpdateUI
 * sets the footer buttons for whichever page is selected. Pressing Next on the cloud page moves to
 * the progress page and calls doBackup, which gathers both pages' choices into a
 * BackupWorkerInformation and hands it to the worker. The worker's completion handler picks the
 * final page, and closing is refused while the worker is busy.
 */
using System.Threading.Tasks;
using DevExpress.Utils;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.RuntimeGui.MiscControls;
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace NorvoFen.Main.Backup.Create
{
	public partial class CreateBackupSkinnedWizardForm : DevExpressXtraFormBase
	{
		/// <summary>
		/// Set from the controller on the worker thread in createBackupBackgroundWorker_DoWork.
		/// </summary>
		private CoreBackupResult _backupResult;

        #region Constructor

        public CreateBackupSkinnedWizardForm()
		{
			InitializeComponent();

            // The handlers use the content controls and the running host, so they are wired only
            // outside the designer.
            if (DesignModeHelper.IsDesignMode == false)
            {
                welcomeWizardContent.NeedUpdateUI += (a, b) =>
                {
                    PerformUpdateUI();
                };
                cloudWizardContent.NeedUpdateUI += (a, b) =>
                {
                    PerformUpdateUI();
                };
                // The welcome page asks the cloud page to reset its own defaults, so neither page
                // needs a reference to the other.
                welcomeWizardContent.NeedDefaults += (a, b) =>
                {
                    cloudWizardContent.SetDefaults();
                };

                // The welcome page shows its defaults button only when the cloud page reports,
                // through the event args, that it wants it shown.
                welcomeWizardContent.NeedWantDefaultsButtonVisible += (_, e) => {
                    e.ButtonVisible = cloudWizardContent.WantShowDefaultsButton();
                };
            }
        }
        #endregion

        #region FillItemControls
        protected override async Task FillItemToControls()
		{
            await base.FillItemToControls();

            // Both content controls load their own values after the base form has filled its item.
            welcomeWizardContent.FillItemToControls();
            cloudWizardContent.FillItemToControls();
        }
        #endregion

        #region FillControlsItem
        /// <summary>
        /// Runs on closing, so the choices on both pages are written back to the item after the
        /// base class does its part.
        /// </summary>
        protected override async Task FillControlsToItem()
		{
			await base.FillControlsToItem();
            welcomeWizardContent.FillControlsToItem();
            cloudWizardContent.FillControlsToItem();
        }
        #endregion

        #region DoUpdateUI
        public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);

                // Buttons are reset first so each page's changes below start from the defaults
                // rather than from the previous page's state.
                wizardControl.ResetButtons();
                // Pages tagged "hideheader" in the designer, the progress and success pages, are
                // expected to hide the top header panel.
                wizardTopPanel.Visible = wizardControl.SelectedTabPage.WantShowTopWizardPanel();

                if (wizardControl.SelectedTabPage == welcomeWizardPage)
                {
                    welcomeWizardContent.CheckShowHideDefaultsButton();

                    wizardControl.PreviousButton.Visible = false;
                }
                else if (wizardControl.SelectedTabPage == cloudWizardPage)
                {
                    checkShowHideDefaultsButton();

                    wizardControl.NextButton.Text = Resources.CheckHyperlinksForm_DoUpdateUI_Start;
                    // On the cloud page Next starts the backup, so it is relabelled and enabled
                    // only while the cloud page reports its input complete.
                    wizardControl.NextButton.Enabled = cloudWizardContent.CanNext();
                }
                else if (wizardControl.SelectedTabPage == progressWizardPage)
                {
                    wizardControl.PreviousButton.Visible = false;
                    wizardControl.NextButton.Visible = false;
                }
                else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
                {
                    // The error page has no following page; Previous stays available and leads
                    // back to the cloud page.
                    wizardControl.NextButton.Enabled = false;
                }
                else if (wizardControl.SelectedTabPage == successWizardPage)
                {
                    wizardControl.PreviousButton.Visible = false;
                    wizardControl.NextButton.Visible = false;
                    wizardControl.CancelButton.Text = Resources.SR_WebProjectCreateWizardForm_Close;
                }
                else
                {
                    // Any page other than the five known ones is treated as an error.
                    throw new ZpMainException();
                }
            }
		} 
        #endregion

        #region checkShowHideDefaultsButton
        private void checkShowHideDefaultsButton()
        {
        }
        #endregion

        #region createBackupBackgroundWorker_DoWork
        private void createBackupBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on a worker thread, so the host's culture is applied here before any text is
			// produced on this thread.
			MainHost.Instance?.ApplyCulture();
			
			BackupWorkerInformation backupWorkerInformation = (BackupWorkerInformation)e.Argument;
            WebProject webProject = MainHost.Instance.Project;

            // The backup is written by a zip target writer for the current project, with the host
            // serving as several of the controller's collaborators.
            CoreBackupController backupController = new(webProject, MainHost.Instance, MainHost.Instance, MainHost.Instance.LayoutAndVariantLocator, new ZipFileBackupTargetWriter(MainHost.Instance, webProject));

			// Any exception thrown here ends up in e.Error of the completion handler instead of
			// reaching the UI directly.
			_backupResult = backupController.CreateBackup(new CoreBackupInformation()
			{
				BackupDestinationFolderPath = backupWorkerInformation.DestinationFolderPath,
				DownloadOnlineData = backupWorkerInformation.DownloadOnlineData,
                CloudLocationUniqueNames = backupWorkerInformation.CloudLocationUniqueNames,
                IncludeMedia = backupWorkerInformation.IncludeMedia,
                IncludeTemplates = backupWorkerInformation.IncludeTemplates,
                WantBackupUserLayoutsAndWidgets = backupWorkerInformation.IncludeTemplates,
                IncludeOutputFolder = backupWorkerInformation.IncludeOutputFolder,
                IncludeCurrentLayout = backupWorkerInformation.IncludeCurrentLayout,
                WantPublishToWebServer = backupWorkerInformation.WantPublishToWebServer,
                WantRegularDestination = backupWorkerInformation.WantRegularLocation,

                Progress = createBackupBackgroundWorker.GetCancelable(),
            });
        }
        #endregion
        #region createBackupBackgroundWorker_ProgressChanged
        private void createBackupBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Only a string state becomes the progress text; any other state, or none, sets the
			// text to null.
			string line = e.UserState as string;

            progressControl.Text = line;
        } 
        #endregion

        #region createBackupBackgroundWorker_RunWorkerCompleted
        private void createBackupBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancellation counts whether the worker reports it or the error is an
            // operation-canceled exception, so a cancelled backup closes the dialog with Cancel
            // instead of showing the error page.
            if (e.Cancelled || CancelHelper.IsOperationCanceledException(e.Error))
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (e.Error != null)
            {
                // On a real error the message goes to the error page, from which Previous returns
                // to the cloud page for another try.
                errorOccurredInsideWizardUserControl1.SetError(e.Error);
                wizardControl.SelectedTabPage = errorOccurredWizardPage;

                PerformUpdateUI();
            }
			else
			{
                // The success content is placed into the empty success page only after the backup
                // finishes.
                WizardSuccessUserControlSimple.PutInto(successWizardPage, "Erfolgreich gesichert");

                wizardControl.SelectedTabPage = successWizardPage;

				PerformUpdateUI();
			}
		}
		#endregion

		#region doBackup
		private void doBackup()
        {
            // Both pages write into the same object; each fills only the fields it owns.
            BackupWorkerInformation input = new();

            welcomeWizardContent.FillInfos(input);
            cloudWizardContent.FillInfos(input);

            PerformUpdateUI();
            // The worker receives the input as e.Argument; calling RunWorkerAsync while it is
            // already busy would throw.
            createBackupBackgroundWorker.RunWorkerAsync(input);

            PerformUpdateUI();
        }
		#endregion

		#region CreateBackupWizardFormNew_Load
		private async void CreateBackupWizardFormNew_Load(object sender, EventArgs e)
		{
            // Lists are filled before the item is copied into the controls, so the controls have
            // their choices ready when values are set.
            if (DesignModeHelper.IsDesignMode == false)
            {
                CenterToParent();

				await InitiallyFillLists();
				await FillItemToControls();

                PerformUpdateUI();
            }
		}
        #endregion
        #region CreateBackupWizardFormNew_FormClosing
		private async void CreateBackupWizardFormNew_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A user close is refused while the backup runs; the progress page's Cancel stops the
			// worker first, so its Close passes this check.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				if (createBackupBackgroundWorker.IsBusy)
				{
					e.Cancel = true;
					return;
				}
            }

            // For closes that get this far the worker is stopped and the welcome page's wait
            // handle released before the choices are saved back.
            checkStopCreateBackupBackgroundWorker();
            welcomeWizardContent.DisposeWaitHandle();

			await FillControlsToItem();
        } 
        #endregion

        #region wizardControl_CancelButtonClick
        private void wizardControl_CancelButtonClick(object sender, EventArgs e)
		{
			if (wizardControl.SelectedTabPage == welcomeWizardPage)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
            else if (wizardControl.SelectedTabPage == cloudWizardPage)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (wizardControl.SelectedTabPage == progressWizardPage)
			{
				// The confirmation defaults to No, so pressing Enter keeps the backup running.
				if (MainHost.Instance?.MessageBoxShow(this, Resources.ConfirmCancel, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
                    // The worker must be stopped before Close, because the closing handler refuses
                    // a user close while it is busy.
                    checkStopCreateBackupBackgroundWorker();

                    DialogResult = DialogResult.Abort;
                    Close();
                }
				else
				{
                    // Clearing the result keeps the dialog open after the user declines.
                    DialogResult = DialogResult.None;
                }
			}
			else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			else if (wizardControl.SelectedTabPage == successWizardPage)
			{
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                throw new ZpMainException();
            }
			PerformUpdateUI();
		}
        #endregion
        #region wizardControl_NextButtonClick
        private void wizardControl_NextButtonClick(object sender, EventArgs e)
		{
			// Only the cloud page acts on Next here; on the other pages the handler only refreshes
			// the buttons.
			if (wizardControl.SelectedTabPage == welcomeWizardPage)
			{
			}
            else if (wizardControl.SelectedTabPage == cloudWizardPage)
			{
				// The progress page is selected before the worker starts, so DoUpdateUI hides
				// Previous and Next during the run.
				wizardControl.SelectedTabPage = progressWizardPage;

                doBackup();
			}
            else if (wizardControl.SelectedTabPage == progressWizardPage)
			{
			}
            else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
			{
			}
            else if (wizardControl.SelectedTabPage == successWizardPage)
            {
            }
            else
            {
                throw new ZpMainException();
            }
			PerformUpdateUI();
		}
        #endregion
        #region wizardControl_PreviousButtonClick
        private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
		{
			if (wizardControl.SelectedTabPage == welcomeWizardPage)
			{
				//Nothing
			}
            else if (wizardControl.SelectedTabPage == cloudWizardPage)
            {
                //Nothing
            }
            else if (wizardControl.SelectedTabPage == progressWizardPage)
            {
                //Nothing
            }
            else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
            {
                // From the error page, Previous returns to the cloud page so the choices can be
                // changed and the backup started again.
                wizardControl.SelectedTabPage = cloudWizardPage;
            }
            else if (wizardControl.SelectedTabPage == successWizardPage)
            {
            }
            else
            {
                throw new ZpMainException();
            }
			PerformUpdateUI();
		} 
        #endregion

        #region wizardControl_SelectedPageChanged
        private void wizardControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// Any page outside the five known ones throws; each valid change refreshes the
			// buttons.
			if (wizardControl.SelectedTabPage == welcomeWizardPage
				|| wizardControl.SelectedTabPage == cloudWizardPage
                || wizardControl.SelectedTabPage == progressWizardPage
                || wizardControl.SelectedTabPage == errorOccurredWizardPage
                || wizardControl.SelectedTabPage == successWizardPage)
			{
            }
			else
			{
				throw new ZpMainException();
			}
			PerformUpdateUI();
		} 
        #endregion
        #region wizardControl_SelectedPageChanging
        private void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
		{
			PerformUpdateUI();
		} 
		#endregion

		#region checkStopCreateBackupBackgroundWorker
		private void checkStopCreateBackupBackgroundWorker()
        {
            // Cancellation is only requested; the loop then waits until the worker stops running.
            if (createBackupBackgroundWorker.IsBusy)
            {
                createBackupBackgroundWorker.CancelAsync();

                // The sleep keeps the wait from spinning, and DoEvents lets the UI thread process
                // its queued messages, including the worker's completion handler, while it waits.
                while (createBackupBackgroundWorker.IsBusy)
                {
                    Thread.Sleep(200);
                    Application.DoEvents();
                }
            }
        }
		#endregion

		#region CreateBackupSkinnedWizardForm_Shown
		private void CreateBackupSkinnedWizardForm_Shown(object sender, EventArgs e)
        {
            // The welcome page is started only once the form is visible.
            welcomeWizardContent.Start();
        }
        #endregion

        #region BackupWorkerInformation
        /// <summary>
        /// Carries the choices of both input pages from the UI thread to the worker in one object,
        /// filled in doBackup and read in the DoWork handler.
        /// </summary>
        internal class BackupWorkerInformation
		{
			public bool DownloadOnlineData { get; set; }
			public bool IncludeMedia { get; set; }
			public bool IncludeTemplates { get; set; }
			public bool IncludeOutputFolder { get; set; }
			public bool IncludeCurrentLayout { get; set; }
			public bool WantPublishToWebServer { get; set; }
			public bool WantRegularLocation { get; set; }
            public DirectoryInfo DestinationFolderPath { get; set; }
            /// <summary>
            /// Forwarded to the backup as the names of the cloud locations to include.
            /// </summary>
            public string[] CloudLocationUniqueNames { get; set; }
        }
        #endregion
    }

}
