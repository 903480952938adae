/*
 * Runs a wizard dialog that restores a project from a snapshot folder on a BackgroundWorker and
 * reports which project path came back. The caller calls Initialize with the folder, shows the
 * form, then reads GetResult and IsSuccess. Pressing Next on the welcome page fills a
 * RestoreInformation from the welcome content and starts the worker. DoWork builds the restore
 * request from the main host and writes the path and rebuild fields. RunWorkerCompleted then
 * switches to the error or success page, or closes on cancellation. Every button, page change and
 * completion ends in PerformUpdateUI, which resets and reconfigures the footer buttons for the
 * page now shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Zeta.VoyagerLibrary.Core.Common.Headings;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.Main.Backup;
using NorvoFen.Main.Backup.Restore;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Snapshots.Restore;
using NorvoFen.RuntimeGui.MiscControls;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Snapshots.Manage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
using NorvoFen.RuntimeBase.Caching;

namespace NorvoFen.Main.Snapshots.Restore
{
    public class RestoreSnapshotWizardForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Carries the user's choices from the welcome page to the worker thread. It is filled by
        /// welcomeWizardContent.FillInfos and passed as the worker argument.
        /// </summary>
        internal sealed class RestoreInformation
        {
            #region Properties

            public string NewProjectName { get; set; }

            #endregion
        }

        public RestoreSnapshotWizardForm()
        {
            InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                // The welcome content raises this when its input changes, so the Next button's
                // enabled state, taken from CanNext, is refreshed.
                welcomeWizardContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
            }
        }

        /// <summary>
        /// Set by Initialize and read on the worker thread. DoWork looks up the snapshot file
        /// inside this folder.
        /// </summary>
        private DirectoryInfo _snapshotFolderPath;

        /// <summary>
        /// Written by DoWork and cleared by doCreate before each run, so after a failed or
        /// cancelled run it is null.
        /// </summary>
        private ZspFileOrDirectoryInfo _projectPath;
        private bool _wantRebuild;

        /// <summary>
        /// Must be called before the form is shown and Next is pressed, because DoWork uses this
        /// folder.
        /// </summary>
        public void Initialize(DirectoryInfo snapshotFolderPath)
        {
            _snapshotFolderPath = snapshotFolderPath;
        }

        /// <summary>
        /// Meant to be read after the dialog closes. If the last run did not finish DoWork,
        /// projectPath is null.
        /// </summary>
        public void GetResult(out ZspFileOrDirectoryInfo projectPath, out bool wantRebuild)
        {
            projectPath = _projectPath;
            wantRebuild = _wantRebuild;
        }

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            welcomeWizardContent.InitiallyFillLists();
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();
            welcomeWizardContent.FillItemToControls();
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();
            welcomeWizardContent.FillControlsToItem();
        }

        /// <summary>
        /// Buttons are first reset to their defaults and then adjusted per page. On the welcome
        /// page Next becomes the Start button and is enabled only when the content allows it. The
        /// progress and success pages hide Previous and Next, so Cancel is the only way out. Any
        /// page other than the four known ones throws.
        /// </summary>
        public override void DoUpdateUI(ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                wizardControl.ResetButtons();
                wizardTopPanel.Visible = wizardControl.SelectedTabPage.WantShowTopWizardPanel();
                if (wizardControl.SelectedTabPage == welcomeWizardPage)
                {
                    wizardControl.PreviousButton.Visible = false;
                    wizardControl.NextButton.Enabled = welcomeWizardContent.CanNext();
                    wizardControl.NextButton.Text = Resources.Start;
                }
                else if (wizardControl.SelectedTabPage == progressWizardPage)
                {
                    wizardControl.PreviousButton.Visible = false;
                    wizardControl.NextButton.Visible = false;
                }
                else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
                {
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
                    throw new NorvoFen.Main.App.ZpMainException();
                }
            }
        }

        /// <summary>
        /// Clears IsSuccess and the previous project path so a retry started from the error page
        /// never reports an earlier result. The UI is refreshed both before and after
        /// RunWorkerAsync, so the second refresh sees the worker as busy.
        /// </summary>
        private void doCreate()
        {
            var restoreInformation = new RestoreInformation();

            welcomeWizardContent.FillInfos(restoreInformation);

            IsSuccess = false;
            _projectPath = null;

            PerformUpdateUI(null);

            processingBackgroundWorker.RunWorkerAsync(restoreInformation);

            PerformUpdateUI(null);
        }

        public bool IsSuccess { get; private set; }

        /// <summary>
        /// Runs on a worker thread. The host culture is applied to this thread before any work
        /// starts. The restore request wires the main host in as the caching, global-folder, backup
        /// and PHP-check environment. It also passes the worker's cancelable so CancelAsync can
        /// reach the restore. Exceptions thrown here arrive as e.Error in RunWorkerCompleted.
        /// </summary>
        private void processingBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MainHost.Instance?.ApplyCulture();
            var word = (RestoreInformation)e.Argument;

            var project = MainHost.Instance.Project;
            var controller = new SnapshotRestoreController(project);
            var result = controller.RestoreSnapshot(new SnapshotRestoreInformation
            {
                Cancelable = processingBackgroundWorker.GetCancelable(),
                NewProjectName = word?.NewProjectName,
                SnapshotFilePath = SnapshotHelpers.GetSnapshotInFolder(_snapshotFolderPath),

                CachingEnvironment = MainHost.Instance,

                GlobalFolderEnvironment = MainHost.Instance,

                BackupEnvironment = MainHost.Instance,

                LayoutAndVariantLocator = new DefaultLayoutAndVariantLocator(project),

                LayoutDownloadProcessImplementer = new LayoutDownloadController(),

                PhpCheckEnvironment = MainHost.Instance,

                WidgetDownloadProcessImplementer = new WidgetDownloadController(),

                UpgradeProject = RestoreBackupHelper.GetUpgradeProjectDelegate(this)
            });

            // These fields are only written after RestoreSnapshot returns normally. GetResult
            // reads them on the UI thread after completion.
            _projectPath = result.RestoredProjectPath;
            _wantRebuild = result.WantRebuild;
        }

        private void processingBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A non-string UserState, or none, shows an empty status text rather than failing.
            var status = e.UserState as string;
            progressControl.Text = status ?? string.Empty;
        }

        private void processingBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancellation is recognized either through the worker's Cancelled flag or through an
            // error that counts as an operation-canceled exception. In both cases the dialog
            // closes with Cancel instead of showing the error page.
            if (e.Cancelled || e.Error.IsOperationCanceledException())
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            if (e.Error != null)
            {
                errorOccurredInsideWizardUserControl1.SetError(e.Error);
                wizardControl.SelectedTabPage = errorOccurredWizardPage;
                PerformUpdateUI(null);
                return;
            }

            // Success is flagged only after the success page is selected and the UI has been
            // refreshed.
            WizardSuccessUserControlSimple.PutInto(successWizardPage, "Erfolgreich wiederhergestellt");
            wizardControl.SelectedTabPage = successWizardPage;
            PerformUpdateUI(null);
            IsSuccess = true;
        }

        /// <summary>
        /// Lists are filled before item values are pushed into the controls. The UI update comes
        /// last so button states reflect the loaded data.
        /// </summary>
        private async void RestoreSnapshotWizardForm_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// e.Cancel is set before the first await, so a user close while the worker runs is still
        /// blocked. Other close reasons first stop the worker and then copy control values back.
        /// </summary>
        private async void RestoreSnapshotWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (processingBackgroundWorker.IsBusy)
                {
                    e.Cancel = true;
                    return;
                }
            }
            checkStopCreateBackupBackgroundWorker();
            await FillControlsToItem();
        }

        private void RestoreSnapshotWizardForm_Shown(object sender, EventArgs e)
        {
            // Starts the welcome content only once the form is visible, not during Load.
            welcomeWizardContent.Start();
        }

        private void wizardControl_CancelButtonClick(object sender, EventArgs e)
        {
            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (wizardControl.SelectedTabPage == progressWizardPage)
            {
                // The confirmation defaults to No. If the host instance is null, the comparison is
                // false and the form stays open, just as if No were chosen.
                if (MainHost.Instance?.MessageBoxShow(this, Resources.ConfirmCancel,
                        RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    checkStopCreateBackupBackgroundWorker();
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                else
                {
                    // Resetting DialogResult to None keeps the form open after the user declines
                    // to cancel.
                    this.DialogResult = DialogResult.None;
                }
            }
            else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (wizardControl.SelectedTabPage == successWizardPage)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                throw new App.ZpMainException();
            }
            PerformUpdateUI(null);
        }

        private void wizardControl_NextButtonClick(object sender, EventArgs e)
        {
            // Only the welcome page advances. The page is switched before doCreate so that the UI
            // refresh inside doCreate configures the progress page's buttons. The other known
            // pages do nothing here.
            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
                wizardControl.SelectedTabPage = progressWizardPage;
                doCreate();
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
                throw new App.ZpMainException();
            }
            PerformUpdateUI(null);
        }

        /// <summary>
        /// Going back from the error page returns to the welcome page so the user can edit the
        /// input and run the restore again.
        /// </summary>
        private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
        {
            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
            }
            else if (wizardControl.SelectedTabPage == progressWizardPage)
            {
            }
            else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
            {
                wizardControl.SelectedTabPage = welcomeWizardPage;
            }
            else if (wizardControl.SelectedTabPage == successWizardPage)
            {
            }
            else
            {
                throw new App.ZpMainException();
            }
            PerformUpdateUI(null);
        }

        /// <summary>
        /// No page needs setup on selection. This handler only rejects unknown pages and refreshes
        /// the buttons.
        /// </summary>
        private void wizardControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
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
                throw new App.ZpMainException();
            }
            PerformUpdateUI(null);
        }

        private void wizardControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            PerformUpdateUI(null);
        }

        /// <summary>
        /// Requests cancellation and then blocks the caller, polling every 200 ms until the worker
        /// is idle. Application.DoEvents keeps messages pumping in the meantime, so callbacks the
        /// worker posts to this thread can still run while waiting.
        /// </summary>
        private void checkStopCreateBackupBackgroundWorker()
        {
            if (processingBackgroundWorker.IsBusy)
            {
                processingBackgroundWorker.CancelAsync();
                while (processingBackgroundWorker.IsBusy)
                {
                    System.Threading.Thread.Sleep(200);
                    Application.DoEvents();
                }
            }
        }

        private IContainer components;
        private BackgroundWorker processingBackgroundWorker;
        private MyWizardTabControl wizardControl;
        private MyWizardTabPage welcomeWizardPage;
        private MyWizardTabPage progressWizardPage;
        private WizardProgressUserControlSimple progressControl;
        private MyWizardTabPage errorOccurredWizardPage;
        private ErrorOccurredInsideWizardUserControl errorOccurredInsideWizardUserControl1;
        private MyWizardTabPage successWizardPage;
        private MyWizardFooterPanelControl myWizardFooterPanelControl1;
        private MyWizardTopHeaderPanelControl wizardTopPanel;
        private RestoreSnapshotWelcomeWizardPageContentControl welcomeWizardContent;
        private FormTopHorizontalLine formTopHorizontalLine;

        /// <summary>
        /// Disposes the designer container only when it was created and disposal is explicit.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four wizard pages in order: welcome, progress, error, success. It wires the
        /// worker and wizard events to the handlers above. The worker has progress reporting
        /// enabled for ProgressChanged and cancellation support enabled, which CancelAsync
        /// requires.
        /// </summary>
        private void InitializeComponent()
        {
            this.processingBackgroundWorker = new BackgroundWorker();
            this.wizardControl = new MyWizardTabControl();
            this.welcomeWizardPage = new MyWizardTabPage();
            this.welcomeWizardContent = new RestoreSnapshotWelcomeWizardPageContentControl();
            this.progressWizardPage = new MyWizardTabPage();
            this.progressControl = new WizardProgressUserControlSimple();
            this.errorOccurredWizardPage = new MyWizardTabPage();
            this.errorOccurredInsideWizardUserControl1 = new ErrorOccurredInsideWizardUserControl();
            this.successWizardPage = new MyWizardTabPage();
            this.myWizardFooterPanelControl1 = new MyWizardFooterPanelControl();
            this.wizardTopPanel = new MyWizardTopHeaderPanelControl();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            ((ISupportInitialize)this.wizardControl).BeginInit();
            this.wizardControl.SuspendLayout();
            this.welcomeWizardPage.SuspendLayout();
            this.progressWizardPage.SuspendLayout();
            this.errorOccurredWizardPage.SuspendLayout();
            this.SuspendLayout();
            //
            // processingBackgroundWorker
            //
            this.processingBackgroundWorker.WorkerReportsProgress = true;
            this.processingBackgroundWorker.WorkerSupportsCancellation = true;
            this.processingBackgroundWorker.DoWork += new DoWorkEventHandler(this.processingBackgroundWorker_DoWork);
            this.processingBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.processingBackgroundWorker_ProgressChanged);
            this.processingBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.processingBackgroundWorker_RunWorkerCompleted);
            //
            // wizardControl
            //
            this.wizardControl.Dock = DockStyle.Fill;
            this.wizardControl.Location = new Point(0, 56);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.SelectedTabPage = this.welcomeWizardPage;
            this.wizardControl.Size = new Size(598, 368);
            this.wizardControl.TabIndex = 2;
            this.wizardControl.TabPages.AddRange(new XtraTabPage[]
            {
                this.welcomeWizardPage,
                this.progressWizardPage,
                this.errorOccurredWizardPage,
                this.successWizardPage
            });
            this.wizardControl.CancelButtonClick += new EventHandler(this.wizardControl_CancelButtonClick);
            this.wizardControl.NextButtonClick += new EventHandler(this.wizardControl_NextButtonClick);
            this.wizardControl.PreviousButtonClick += new EventHandler(this.wizardControl_PreviousButtonClick);
            this.wizardControl.SelectedPageChanged += new TabPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            this.wizardControl.SelectedPageChanging += new TabPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            //
            // welcomeWizardPage
            //
            this.welcomeWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.welcomeWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.welcomeWizardPage.Controls.Add(this.welcomeWizardContent);
            this.welcomeWizardPage.Margin = new Padding(0);
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            this.welcomeWizardPage.Size = new Size(598, 368);
            this.welcomeWizardPage.Text = "Snapshot wiederherstellen";
            //
            // welcomeWizardContent
            //
            this.welcomeWizardContent.Appearance.BackColor = Color.Transparent;
            this.welcomeWizardContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.welcomeWizardContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.welcomeWizardContent.Appearance.Options.UseBackColor = true;
            this.welcomeWizardContent.Appearance.Options.UseFont = true;
            this.welcomeWizardContent.Appearance.Options.UseForeColor = true;
            this.welcomeWizardContent.AutoScrollPositionX = 0;
            this.welcomeWizardContent.AutoScrollPositionY = 0;
            this.welcomeWizardContent.Dock = DockStyle.Fill;
            this.welcomeWizardContent.Location = new Point(22, 0);
            this.welcomeWizardContent.Name = "welcomeWizardContent";
            this.welcomeWizardContent.Size = new Size(554, 346);
            this.welcomeWizardContent.TabIndex = 0;
            //
            // progressWizardPage
            //
            this.progressWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.progressWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.progressWizardPage.Controls.Add(this.progressControl);
            this.progressWizardPage.Margin = new Padding(0);
            this.progressWizardPage.Name = "progressWizardPage";
            this.progressWizardPage.Size = new Size(582, 336);
            this.progressWizardPage.Tag = "hideheader";
            //
            // progressControl
            //
            this.progressControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.progressControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.progressControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.progressControl.Appearance.Options.UseBackColor = true;
            this.progressControl.Appearance.Options.UseFont = true;
            this.progressControl.Appearance.Options.UseForeColor = true;
            this.progressControl.AutoScrollPositionX = 0;
            this.progressControl.AutoScrollPositionY = 0;
            this.progressControl.Dock = DockStyle.Fill;
            this.progressControl.Location = new Point(22, 0);
            this.progressControl.Name = "progressControl";
            this.progressControl.Size = new Size(538, 314);
            this.progressControl.StatusText = "";
            this.progressControl.TabIndex = 5;
            //
            // errorOccurredWizardPage
            //
            this.errorOccurredWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.errorOccurredWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.errorOccurredWizardPage.Controls.Add(this.errorOccurredInsideWizardUserControl1);
            this.errorOccurredWizardPage.Margin = new Padding(0);
            this.errorOccurredWizardPage.Name = "errorOccurredWizardPage";
            this.errorOccurredWizardPage.Size = new Size(582, 336);
            this.errorOccurredWizardPage.Text = "Fehler";
            //
            // errorOccurredInsideWizardUserControl1
            //
            this.errorOccurredInsideWizardUserControl1.Appearance.BackColor = Color.Transparent;
            this.errorOccurredInsideWizardUserControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.errorOccurredInsideWizardUserControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseBackColor = true;
            this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseFont = true;
            this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseForeColor = true;
            this.errorOccurredInsideWizardUserControl1.AutoScrollPositionX = 0;
            this.errorOccurredInsideWizardUserControl1.AutoScrollPositionY = 0;
            this.errorOccurredInsideWizardUserControl1.Dock = DockStyle.Fill;
            this.errorOccurredInsideWizardUserControl1.Location = new Point(22, 0);
            this.errorOccurredInsideWizardUserControl1.Name = "errorOccurredInsideWizardUserControl1";
            this.errorOccurredInsideWizardUserControl1.Size = new Size(538, 314);
            this.errorOccurredInsideWizardUserControl1.TabIndex = 11;
            //
            // successWizardPage
            //
            this.successWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.successWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.successWizardPage.Margin = new Padding(0);
            this.successWizardPage.Name = "successWizardPage";
            this.successWizardPage.Size = new Size(582, 336);
            this.successWizardPage.Tag = "-";
            this.successWizardPage.Text = "Erfolg";
            //
            // myWizardFooterPanelControl1
            //
            this.myWizardFooterPanelControl1.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.myWizardFooterPanelControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.myWizardFooterPanelControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.myWizardFooterPanelControl1.Appearance.Options.UseBackColor = true;
            this.myWizardFooterPanelControl1.Appearance.Options.UseFont = true;
            this.myWizardFooterPanelControl1.Appearance.Options.UseForeColor = true;
            this.myWizardFooterPanelControl1.AutoScrollPositionX = 0;
            this.myWizardFooterPanelControl1.AutoScrollPositionY = 0;
            this.myWizardFooterPanelControl1.AutoSize = true;
            this.myWizardFooterPanelControl1.Dock = DockStyle.Bottom;
            this.myWizardFooterPanelControl1.Location = new Point(0, 424);
            this.myWizardFooterPanelControl1.Margin = new Padding(0);
            this.myWizardFooterPanelControl1.Name = "myWizardFooterPanelControl1";
            this.myWizardFooterPanelControl1.Size = new Size(598, 44);
            this.myWizardFooterPanelControl1.TabIndex = 3;
            //
            // wizardTopPanel
            //
            this.wizardTopPanel.Dock = DockStyle.Top;
            this.wizardTopPanel.Location = new Point(0, 1);
            this.wizardTopPanel.Name = "wizardTopPanel";
            this.wizardTopPanel.Size = new Size(598, 55);
            this.wizardTopPanel.TabIndex = 4;
            //
            // formTopHorizontalLine
            //
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new Size(598, 1);
            this.formTopHorizontalLine.TabIndex = 5;
            //
            // RestoreSnapshotWizardForm
            //
            this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(598, 468);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.wizardTopPanel);
            this.Controls.Add(this.myWizardFooterPanelControl1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestoreSnapshotWizardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Snapshot wiederherstellen";
            this.FormClosing += new FormClosingEventHandler(this.RestoreSnapshotWizardForm_FormClosing);
            this.Load += new EventHandler(this.RestoreSnapshotWizardForm_Load);
            this.Shown += new EventHandler(this.RestoreSnapshotWizardForm_Shown);
            ((ISupportInitialize)this.wizardControl).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.welcomeWizardPage.ResumeLayout(false);
            this.progressWizardPage.ResumeLayout(false);
            this.errorOccurredWizardPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
