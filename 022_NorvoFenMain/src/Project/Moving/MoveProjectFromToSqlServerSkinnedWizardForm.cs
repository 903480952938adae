/*
 * Runs a wizard dialog that moves the open project's database to either a SQL Server or a SQL CE
 * target. The welcome page picks the target. A SQL Server move passes through a connection page
 * first, while a SQL CE move goes straight to the progress page. process() closes the project,
 * builds a ProjectMover and starts a BackgroundWorker that runs the move. The completion handler
 * then chooses among closing, the error page and the success page. DoUpdateUI sets the buttons for
 * the current page, and FormClosed reopens the project through the same mover.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;
using NorvoFen.RuntimeGui.MiscControls;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Project.Moving;

public class MoveProjectFromToSqlServerSkinnedWizardForm :
    DevExpressXtraFormBase
{
    /// <summary>
    /// Null until process() runs, so FormClosed reopens the project only if a move was started;
    /// after that it is used from both the UI thread and the worker thread.
    /// </summary>
    private ProjectMover _mover;
    private System.ComponentModel.IContainer components;
    private global::NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabControl wizardControl;
    private global::NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage welcomeWizardPage;
    private global::NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage destinationConfigurationWizardPage;
    private global::NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage progressWizardPage;
    private WizardProgressUserControlSimple progressControl;
    private global::NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage errorOccurredWizardPage;
    private global::NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage successWizardPage;
    private global::NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardFooterPanelControl myWizardFooterPanelControl1;
    private MyWizardTopHeaderPanelControl wizardTopPanel;
    private ConfigureSqlServerConnectionUserControl configureSqlServerConnectionControl;
    private System.ComponentModel.BackgroundWorker moveBackgroundWorker;
    private FormTopHorizontalLine formTopHorizontalLine;
    private global::NorvoFen.Main.ErrorHandling.ErrorOccurredInsideWizardUserControl errorOccurredInsideWizardUserControl1;
    private MoveProjectFromToSqlServerWelcomeWizardPageContentControl
        welcomeContent;

    /// <summary>
    /// The welcome content's update requests are routed to PerformUpdateUI so its choices refresh
    /// the buttons; this wiring is skipped in the designer.
    /// </summary>
    public MoveProjectFromToSqlServerSkinnedWizardForm()
    {
        InitializeComponent();
        if (DesignModeHelper.IsDesignMode == false)
        {
            welcomeContent.NeedUpdateUI += (_, _) => PerformUpdateUI();
            welcomeContent.DoInitialize();
        }
    }

    /// <summary>
    /// The base class fills first, then the welcome content fills its own controls.
    /// </summary>
    protected override async System.Threading.Tasks.Task FillItemToControls()
    {
        await base.FillItemToControls();

        welcomeContent.FillItemToControls();
    }

    /// <summary>
    /// Buttons are reset, then each page branch applies its own changes and returns; a selected
    /// page outside the five known pages throws ArgumentException.
    /// </summary>
    public override void DoUpdateUI(
        NorvoFen.ExtendedControls.Core.General.UIUpdating.
        UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController) == false)
        {
            return;
        }

        base.DoUpdateUI(information);

        wizardControl.ResetButtons();
        wizardTopPanel.Visible =
            wizardControl.SelectedTabPage.WantShowTopWizardPanel();

        if (wizardControl.SelectedTabPage == welcomeWizardPage)
        {
            wizardControl.PreviousButton.Visible = false;
            wizardControl.NextButton.Enabled = welcomeContent.CanNext();
            // Next is relabelled Start only when the welcome content asks for it; otherwise it
            // keeps the reset label.
            if (welcomeContent.CanNextButtonText())
            {
                wizardControl.NextButton.Text =
                    Resources.Str_UIHelper_ButtonStartStopTextStart;
            }
            return;
        }

        // Next on this page starts the move, hence the Start label.
        if (wizardControl.SelectedTabPage == destinationConfigurationWizardPage)
        {
            wizardControl.NextButton.Text =
                Resources.Str_UIHelper_ButtonStartStopTextStart;
            return;
        }

        // While moving, only Cancel remains, and its click is handled in
        // wizardControl_CancelButtonClick.
        if (wizardControl.SelectedTabPage == progressWizardPage)
        {
            wizardControl.PreviousButton.Visible = false;
            wizardControl.NextButton.Visible = false;
            return;
        }

        // From the error page the user can only go back, which wizardControl_PreviousButtonClick
        // handles.
        if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
        {
            wizardControl.NextButton.Enabled = false;
            return;
        }

        // Cancel becomes Close here, and its click closes the dialog with DialogResult.OK.
        if (wizardControl.SelectedTabPage == successWizardPage)
        {
            wizardControl.PreviousButton.Visible = false;
            wizardControl.NextButton.Visible = false;

            wizardControl.CancelButton.Text = Resources.Close;
            return;
        }

        throw new ArgumentException();
    }

    /// <summary>
    /// An async void handler, so every failure is caught and reported here; lists are filled before
    /// controls, and the UI is updated last.
    /// </summary>
    private async void MoveProjectFromToSqlServerWizardForm_Load(object sender, EventArgs e)
    {
        try
        {
            if (DesignModeHelper.IsDesignMode == false)
            {
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI();
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void MoveProjectFromToSqlServerWizardForm_Shown(object sender, EventArgs e)
    {
        if (DesignModeHelper.IsDesignMode == false)
        {
            ActivationHelper.Activate(this);
        }
    }

    /// <summary>
    /// Only a user-initiated close while the worker is busy asks for confirmation, and answering No
    /// keeps the form open; otherwise it waits for the worker, saves the connection settings and
    /// turns any result other than OK into Cancel.
    /// </summary>
    private void MoveProjectFromToSqlServerWizardForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (moveBackgroundWorker.IsBusy &&
            (e.CloseReason is CloseReason.None or
                 CloseReason.UserClosing))
        {
            if (checkQueryCancel() == false)
            {
                e.Cancel = true;
                return;
            }
        }

        waitUntilMoveBackgroundworkerFinished();

        configureSqlServerConnectionControl.SaveSettings();
        if (DialogResult != DialogResult.OK)
        {
            DialogResult = DialogResult.Cancel;
        }
    }

    /// <summary>
    /// BackgroundWorker clears IsBusy only when its completion is dispatched on the UI thread, so
    /// Application.DoEvents is what lets this loop end; each pass sleeps about a second.
    /// </summary>
    private void waitUntilMoveBackgroundworkerFinished()
    {
        while (moveBackgroundWorker.IsBusy)
        {
            Thread.Sleep(0);
            Thread.Sleep(1000);
            Application.DoEvents();
        }
    }

    /// <returns>
    /// <c>true </c> если нужно закрываться<br/>
    /// <c>false </c> если закрываться не нужно
    /// </returns>
    private bool checkQueryCancel()
    {
        // Button2 (No) is the default, so pressing Enter does not cancel the move.
        DialogResult ret = MainHost.Instance.MessageBoxShow(
            this,
            Resources.ConfirmCancel,
            RuntimeBaseConfiguration.ApplicationTitle,
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question,
            MessageBoxDefaultButton.Button2);
        
        // Yes requests cooperative cancellation, so the move stops at its next progress callback
        // rather than immediately.
        if (ret == DialogResult.Yes)
        {
            checkStopBackgroundWorker();
            return true;
        }

        return false;
    }

    private void checkStopBackgroundWorker()
    {
        if (moveBackgroundWorker.IsBusy)
        {
            moveBackgroundWorker.CancelAsync();
        }
    }

    /// <summary>
    /// The steps run in order: show progress, build the target configuration, create the mover,
    /// close the project, then start the worker. The project therefore stays closed for the whole
    /// move.
    /// </summary>
    private void process()
    {
        progressControl.ShowProgressBar();

        var parameter = new AsyncInformation
        {
            SourceProject = MainHost.Instance.Project,
            DestinationConfiguration = generateDestinationConfiguration(),
        };

        _mover = new ProjectMover(parameter.SourceProject,
            parameter.DestinationConfiguration);
        _mover.CloseProject();

        moveBackgroundWorker.RunWorkerAsync(parameter);

        PerformUpdateUI();
    }

    /// <summary>
    /// SQL Server takes the connection control's configuration; SQL CE builds one from the current
    /// project's config file path; any other choice throws ArgumentException.
    /// </summary>
    private IMoveConfiguration generateDestinationConfiguration()
    {
        if (welcomeContent.IsToSqlServer())
        {
            return configureSqlServerConnectionControl.Configuration;
        }

        if (welcomeContent.IsToSqlCe())
        {
            // With no DatabaseInformation, the helper receives a null path.
            return new ProjectMoveDatabaseHelper(MainHost.Instance.Project.
                DatabaseInformation?.ConfigurationFileSettings.ConfigFilePath).
                MakeSqlCeMoveConfiguration(false);
        }

        throw new ArgumentException();
    }

    /// <summary>
    /// Runs on the worker thread, so the application culture is applied first for this thread.
    /// Cancellation exceptions become e.Cancel, and any other exception is rethrown so that
    /// RunWorkerCompleted receives it in e.Error.
    /// </summary>
    private void moveBackgroundWorker_DoWork(
        object sender,
        DoWorkEventArgs e)
    {
        MainHost.Instance.ApplyCulture();

        try
        {
            // The mover calls this for each step: cancellation is checked first, then any
            // non-empty message is reported to the UI thread.
            _mover.Action = msg =>
            {
                moveBackgroundWorker.CheckThrowCancel();
                if (string.IsNullOrEmpty(msg) == false)
                {
                    moveBackgroundWorker.ReportProgress(0, msg);
                }

                return;
            };
            _mover.Move();
        }
        catch (OperationCanceledException)
        {
            e.Cancel = true;
        }
        catch (Exception ex)
        {
            // Also catches cancellation that arrives as another exception type, which
            // IsOperationCanceledException recognises.
            if (ex.IsOperationCanceledException())
            {
                e.Cancel = true;
            }
            else
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Runs on the UI thread with the text passed to ReportProgress as UserState.
    /// </summary>
    private void moveBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        var message = e.UserState as string;
    }

    /// <summary>
    /// There are three outcomes: a cancelled move closes the dialog with Cancel, an error shows the
    /// error page, and success fills and shows the success page.
    /// </summary>
    private void moveBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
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

        WizardSuccessUserControlSimple.PutInto(successWizardPage,
            "Erfolgreich verschoben");
        wizardControl.SelectedTabPage = successWizardPage;
        PerformUpdateUI();
    }

    /// <summary>
    /// Runs for every outcome, including cancel and error, after a move has started.
    /// </summary>
    private void MoveProjectFromToSqlServerWizardForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        _mover?.ReopenProject();
    }

    /// <summary>
    /// On the progress page, the dialog closes only while the worker is busy and the user confirms;
    /// the success page closes with OK.
    /// </summary>
    private void wizardControl_CancelButtonClick(object sender, EventArgs e)
    {
        if (wizardControl.SelectedTabPage == progressWizardPage)
        {
            if (moveBackgroundWorker.IsBusy == true &&
                checkQueryCancel() == true)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
        else if (wizardControl.SelectedTabPage == successWizardPage)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// For SQL Server, saved connection settings are restored before the connection page appears.
    /// For SQL CE, the move starts at once. Leaving the connection page saves the settings, then
    /// starts the move.
    /// </summary>
    private void wizardControl_NextButtonClick(object sender, EventArgs e)
    {
        if (wizardControl.SelectedTabPage == welcomeWizardPage)
        {
            if (welcomeContent.IsToSqlServer())
            {
                configureSqlServerConnectionControl.RestoreSettings();
                wizardControl.SelectedTabPage =
                    destinationConfigurationWizardPage;
            }
            else
            {
                wizardControl.SelectedTabPage = progressWizardPage;
                process();
            }
        }
        else if (wizardControl.SelectedTabPage ==
                 destinationConfigurationWizardPage)
        {
            configureSqlServerConnectionControl.SaveSettings();
            wizardControl.SelectedTabPage = progressWizardPage;
            process();
        }

        PerformUpdateUI();
    }

    /// <summary>
    /// Back is handled only from the error page, returning to the connection page for SQL Server
    /// and to the welcome page otherwise.
    /// </summary>
    private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
    {
        if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
        {
            wizardControl.SelectedTabPage = welcomeContent.IsToSqlServer()
                ? destinationConfigurationWizardPage
                : welcomeWizardPage;
        }
    }

    /// <summary>
    /// Both the changing and the changed events refresh the UI, so the buttons follow each page
    /// switch.
    /// </summary>
    private void wizardControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
        PerformUpdateUI();
    }

    private void wizardControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
    {
        PerformUpdateUI();
    }

    /// <summary>
    /// Bundles the source project and target configuration that are passed to RunWorkerAsync.
    /// </summary>
    private sealed class AsyncInformation
    {
        public WebProject SourceProject { get; set; }
        public IMoveConfiguration DestinationConfiguration { get; set; }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The worker must have WorkerReportsProgress and WorkerSupportsCancellation set, because
    /// ReportProgress and CancelAsync throw InvalidOperationException without them. The progress
    /// and success pages carry the "hideheader" tag, and the pages are added in wizard order.
    /// </summary>
    private void InitializeComponent()
    {
        wizardControl = new MyWizardTabControl();
        welcomeWizardPage = new MyWizardTabPage();
        welcomeContent = new MoveProjectFromToSqlServerWelcomeWizardPageContentControl();
        destinationConfigurationWizardPage = new MyWizardTabPage();
        configureSqlServerConnectionControl = new ConfigureSqlServerConnectionUserControl();
        progressWizardPage = new MyWizardTabPage();
        progressControl = new WizardProgressUserControlSimple();
        errorOccurredWizardPage = new MyWizardTabPage();
        errorOccurredInsideWizardUserControl1 = new ErrorOccurredInsideWizardUserControl();
        successWizardPage = new MyWizardTabPage();
        myWizardFooterPanelControl1 = new MyWizardFooterPanelControl();
        wizardTopPanel = new MyWizardTopHeaderPanelControl();
        moveBackgroundWorker = new BackgroundWorker();
        formTopHorizontalLine = new FormTopHorizontalLine();
        ((System.ComponentModel.ISupportInitialize)wizardControl).BeginInit();
        wizardControl.SuspendLayout();
        welcomeWizardPage.SuspendLayout();
        destinationConfigurationWizardPage.SuspendLayout();
        progressWizardPage.SuspendLayout();
        errorOccurredWizardPage.SuspendLayout();
        SuspendLayout();
        // 
        // wizardControl
        // 
        wizardControl.Dock = DockStyle.Fill;
        wizardControl.Location = new Point(0, 56);
        wizardControl.Name = "wizardControl";
        wizardControl.SelectedTabPage = welcomeWizardPage;
        wizardControl.Size = new Size(598, 368);
        wizardControl.TabIndex = 1;
        wizardControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { welcomeWizardPage, destinationConfigurationWizardPage, progressWizardPage, errorOccurredWizardPage, successWizardPage });
        wizardControl.CancelButtonClick += wizardControl_CancelButtonClick;
        wizardControl.NextButtonClick += wizardControl_NextButtonClick;
        wizardControl.PreviousButtonClick += wizardControl_PreviousButtonClick;
        wizardControl.SelectedPageChanged += wizardControl_SelectedPageChanged;
        wizardControl.SelectedPageChanging += wizardControl_SelectedPageChanging;
        // 
        // welcomeWizardPage
        // 
        welcomeWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
        welcomeWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        welcomeWizardPage.Controls.Add(welcomeContent);
        welcomeWizardPage.Margin = new Padding(0);
        welcomeWizardPage.Name = "welcomeWizardPage";
        welcomeWizardPage.Size = new Size(598, 368);
        welcomeWizardPage.Text = "Ziel";
        // 
        // welcomeContent
        // 
        welcomeContent.Appearance.BackColor = Color.Transparent;
        welcomeContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        welcomeContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        welcomeContent.Appearance.Options.UseBackColor = true;
        welcomeContent.Appearance.Options.UseFont = true;
        welcomeContent.Appearance.Options.UseForeColor = true;
        welcomeContent.AutoScrollPositionX = 0;
        welcomeContent.AutoScrollPositionY = 0;
        welcomeContent.Dock = DockStyle.Fill;
        welcomeContent.Location = new Point(22, 0);
        welcomeContent.Name = "welcomeContent";
        welcomeContent.Size = new Size(554, 346);
        welcomeContent.TabIndex = 4;
        // 
        // destinationConfigurationWizardPage
        // 
        destinationConfigurationWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
        destinationConfigurationWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        destinationConfigurationWizardPage.Controls.Add(configureSqlServerConnectionControl);
        destinationConfigurationWizardPage.Margin = new Padding(0);
        destinationConfigurationWizardPage.Name = "destinationConfigurationWizardPage";
        destinationConfigurationWizardPage.Size = new Size(482, 237);
        destinationConfigurationWizardPage.Text = "Zieldatenbank";
        // 
        // configureSqlServerConnectionControl
        // 
        configureSqlServerConnectionControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
        configureSqlServerConnectionControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        configureSqlServerConnectionControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        configureSqlServerConnectionControl.Appearance.Options.UseBackColor = true;
        configureSqlServerConnectionControl.Appearance.Options.UseFont = true;
        configureSqlServerConnectionControl.Appearance.Options.UseForeColor = true;
        configureSqlServerConnectionControl.AutoScrollPositionX = 0;
        configureSqlServerConnectionControl.AutoScrollPositionY = 0;
        configureSqlServerConnectionControl.AutoSize = true;
        configureSqlServerConnectionControl.Configuration = null;
        configureSqlServerConnectionControl.Dock = DockStyle.Fill;
        configureSqlServerConnectionControl.Location = new Point(22, 0);
        configureSqlServerConnectionControl.Name = "configureSqlServerConnectionControl";
        configureSqlServerConnectionControl.Size = new Size(438, 215);
        configureSqlServerConnectionControl.TabIndex = 1;
        // 
        // progressWizardPage
        // 
        progressWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
        progressWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        progressWizardPage.Controls.Add(progressControl);
        progressWizardPage.Margin = new Padding(0);
        progressWizardPage.Name = "progressWizardPage";
        progressWizardPage.Size = new Size(482, 237);
        progressWizardPage.Tag = "hideheader";
        progressWizardPage.Text = "Verschieben";
        // 
        // progressControl
        // 
        progressControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
        progressControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        progressControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        progressControl.Appearance.Options.UseBackColor = true;
        progressControl.Appearance.Options.UseFont = true;
        progressControl.Appearance.Options.UseForeColor = true;
        progressControl.AutoScrollPositionX = 0;
        progressControl.AutoScrollPositionY = 0;
        progressControl.Dock = DockStyle.Fill;
        progressControl.Location = new Point(22, 0);
        progressControl.Name = "progressControl";
        progressControl.Size = new Size(438, 215);
        progressControl.StatusText = "Bitte warten Sie";
        progressControl.TabIndex = 5;
        // 
        // errorOccurredWizardPage
        // 
        errorOccurredWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
        errorOccurredWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        errorOccurredWizardPage.Controls.Add(errorOccurredInsideWizardUserControl1);
        errorOccurredWizardPage.Margin = new Padding(0);
        errorOccurredWizardPage.Name = "errorOccurredWizardPage";
        errorOccurredWizardPage.Size = new Size(482, 237);
        errorOccurredWizardPage.Text = "Fehler";
        // 
        // errorOccurredInsideWizardUserControl1
        // 
        errorOccurredInsideWizardUserControl1.Appearance.BackColor = Color.Transparent;
        errorOccurredInsideWizardUserControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        errorOccurredInsideWizardUserControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        errorOccurredInsideWizardUserControl1.Appearance.Options.UseBackColor = true;
        errorOccurredInsideWizardUserControl1.Appearance.Options.UseFont = true;
        errorOccurredInsideWizardUserControl1.Appearance.Options.UseForeColor = true;
        errorOccurredInsideWizardUserControl1.AutoScrollPositionX = 0;
        errorOccurredInsideWizardUserControl1.AutoScrollPositionY = 0;
        errorOccurredInsideWizardUserControl1.Dock = DockStyle.Fill;
        errorOccurredInsideWizardUserControl1.Location = new Point(22, 0);
        errorOccurredInsideWizardUserControl1.Name = "errorOccurredInsideWizardUserControl1";
        errorOccurredInsideWizardUserControl1.Size = new Size(438, 215);
        errorOccurredInsideWizardUserControl1.TabIndex = 11;
        // 
        // successWizardPage
        // 
        successWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
        successWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        successWizardPage.Margin = new Padding(0);
        successWizardPage.Name = "successWizardPage";
        successWizardPage.Size = new Size(482, 237);
        successWizardPage.Tag = "hideheader";
        successWizardPage.Text = "Erfolg!";
        // 
        // myWizardFooterPanelControl1
        // 
        myWizardFooterPanelControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        myWizardFooterPanelControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        myWizardFooterPanelControl1.Appearance.Options.UseFont = true;
        myWizardFooterPanelControl1.Appearance.Options.UseForeColor = true;
        myWizardFooterPanelControl1.AutoScrollPositionX = 0;
        myWizardFooterPanelControl1.AutoScrollPositionY = 0;
        myWizardFooterPanelControl1.AutoSize = true;
        myWizardFooterPanelControl1.Dock = DockStyle.Bottom;
        myWizardFooterPanelControl1.Location = new Point(0, 424);
        myWizardFooterPanelControl1.Margin = new Padding(0);
        myWizardFooterPanelControl1.Name = "myWizardFooterPanelControl1";
        myWizardFooterPanelControl1.Size = new Size(598, 44);
        myWizardFooterPanelControl1.TabIndex = 2;
        // 
        // wizardTopPanel
        // 
        wizardTopPanel.Dock = DockStyle.Top;
        wizardTopPanel.Location = new Point(0, 1);
        wizardTopPanel.Name = "wizardTopPanel";
        wizardTopPanel.Size = new Size(598, 55);
        wizardTopPanel.TabIndex = 0;
        // 
        // moveBackgroundWorker
        // 
        moveBackgroundWorker.WorkerReportsProgress = true;
        moveBackgroundWorker.WorkerSupportsCancellation = true;
        moveBackgroundWorker.DoWork += moveBackgroundWorker_DoWork;
        moveBackgroundWorker.ProgressChanged += moveBackgroundWorker_ProgressChanged;
        moveBackgroundWorker.RunWorkerCompleted += moveBackgroundWorker_RunWorkerCompleted;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = DockStyle.Top;
        formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formTopHorizontalLine.Location = new Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new Size(598, 1);
        formTopHorizontalLine.TabIndex = 3;
        // 
        // MoveProjectFromToSqlServerSkinnedWizardForm
        // 
        Appearance.BackColor = Color.FromArgb(250, 250, 250);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(598, 468);
        Controls.Add(wizardControl);
        Controls.Add(myWizardFooterPanelControl1);
        Controls.Add(wizardTopPanel);
        Controls.Add(formTopHorizontalLine);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "MoveProjectFromToSqlServerSkinnedWizardForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Datenbank verschieben";
        FormClosing += MoveProjectFromToSqlServerWizardForm_FormClosing;
        FormClosed += MoveProjectFromToSqlServerWizardForm_FormClosed;
        Load += MoveProjectFromToSqlServerWizardForm_Load;
        Shown += MoveProjectFromToSqlServerWizardForm_Shown;
        ((System.ComponentModel.ISupportInitialize)wizardControl).EndInit();
        wizardControl.ResumeLayout(false);
        welcomeWizardPage.ResumeLayout(false);
        destinationConfigurationWizardPage.ResumeLayout(false);
        destinationConfigurationWizardPage.PerformLayout();
        progressWizardPage.ResumeLayout(false);
        errorOccurredWizardPage.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
