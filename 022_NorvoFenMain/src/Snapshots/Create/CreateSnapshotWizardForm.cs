/*
 * Runs a modal wizard that creates a snapshot of the current project. The welcome page fills a
 * SnapshotInformation. Next switches to the progress page and hands that object to a
 * BackgroundWorker, which builds a SnapshotCreationInformation from the MainHost singleton and
 * calls SnapshotCreationController.CreateSnapshot. The completion handler then shows the error
 * page or the success page, or closes the dialog on cancellation. Every handler ends in
 * PerformUpdateUI, so DoUpdateUI alone decides which buttons are shown, enabled or relabelled for
 * the current page. Stopping the worker is synchronous and pumps messages until the worker is no
 * longer busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Backup;
using NorvoFen.Main.Project.ImageGeneration;
using NorvoFen.Main.Tools;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Snapshots.Create;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.Snapshots.Create
{
    public class CreateSnapshotWizardForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Carries the welcome page's input from the UI thread to the worker thread as the
        /// RunWorkerAsync argument. A new instance is made for each run.
        /// </summary>
        internal sealed class SnapshotInformation
        {
            public string Description { get; set; }
        }

        /// <summary>
        /// Stays false unless a run completes with neither error nor cancellation. Callers need it
        /// because DialogResult is OK both after success and when the welcome page is cancelled.
        /// </summary>
        public bool DidCreate { get; set; }

        public CreateSnapshotWizardForm()
        {
            InitializeComponent();

            // Handlers are wired only at runtime. When the welcome content raises NeedUpdateUI,
            // DoUpdateUI runs again and re-evaluates CanNext for the Next button.
            if (!DesignModeHelper.IsDesignMode)
            {
                welcomeWizardContent.NeedUpdateUI += (a, b) =>
                {
                   this.PerformUpdateUI();
                };
            }
        }

        protected override async Task FillItemToControls()
        {
             await base.FillItemToControls();

             welcomeWizardContent.FillItemToControls();
        }

        /// <summary>
        /// Also runs from FormClosing, after any running worker has been stopped.
        /// </summary>
        protected override async Task FillControlsToItem()
        {
             await base.FillControlsToItem();

             welcomeWizardContent.FillControlsToItem();
        }

        /// <summary>
        /// Rebuilds the button state from scratch on each call. Any page without a branch here
        /// throws ZpMainException, so a new page also needs a branch in the button handlers and in
        /// SelectedPageChanged.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Restores the default buttons first, so hidden or disabled buttons from the
                // previous page do not carry over to the current one.
                wizardControl.ResetButtons();
                wizardTopPanel.Visible = wizardControl.SelectedTabPage.WantShowTopWizardPanel();

                if (this.wizardControl.SelectedTabPage == this.welcomeWizardPage)
                {
                    wizardControl.PreviousButton.Visible = false;
                    // Next stays disabled until the welcome content accepts its input, and it is
                    // relabelled Start because it launches the run.
                    wizardControl.NextButton.Enabled = welcomeWizardContent.CanNext();
                    wizardControl.NextButton.Text = NorvoFen.Main.Properties.Resources.Start;
                }
                else if (this.wizardControl.SelectedTabPage == this.progressWizardPage)
                {
                    wizardControl.PreviousButton.Visible = false;
                    wizardControl.NextButton.Visible = false;
                }
                else if (this.wizardControl.SelectedTabPage == this.errorOccurredWizardPage)
                {
                    // Previous stays visible here, because the Previous handler takes the error
                    // page back to the welcome page for a retry.
                    wizardControl.NextButton.Enabled = false;
                }
                else if (this.wizardControl.SelectedTabPage == this.successWizardPage)
                {
                    wizardControl.PreviousButton.Visible = false;
                    wizardControl.NextButton.Visible = false;
                    wizardControl.CancelButton.Text = NorvoFen.Main.Properties.Resources.SR_WebProjectCreateWizardForm_Close;
                }
                else
                {
                    throw new ZpMainException();
                }
            }
        }

        #region Create logic

        /// <summary>
        /// Runs on the UI thread. The welcome content is read before the worker starts, because the
        /// worker must not touch controls. The second PerformUpdateUI runs once IsBusy is already
        /// true.
        /// </summary>
        private void doCreate()
        {
            SnapshotInformation snapshotInfos = new SnapshotInformation();
            welcomeWizardContent.FillInfos(snapshotInfos);

            this.PerformUpdateUI();

            processingBackgroundWorker.RunWorkerAsync(snapshotInfos);

            this.PerformUpdateUI();
        }

        /// <summary>
        /// Runs on a thread-pool thread. An exception thrown here is not raised to the caller; it
        /// arrives as e.Error in RunWorkerCompleted.
        /// </summary>
        private void processingBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MainHost.Instance?.ApplyCulture();

            SnapshotInformation snapshotInfos = (SnapshotInformation) e.Argument;

            SnapshotCreationController c = new SnapshotCreationController(MainHost.Instance.Project);

            // One MainHost instance fills most environment roles. Cancelable is tied to this
            // worker, so CancelAsync can reach the controller. Screenshot creation errors are
            // ignored instead of failing the run, and the rendering context gets null Gui and
            // GuiServices.
            c.CreateSnapshot(new SnapshotCreationInformation
                             {
                                 Description           = snapshotInfos?.Description,
                                 Cancelable            = processingBackgroundWorker.GetCancelable(),
                                 GlobalFolderEnvironment = MainHost.Instance,
                                 CachingEnvironment    = MainHost.Instance,
                                 BackupEnvironment     = MainHost.Instance,
                                 LayoutAndVariantLocator = MainHost.Instance.LayoutAndVariantLocator,
                                 RenderingContext = new RenderEngineContext
                                 {
                                     WebProject                    = MainHost.Instance.Project,
                                     GlobalFolderEnvironment       = MainHost.Instance,
                                     PersistanceEnvironment        = MainHost.Instance,
                                     CachingEnvironment            = MainHost.Instance,
                                     Gui                           = null,
                                     GuiServices                   = null,
                                     LayoutAndVariantLocator       = MainHost.Instance.LayoutAndVariantLocator,
                                     PreviewOutputWebServerEnvironment = MainHost.Instance,
                                     FreewareVersionNotifyFetcher  = MainHost.Instance,
                                     ShopValidation                = null
                                 },
                                 ImageGenerationImplementation = new ImageGenerationImplementation(),
                                 LoggingInfos       = NorvoFen.Main.Logging.LogFileManager.LoggingInfos,
                                 NoScreenshotAvailableImage = ProducerSkinManager.Instance.CurrentSkin?.ExternalResources.SnapshotResourcesHolder.NoScreenshotAvailableImage,
                                 IgnoreScreenshotCreationErrors = true,
                                 DpiScaleFactor = this.DpiScaleFactor(),
                                 WebView2RuntimeFolderPath = WebView2Helper.GetRuntimeFolderPath(),
                                 ScreenshotEngineExeFolderPath = MainHost.Instance.FolderStorageManager.ScreenshotModuleFolder,
                                 PhpCheckEnvironment = MainHost.Instance
                             });
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that called RunWorkerAsync, so the control
        /// can be set directly. A UserState that is not a string clears the text.
        /// </summary>
        private void processingBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string text = e.UserState as string;

            progressControl.Text = text ?? string.Empty;
        }

        /// <summary>
        /// Cancellation is checked first, so a canceled operation that surfaces as an exception
        /// closes the dialog with Cancel instead of showing the error page.
        /// </summary>
        private void processingBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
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
                PerformUpdateUI();

                return;
            }
            else
            {
                // The success page is filled at runtime with a fixed text, and DidCreate is set
                // only after the page switch.
                WizardSuccessUserControlSimple.PutInto(successWizardPage, "Snapshot erstellt");
                wizardControl.SelectedTabPage = successWizardPage;
                PerformUpdateUI();

                DidCreate = true;
                return;
            }
        }

        #endregion

        #region Events

        #region Form events

        /// <summary>
        /// The lists and control values are loaded before the first UI update, so CanNext sees
        /// filled data.
        /// </summary>
        private async void CreateSnapshotWizardForm_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                this.CenterToParent();

                await this.InitiallyFillLists();
                await this.FillItemToControls();

                this.PerformUpdateUI();
            }
        }

        /// <summary>
        /// A user close while the worker runs is refused, which makes the title-bar close button do
        /// nothing during a run. e.Cancel is set before any await; after the first await the
        /// handler has already returned to the closing logic. Other close reasons stop the worker
        /// and then save the controls.
        /// </summary>
        private async void CreateSnapshotWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && processingBackgroundWorker.IsBusy)
            {
                e.Cancel = true;
                return;
            }

            this.checkStopCreateBackupBackgroundWorker();

            await this.FillControlsToItem();
        }

        /// <summary>
        /// Starts the welcome content only once the form is visible.
        /// </summary>
        private void CreateSnapshotWizardForm_Shown(object sender, EventArgs e)
        {
            welcomeWizardContent.Start();
        }
        
        #endregion

        #region WizardControl events

        /// <summary>
        /// Every page closes with OK except the progress page, which asks for confirmation with No
        /// as the default. If MainHost.Instance is null, the comparison null == Yes is false, so
        /// the dialog is treated as answered No and stays open.
        /// </summary>
        private void wizardControl_CancelButtonClick(object sender, EventArgs e)
        {
            if (this.wizardControl.SelectedTabPage == this.welcomeWizardPage)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (this.wizardControl.SelectedTabPage == this.progressWizardPage)
            {
                if ((MainHost.Instance?.MessageBoxShow(this, NorvoFen.Main.Properties.Resources.ConfirmCancel,
                       NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) == DialogResult.Yes)
                {
                    checkStopCreateBackupBackgroundWorker();
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                else
                {
                    // None keeps the modal dialog open after the Cancel click.
                    DialogResult = DialogResult.None;
                }
            }
            else if (this.wizardControl.SelectedTabPage == this.errorOccurredWizardPage)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (this.wizardControl.SelectedTabPage == this.successWizardPage)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                throw new ZpMainException();
            }
            this.PerformUpdateUI();
        }

        /// <summary>
        /// Only the welcome page acts on Next. The page switches to progress before doCreate, so
        /// DoUpdateUI hides the buttons while the run starts.
        /// </summary>
        private void wizardControl_NextButtonClick(object sender, EventArgs e)
        {
            if (this.wizardControl.SelectedTabPage == this.welcomeWizardPage)
            {
                this.wizardControl.SelectedTabPage = this.progressWizardPage;
                doCreate();
            }
            else if (this.wizardControl.SelectedTabPage == this.progressWizardPage)
            {
            }
            else if (this.wizardControl.SelectedTabPage == this.errorOccurredWizardPage)
            {
            }
            else if (this.wizardControl.SelectedTabPage == this.successWizardPage)
            {
            }
            else
            {
                throw new ZpMainException();
            }
            this.PerformUpdateUI();
        }

        /// <summary>
        /// Only the error page navigates back, to the welcome page. Previous on the welcome,
        /// progress and success pages changes nothing but the UI refresh.
        /// </summary>
        private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
        {
            if (this.wizardControl.SelectedTabPage != this.welcomeWizardPage
                && this.wizardControl.SelectedTabPage != this.progressWizardPage)
            {
                if (this.wizardControl.SelectedTabPage == this.errorOccurredWizardPage)
                {
                    this.wizardControl.SelectedTabPage = this.welcomeWizardPage;
                }
                else if (this.wizardControl.SelectedTabPage == this.successWizardPage)
                {
                }
                else
                {
                    throw new ZpMainException();
                }
            }

            this.PerformUpdateUI();
        }

        /// <summary>
        /// Rejects any selected page other than the four wizard pages by throwing ZpMainException.
        /// </summary>
        private void wizardControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (this.wizardControl.SelectedTabPage != this.welcomeWizardPage
                && this.wizardControl.SelectedTabPage != this.progressWizardPage
                && this.wizardControl.SelectedTabPage != this.errorOccurredWizardPage
                && this.wizardControl.SelectedTabPage != this.successWizardPage)
            {
                throw new ZpMainException();
            }

            this.PerformUpdateUI();
        }

        private void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            this.PerformUpdateUI();
        }

        #endregion

        #endregion

        #region Helper

        /// <summary>
        /// CancelAsync only sets CancellationPending, and the worker stops only if the controller
        /// checks Cancelable. IsBusy turns false in a callback posted to the UI thread, so DoEvents
        /// must pump messages or this loop never ends. RunWorkerCompleted therefore runs inside
        /// this loop, and with a cancelled result it calls Close re-entrantly. The wait has no time
        /// limit.
        /// </summary>
        private void checkStopCreateBackupBackgroundWorker()
        {
            if (processingBackgroundWorker.IsBusy)
            {
                processingBackgroundWorker.CancelAsync();

                while (processingBackgroundWorker.IsBusy)
                {
                    System.Threading.Thread.Sleep(200);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        #endregion

        #region Designer

        private IContainer components;
        /// <summary>
        /// Set in InitializeComponent to report progress and support cancellation, and wired to the
        /// DoWork, ProgressChanged and RunWorkerCompleted handlers above.
        /// </summary>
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
        private CreateSnapshotWelcomeWizardPageContentControl welcomeWizardContent;
        private FormTopHorizontalLine formTopHorizontalLine;

        /// <summary>
        /// Disposes the designer container when disposing is true, then the base form.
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
        /// Creates all controls and wires every worker, wizard and form event used above. The
        /// welcome page is selected first, and the page order here is also the tab order of the
        /// wizard.
        /// </summary>
        private void InitializeComponent()
        {
            this.processingBackgroundWorker = new BackgroundWorker();
            this.wizardControl = new MyWizardTabControl();
            this.welcomeWizardPage = new MyWizardTabPage();
            this.welcomeWizardContent = new CreateSnapshotWelcomeWizardPageContentControl();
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
            this.wizardControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.welcomeWizardPage,
                this.progressWizardPage,
                this.errorOccurredWizardPage,
                this.successWizardPage});
            this.wizardControl.CancelButtonClick += new EventHandler(this.wizardControl_CancelButtonClick);
            this.wizardControl.NextButtonClick += new EventHandler(this.wizardControl_NextButtonClick);
            this.wizardControl.PreviousButtonClick += new EventHandler(this.wizardControl_PreviousButtonClick);
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.welcomeWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.welcomeWizardPage.Controls.Add(this.welcomeWizardContent);
            this.welcomeWizardPage.Margin = new Padding(0);
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            this.welcomeWizardPage.Size = new Size(598, 368);
            this.welcomeWizardPage.Text = "Snapshot erstellen";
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
            // CreateSnapshotWizardForm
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
            this.Name = "CreateSnapshotWizardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Snapshot erstellen";
            this.FormClosing += new FormClosingEventHandler(this.CreateSnapshotWizardForm_FormClosing);
            this.Load += new EventHandler(this.CreateSnapshotWizardForm_Load);
            this.Shown += new EventHandler(this.CreateSnapshotWizardForm_Shown);
            ((ISupportInitialize)this.wizardControl).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.welcomeWizardPage.ResumeLayout(false);
            this.progressWizardPage.ResumeLayout(false);
            this.errorOccurredWizardPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
