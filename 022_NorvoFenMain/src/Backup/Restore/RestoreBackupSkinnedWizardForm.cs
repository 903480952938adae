/*
 * Runs a five-page restore wizard: choose a backup, choose a destination, watch progress, then
 * land on an error or success page. Load initializes and fills both content controls, and Shown
 * starts the welcome content. Next on the destination page switches to the progress page and calls
 * doRestore, which collects a RestoreWorkerInformation from both content controls and starts the
 * background worker. DoWork runs the restore and stores ProjectPathToLoad, WantRebuild and the
 * warnings, which RunWorkerCompleted and callers read once it finishes. Every PerformUpdateUI call
 * ends in DoUpdateUI, which recomputes the footer buttons for whichever page is selected.
 */
namespace NorvoFen.Main.Backup.Restore;

using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using ZetaShortPaths;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeGui.MiscControls;
using DevExpress.XtraTab;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;

public partial class RestoreBackupSkinnedWizardForm : DevExpressXtraFormBase
{
    /// <summary>
    /// Written only at the end of a restore that returns normally; it stays null if the restore
    /// throws or is cancelled before then.
    /// </summary>
    private List<string>? _warnings;

    /// <summary>
    /// Outside design mode, any change reported by either content control re-runs DoUpdateUI, so
    /// the Next button follows that page's CanNext.
    /// </summary>
    public RestoreBackupSkinnedWizardForm()
    {
        this.InitializeComponent();

        if (!DesignModeHelper.IsDesignMode)
        {
            this.welcomeWizardPageContent.NeedUpdateUI += (_, _) => this.PerformUpdateUI();
            this.destinationWizardPageContent.NeedUpdateUI += (_, _) => this.PerformUpdateUI();
        }
    }

    /// <summary>
    /// Set to null when DoWork starts and to the restored destination folder only after
    /// RestoreBackup returns, so it is null after a failed or cancelled restore.
    /// </summary>
    public ZspFileOrDirectoryInfo? ProjectPathToLoad{get;private set;}
    /// <summary>
    /// Reset to false at the start of DoWork and copied from the restore result only on success.
    /// </summary>
    public bool WantRebuild{get;private set;}

    /// <summary>
    /// ResetButtons runs first, so each page branch only states how it differs from the default
    /// buttons. The final else throws, so every new tab page needs its own branch here.
    /// </summary>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(this.UuiController))
        {
            base.DoUpdateUI(information);

            this.wizardControl.ResetButtons();
            this.wizardTopPanel.Visible = this.wizardControl.SelectedTabPage.WantShowTopWizardPanel();
            if (this.wizardControl.SelectedTabPage == this.welcomeWizardPage)
            {
                this.wizardControl.PreviousButton.Visible = false;
                this.wizardControl.NextButton.Enabled = this.welcomeWizardPageContent.CanNext();
            }
            else if (this.wizardControl.SelectedTabPage == this.selectDestinationWizardPage)
            {
                // Next on this page starts the restore, so its caption is switched to the start
                // text.
                this.wizardControl.NextButton.Text = Resources.Str_UIHelper_ButtonStartStopTextStart;
                this.wizardControl.NextButton.Enabled = this.destinationWizardPageContent.CanNext();
            }
            else if (this.wizardControl.SelectedTabPage == this.progressWizardPage)
            {
                this.wizardControl.PreviousButton.Visible = false;
                this.wizardControl.NextButton.Visible = false;
            }
            else if (this.wizardControl.SelectedTabPage == this.errorOccurredWizardPage)
            {
                this.wizardControl.NextButton.Enabled = false;
            }
            else if (this.wizardControl.SelectedTabPage == this.successWizardPage)
            {
                this.wizardControl.PreviousButton.Visible = false;
                this.wizardControl.NextButton.Visible = false;
                this.wizardControl.CancelButton.Text = Resources.Close;
            }
            else
            {
                // Reached only if the selected page is none of the five wizard pages.
                throw new ZpMainException();
            }
        }
    }

    /// <summary>
    /// Skipped in design mode. The lists are filled before the items are pushed into the controls,
    /// and only then are the buttons evaluated.
    /// </summary>
    private async void RestoreBackupWizardForm_Load(object sender, EventArgs e)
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
    /// The base fill runs first; each content control then gets this form, after which they can
    /// call back into it, for example through NotifyFillError.
    /// </summary>
    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();
        this.welcomeWizardPageContent.Initialize(this);
        this.destinationWizardPageContent.Initialize(this);
    }

    /// <summary>
    /// Closing by the user is refused while either the restore or the welcome page's fill is busy.
    /// Other close reasons fall through and stop both workers before the form goes away.
    /// </summary>
    private void RestoreBackupWizardForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (e.CloseReason == CloseReason.UserClosing)
        {
            if (this.restoreBackgroundWorker.IsBusy ||
                this.welcomeWizardPageContent.IsBusy())
            {
                e.Cancel = true;
                return;
            }
        }

        this.welcomeWizardPageContent.CheckStopFillBackgroundWorker();
        this.checkStopRestoreBackgroundWorker();
    }

    /// <summary>
    /// Built in doRestore from both content controls and passed as the worker argument; DoWork
    /// reads it with null-conditionals, so missing values reach the restore as null.
    /// </summary>
    internal sealed class RestoreWorkerInformation
    {
        public FileInfo ArchiveToRestore{get;set;}
        public string NewWebsiteName{get;set;}
    }

    /// <summary>
    /// Runs on a worker thread, so the application culture is applied here before any work that may
    /// produce localized text.
    /// </summary>
    private void restoreBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        MainHost.Instance?.ApplyCulture();

        var restoreWorkerInformation = (RestoreWorkerInformation) e.Argument;

        this.ProjectPathToLoad = null;
        this.WantRebuild = false;

        // The worker's cancelable object serves both as cancellation source and, below, as
        // progress sink; the host instance fills three separate constructor roles.
        var completeRestoreBackupController = new ProjectRestoreBackupController(
            MainHost.Instance.Project.Context,
            MainHost.Instance,
            new LayoutDownloadController(),
            new WidgetDownloadController(),
            MainHost.Instance,
            MainHost.Instance,
            this.restoreBackgroundWorker.GetCancelable(),
            RestoreBackupHelper.GetUpgradeProjectDelegate(this));

        var result =
            completeRestoreBackupController.RestoreBackup(MainHost.Instance.Project, new RestoreBackupInformation()
            {
                BackupZipFilePath = restoreWorkerInformation?.ArchiveToRestore?.FullName,
                NewWebName = restoreWorkerInformation?.NewWebsiteName,
                Progress = this.restoreBackgroundWorker.GetCancelable(),
            });

        // Exceptions from RestoreBackup skip these assignments and surface in RunWorkerCompleted
        // as e.Error.
        this.ProjectPathToLoad = new ZspFileOrDirectoryInfo(new DirectoryInfo(result.DestinationFolderPath));
        this.WantRebuild = result.WantRebuild;
        this._warnings = result.Warnings;
    }

    /// <summary>
    /// Raised on the thread that started the worker; a UserState that is not a string shows as
    /// empty text.
    /// </summary>
    private void restoreBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        string externalObject = e.UserState as string;
        this.progressControl.Text = externalObject ?? string.Empty;
    }

    /// <summary>
    /// Cancellation is checked first, including an OperationCanceledException delivered as the
    /// error, so a user cancel closes the form rather than showing the error page.
    /// </summary>
    private void restoreBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (e.Cancelled || e.Error.IsOperationCanceledException())
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        else if (e.Error != null)
        {
            this.welcomeWizardPageContent.IsListFillError = false; // In diesem Fall gehen wir nicht mehr auf die Startseite (für "Zurück") zurück.
            this.errorOccurredInsideWizardUserControl1.SetError(e.Error);
            this.wizardControl.SelectedTabPage = this.errorOccurredWizardPage;
            this.PerformUpdateUI();
        }
        else
        {
            // The success content is put into the page before it is selected; warnings are checked
            // last so the icon can be raised above that content.
            WizardSuccessUserControlSimple.PutInto(this.successWizardPage, "Erfolgreich wiederhergestellt");
            this.wizardControl.SelectedTabPage = this.successWizardPage;
            this.PerformUpdateUI();

            this.checkShowWarnings();
        }
    }

    /// <summary>
    /// Shows the clickable warnings icon only when at least one warning exists; BringToFront keeps
    /// it above the success content added to the same page.
    /// </summary>
    private void checkShowWarnings()
    {
        if (this._warnings is not null &&
            this._warnings.Count > 0)
        {
            this.warningsPictureBox.Visible = true;
            this.warningsPictureBox.BringToFront();
        }
    }

    /// <summary>
    /// Called from the Next handler after the progress page is already selected. The proxy is
    /// ensured before any restore work starts.
    /// </summary>
    private void doRestore()
    {
        ProxyEnsurer.EnsureProxyConnected(
            "Backup-Wiederherstellen",
            true);

        // Information erzeugen:
        var restoreWorkerInformation = new RestoreWorkerInformation();
        this.welcomeWizardPageContent.FillInfos(restoreWorkerInformation);
        this.destinationWizardPageContent.FillInfos(restoreWorkerInformation);

        this.PerformUpdateUI();

        // The same object filled above becomes e.Argument in DoWork.
        this.restoreBackgroundWorker.RunWorkerAsync(restoreWorkerInformation);
        this.PerformUpdateUI();
    }

    /// <summary>
    /// After CancelAsync this loop pumps messages every 200 ms. IsBusy is cleared only when the
    /// worker's completion is processed on the UI thread, so without DoEvents the loop would never
    /// end.
    /// </summary>
    private void checkStopRestoreBackgroundWorker()
    {
        if (this.restoreBackgroundWorker.IsBusy)
        {
            this.restoreBackgroundWorker.CancelAsync();
            while (this.restoreBackgroundWorker.IsBusy)
            {
                System.Threading.Thread.Sleep(200);
                Application.DoEvents();
            }
        }
    }

    /// <summary>
    /// On the progress page and on a busy welcome page the user must confirm; answering No sets
    /// DialogResult to None so the form stays open. An idle welcome page and the remaining pages
    /// close with Cancel, the success page with OK.
    /// </summary>
    private void wizardControl_CancelButtonClick(object sender, EventArgs e)
    {
        if (this.wizardControl.SelectedTabPage == this.progressWizardPage)
        {
            if (MainHost.Instance?.MessageBoxShow(
                    this, 
                    Resources.ConfirmCancel, 
                    RuntimeBaseConfiguration.ApplicationTitle,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.checkStopRestoreBackgroundWorker();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }
        else if (this.wizardControl.SelectedTabPage == this.welcomeWizardPage)
        {
            if (this.welcomeWizardPageContent.IsBusy())
            {
                if (MainHost.Instance?.MessageBoxShow(
                        this, 
                        Resources.ConfirmCancel, 

                        RuntimeBaseConfiguration.ApplicationTitle, 
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this.welcomeWizardPageContent.CheckStopFillBackgroundWorker();
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
        else if (this.wizardControl.SelectedTabPage == this.successWizardPage)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        else
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        this.PerformUpdateUI();
    }

    /// <summary>
    /// Only the destination page has extra handling: Next there selects the progress page and
    /// starts the restore.
    /// </summary>
    private void wizardControl_NextButtonClick(object sender, EventArgs e)
    {
        if (this.wizardControl.SelectedTabPage == this.selectDestinationWizardPage)
        {
            this.wizardControl.SelectedTabPage = this.progressWizardPage;
            this.doRestore();
        }

        this.PerformUpdateUI();
    }

    /// <summary>
    /// From the error page, Previous goes back to the welcome page when its list fill failed and to
    /// the destination page otherwise; a restore error clears that flag first.
    /// </summary>
    private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
    {
        if (this.wizardControl.SelectedTabPage == this.errorOccurredWizardPage)
        {
            this.wizardControl.SelectedTabPage = this.welcomeWizardPageContent.IsListFillError ? this.welcomeWizardPage : this.selectDestinationWizardPage;
        }

        this.PerformUpdateUI();
    }

    /// <summary>
    /// The welcome page's selection is passed to the destination content only when moving forward
    /// from welcome, not when coming back from a later page.
    /// </summary>
    private void wizardControl_SelectedTabPageChanged(object sender, TabPageChangedEventArgs e)
    {
        if (this.wizardControl.SelectedTabPage == this.selectDestinationWizardPage &&
            e.PrevPage == this.welcomeWizardPage)
        {
            this.destinationWizardPageContent.NotifySelectedPageChanged(this.welcomeWizardPageContent.SelectedItem);
        }
        
        this.PerformUpdateUI();
    }

    private void wizardControl_SelectedTabPageChanging(object sender, TabPageChangingEventArgs e)
    {
    }

    /// <summary>
    /// The welcome content starts its work only once the form is visible.
    /// </summary>
    private void RestoreBackupWizardForm_Shown(object sender, EventArgs e)
    {
        this.welcomeWizardPageContent.Start();
        this.PerformUpdateUI();
    }

    /// <summary>
    /// Warnings are shown separated by a blank line; a null list gives an empty text.
    /// </summary>
    private void pictureBox1_Click(object sender, EventArgs e)
    {
        using var textBoxForm = new TextBoxForm(
            string.Join(Environment.NewLine + Environment.NewLine, this._warnings?.ToArray() ?? []), 
            Resources.RestoreBackupSkinnedWizardForm_pictureBox1_Click_Warnings);
        textBoxForm.ShowDialog(this);
    }

    /// <summary>
    /// Selecting the error page raises SelectedPageChanged, whose handler calls PerformUpdateUI, so
    /// the buttons are updated without an explicit call here.
    /// </summary>
    public void NotifyFillError(Exception error)
    {
        this.errorOccurredInsideWizardUserControl1.SetError(error);
        this.wizardControl.SelectedTabPage = this.errorOccurredWizardPage;
    }
}
