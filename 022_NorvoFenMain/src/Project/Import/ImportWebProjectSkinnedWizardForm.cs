/*
 * Runs a five-page dialog that imports a web project into the current host project. The welcome
 * and settings content controls gather the import inputs. On the settings page, Next switches to
 * the progress page and starts the import on a BackgroundWorker. The worker's completion handler
 * then closes the dialog on cancellation, shows the error page on failure, or shows the success
 * page. Every navigation or input change goes through PerformUpdateUI, which leads to DoUpdateUI
 * resetting the wizard buttons and setting them again for the current page.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.Project.Import;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeGui.MiscControls;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.Project.Import
{
  public class ImportWebProjectSkinnedWizardForm : DevExpressXtraFormBase
  {
    #region " deklarationen "

    private System.ComponentModel.IContainer components = null;
    private MyWizardTabControl wizardControl;
    private MyWizardTabPage welcomeWizardPage;
    private MyWizardTabPage importSettingsWizardPage;
    private MyWizardTabPage progressWizardPage;
    private WizardProgressUserControlSimple progressControl;
    private MyWizardTabPage errorOccurredWizardPage;
    private MyWizardTabPage successWizardPage;
    private MyWizardFooterPanelControl myWizardFooterPanelControl1;
    private MyWizardTopHeaderPanelControl wizardTopPanel;
    private System.ComponentModel.BackgroundWorker createBackupBackgroundWorker;
    private ErrorOccurredInsideWizardUserControl errorOccurredInsideWizardUserControl1;
    private ImportWebProjectWelcomeWizardPageContentControl welcomeContent;
    private ImportWebProjectSettingsWizardPageContentControl settingsContent;

    #endregion

    #region " ctor "
    public ImportWebProjectSkinnedWizardForm()
    {
      InitializeComponent();
      if (!DesignModeHelper.IsDesignMode)
      {
        // The content controls raise NeedUpdateUI when their input changes, so the Next button's
        // enabled state is worked out again. The handlers are not attached in design mode.
        welcomeContent.NeedUpdateUI += (a, b) => PerformUpdateUI();
        settingsContent.NeedUpdateUI += (a, b) => PerformUpdateUI();
      }
    }
    #endregion

    #region " event handler "
    /// <summary>
    /// The lists are filled before item values are pushed into the controls, and only then are the
    /// buttons refreshed. Because this is async void, any exception is caught here and reported to
    /// the host rather than escaping.
    /// </summary>
    private async void ImportWebProjectForm_Load(object sender, System.EventArgs e)
    {
      try
      {
        if (!DesignModeHelper.IsDesignMode)
        {
          CenterToParent();

          await InitiallyFillLists();
          await FillItemToControls();

          PerformUpdateUI();
        }
      }
      catch (System.Exception ex)
      {
        MainHost.Instance.NotifyAboutException(ex);
      }
    }

    private async void ImportWebProjectForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      try
      {
        // A close started by the user is refused while the import runs. Any other close reason
        // falls through, cancels the worker and waits for it, then writes the control values back.
        if (e.CloseReason == CloseReason.UserClosing)
          if (createBackupBackgroundWorker.IsBusy)
          {
            e.Cancel = true; return;
          }
        checkStopCreateBackupBackgroundWorker();
        await FillControlsToItem();
      }
      catch (System.Exception ex)
      {
        MainHost.Instance.NotifyAboutException(ex);
      }
    }

    /// <summary>
    /// Both content controls fill this object and it is passed as the worker argument, so the
    /// worker thread reads plain values instead of the controls.
    /// </summary>
    internal sealed class ImportWorkerInformation
    {
      public string WebProjectSourcePath { get; set; }
      public string ObjectIDPrefix { get; set; }
    }

    private void createBackupBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      // DoWork runs on a thread-pool thread, so the host culture is applied there before
      // importing.
      MainHost.Instance.ApplyCulture();

      var a = (ImportWorkerInformation)e.Argument;

      var c = new WebProjectImportController();
      // Any exception from DoImport, including a cancellation exception, reaches
      // RunWorkerCompleted as e.Error rather than being thrown here.
      c.DoImport(MainHost.Instance.Project, a.WebProjectSourcePath, a.ObjectIDPrefix, createBackupBackgroundWorker.GetCancelable());
    }

    /// <summary>
    /// The caller has already switched to the progress page. The UI is refreshed both before and
    /// after RunWorkerAsync. RunWorkerAsync throws if the worker is already busy.
    /// </summary>
    private void doBackup()
    {
      var arguments = new ImportWorkerInformation();
      welcomeContent.FillInfos(arguments);
      settingsContent.FillInfos(arguments);

      PerformUpdateUI();

      createBackupBackgroundWorker.RunWorkerAsync(arguments);

      PerformUpdateUI();
    }

    private void createBackupBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // If UserState is not a string, the progress text becomes null.
      var text = e.UserState as string;
      progressControl.Text = text;
    }

    private void createBackupBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // A cancellation is recognised either from e.Cancelled or from a cancellation exception
      // thrown by the import. Either way the dialog closes with DialogResult.Cancel instead of
      // showing the error page.
      if (e.Cancelled || CancelHelper.IsOperationCanceledException(e.Error))
      {
        DialogResult = DialogResult.Cancel;
        Close();
        return;
      }
      else if (e.Error != null)
      {
        errorOccurredInsideWizardUserControl1.SetError(e.Error);
        wizardControl.SelectedTabPage = errorOccurredWizardPage;
        PerformUpdateUI();
        return;
      }
      else
      {
        // The success content is placed into the success page only at this point.
        WizardSuccessUserControlSimple.PutInto(successWizardPage, "Erfolgreich importiert");
        wizardControl.SelectedTabPage = successWizardPage;
        PerformUpdateUI();
      }
    }

    #endregion

    #region " private "

    /// <summary>
    /// Requests cancellation, then polls every 200 ms while pumping messages. BackgroundWorker
    /// clears IsBusy through a message posted to the UI thread, so this loop would never end
    /// without DoEvents. RunWorkerCompleted can run during this wait.
    /// </summary>
    private void checkStopCreateBackupBackgroundWorker()
    {
      if (createBackupBackgroundWorker.IsBusy)
      {
        createBackupBackgroundWorker.CancelAsync();
        while (createBackupBackgroundWorker.IsBusy)
        { System.Threading.Thread.Sleep(200); System.Windows.Forms.Application.DoEvents(); }
      }
    }

    #endregion

    #region " wizard event handler "

    /// <summary>
    /// Each page gets its own cancel behaviour. On the progress page the user must confirm, and
    /// answering Yes stops the worker, whose completion handler then closes the dialog. Answering
    /// No resets DialogResult to None so the dialog stays open. On the success page the button
    /// means close and returns OK. Any page not listed here throws.
    /// </summary>
    private void wizardControl_CancelButtonClick(object sender, EventArgs e)
    {
      if (wizardControl.SelectedTabPage == welcomeWizardPage)
      {
        DialogResult = DialogResult.Cancel;
        Close();
      }
      else if (wizardControl.SelectedTabPage == importSettingsWizardPage)
      {
        DialogResult = DialogResult.Cancel;
        Close();
      }
      else if (wizardControl.SelectedTabPage == progressWizardPage)
      {
        var a = MainHost.Instance.MessageBoxShow(this, Properties.Resources.ConfirmCancel, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        if (a == DialogResult.Yes)
          checkStopCreateBackupBackgroundWorker();
        else
          DialogResult = DialogResult.None;
      }
      else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
      {
        DialogResult = DialogResult.Cancel;
        Close();
      }
      else if (wizardControl.SelectedTabPage == successWizardPage)
      {
        DialogResult = DialogResult.OK;
        Close();
      }
      else
        throw new ZpMainException();

      PerformUpdateUI();
    }

    /// <summary>
    /// Only the settings page is handled here, and leaving it starts the import. No other page gets
    /// extra handling in this method.
    /// </summary>
    private void wizardControl_NextButtonClick(object sender, EventArgs e)
    {
      if (wizardControl.SelectedTabPage == importSettingsWizardPage)
      {
        wizardControl.SelectedTabPage = progressWizardPage;
        doBackup();
      }
      PerformUpdateUI();
    }

    /// <summary>
    /// Going back from the error page returns to the settings page, so the user can change the
    /// inputs and start again.
    /// </summary>
    private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
    {
      if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
      {
        wizardControl.SelectedTabPage = importSettingsWizardPage;
      }
      PerformUpdateUI();
    }

    private void wizardControl_SelectedTabPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
    {
      PerformUpdateUI();
    }

    private void wizardControl_SelectedTabPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
    {
      PerformUpdateUI();
    }

    #endregion

    /// <summary>
    /// Disposes the designer container when disposing, and then the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      wizardControl = new MyWizardTabControl();
      welcomeWizardPage = new MyWizardTabPage();
      welcomeContent = new ImportWebProjectWelcomeWizardPageContentControl();
      importSettingsWizardPage = new MyWizardTabPage();
      settingsContent = new ImportWebProjectSettingsWizardPageContentControl();
      progressWizardPage = new MyWizardTabPage();
      progressControl = new WizardProgressUserControlSimple();
      errorOccurredWizardPage = new MyWizardTabPage();
      errorOccurredInsideWizardUserControl1 = new ErrorOccurredInsideWizardUserControl();
      successWizardPage = new MyWizardTabPage();
      myWizardFooterPanelControl1 = new MyWizardFooterPanelControl();
      wizardTopPanel = new MyWizardTopHeaderPanelControl();
      createBackupBackgroundWorker = new BackgroundWorker();
      ((System.ComponentModel.ISupportInitialize)wizardControl).BeginInit();
      wizardControl.SuspendLayout();
      welcomeWizardPage.SuspendLayout();
      importSettingsWizardPage.SuspendLayout();
      progressWizardPage.SuspendLayout();
      errorOccurredWizardPage.SuspendLayout();
      SuspendLayout();
      //
      // wizardControl
      //
      wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
      wizardControl.Location = new System.Drawing.Point(0, 55);
      wizardControl.Name = "wizardControl";
      wizardControl.SelectedTabPage = welcomeWizardPage;
      wizardControl.Size = new System.Drawing.Size(598, 369);
      wizardControl.TabIndex = 6;
      wizardControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { welcomeWizardPage, importSettingsWizardPage, progressWizardPage, errorOccurredWizardPage, successWizardPage });
      wizardControl.CancelButtonClick += wizardControl_CancelButtonClick;
      wizardControl.NextButtonClick += wizardControl_NextButtonClick;
      wizardControl.PreviousButtonClick += wizardControl_PreviousButtonClick;
      wizardControl.SelectedPageChanged += wizardControl_SelectedTabPageChanged;
      wizardControl.SelectedPageChanging += wizardControl_SelectedTabPageChanging;
      //
      // welcomeWizardPage
      //
      welcomeWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
      welcomeWizardPage.Appearance.PageClient.Options.UseBackColor = true;
      welcomeWizardPage.Controls.Add(welcomeContent);
      welcomeWizardPage.Margin = new System.Windows.Forms.Padding(0);
      welcomeWizardPage.Name = "welcomeWizardPage";
      welcomeWizardPage.Size = new System.Drawing.Size(598, 369);
      welcomeWizardPage.Text = "Projekt importieren";
      //
      // welcomeContent
      //
      welcomeContent.Appearance.BackColor = System.Drawing.Color.Transparent;
      welcomeContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      welcomeContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
      welcomeContent.Appearance.Options.UseBackColor = true;
      welcomeContent.Appearance.Options.UseFont = true;
      welcomeContent.Appearance.Options.UseForeColor = true;
      welcomeContent.AutoScrollPositionX = 0;
      welcomeContent.AutoScrollPositionY = 0;
      welcomeContent.Dock = System.Windows.Forms.DockStyle.Fill;
      welcomeContent.Location = new System.Drawing.Point(22, 0);
      welcomeContent.Name = "welcomeContent";
      welcomeContent.Size = new System.Drawing.Size(554, 347);
      welcomeContent.TabIndex = 6;
      //
      // importSettingsWizardPage
      //
      importSettingsWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
      importSettingsWizardPage.Appearance.PageClient.Options.UseBackColor = true;
      importSettingsWizardPage.Controls.Add(settingsContent);
      importSettingsWizardPage.Margin = new System.Windows.Forms.Padding(0);
      importSettingsWizardPage.Name = "importSettingsWizardPage";
      importSettingsWizardPage.Size = new System.Drawing.Size(482, 238);
      importSettingsWizardPage.Text = "Einstellungen";
      //
      // settingsContent
      //
      settingsContent.Appearance.BackColor = System.Drawing.Color.Transparent;
      settingsContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      settingsContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
      settingsContent.Appearance.Options.UseBackColor = true;
      settingsContent.Appearance.Options.UseFont = true;
      settingsContent.Appearance.Options.UseForeColor = true;
      settingsContent.AutoScrollPositionX = 0;
      settingsContent.AutoScrollPositionY = 0;
      settingsContent.Dock = System.Windows.Forms.DockStyle.Fill;
      settingsContent.Location = new System.Drawing.Point(22, 0);
      settingsContent.Name = "settingsContent";
      settingsContent.Size = new System.Drawing.Size(438, 216);
      settingsContent.TabIndex = 5;
      //
      // progressWizardPage
      //
      progressWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
      progressWizardPage.Appearance.PageClient.Options.UseBackColor = true;
      progressWizardPage.Controls.Add(progressControl);
      progressWizardPage.Margin = new System.Windows.Forms.Padding(0);
      progressWizardPage.Name = "progressWizardPage";
      progressWizardPage.Size = new System.Drawing.Size(482, 238);
      progressWizardPage.Tag = "hideheader";
      progressWizardPage.Text = "Import";
      //
      // progressControl
      //
      progressControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
      progressControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      progressControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
      progressControl.Appearance.Options.UseBackColor = true;
      progressControl.Appearance.Options.UseFont = true;
      progressControl.Appearance.Options.UseForeColor = true;
      progressControl.AutoScrollPositionX = 0;
      progressControl.AutoScrollPositionY = 0;
      progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
      progressControl.Location = new System.Drawing.Point(22, 0);
      progressControl.Name = "progressControl";
      progressControl.Size = new System.Drawing.Size(438, 216);
      progressControl.StatusText = "Bitte warten Sie";
      progressControl.TabIndex = 5;
      //
      // errorOccurredWizardPage
      //
      errorOccurredWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
      errorOccurredWizardPage.Appearance.PageClient.Options.UseBackColor = true;
      errorOccurredWizardPage.Controls.Add(errorOccurredInsideWizardUserControl1);
      errorOccurredWizardPage.Margin = new System.Windows.Forms.Padding(0);
      errorOccurredWizardPage.Name = "errorOccurredWizardPage";
      errorOccurredWizardPage.Size = new System.Drawing.Size(482, 238);
      errorOccurredWizardPage.Text = "Fehler";
      //
      // errorOccurredInsideWizardUserControl1
      //
      errorOccurredInsideWizardUserControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
      errorOccurredInsideWizardUserControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      errorOccurredInsideWizardUserControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
      errorOccurredInsideWizardUserControl1.Appearance.Options.UseBackColor = true;
      errorOccurredInsideWizardUserControl1.Appearance.Options.UseFont = true;
      errorOccurredInsideWizardUserControl1.Appearance.Options.UseForeColor = true;
      errorOccurredInsideWizardUserControl1.AutoScrollPositionX = 0;
      errorOccurredInsideWizardUserControl1.AutoScrollPositionY = 0;
      errorOccurredInsideWizardUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      errorOccurredInsideWizardUserControl1.Location = new System.Drawing.Point(22, 0);
      errorOccurredInsideWizardUserControl1.Name = "errorOccurredInsideWizardUserControl1";
      errorOccurredInsideWizardUserControl1.Size = new System.Drawing.Size(438, 216);
      errorOccurredInsideWizardUserControl1.TabIndex = 11;
      //
      // successWizardPage
      //
      successWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
      successWizardPage.Appearance.PageClient.Options.UseBackColor = true;
      successWizardPage.Margin = new System.Windows.Forms.Padding(0);
      successWizardPage.Name = "successWizardPage";
      successWizardPage.Size = new System.Drawing.Size(482, 238);
      successWizardPage.Tag = "hideheader";
      successWizardPage.Text = "Erfolg!";
      //
      // myWizardFooterPanelControl1
      //
      myWizardFooterPanelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      myWizardFooterPanelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
      myWizardFooterPanelControl1.Appearance.Options.UseFont = true;
      myWizardFooterPanelControl1.Appearance.Options.UseForeColor = true;
      myWizardFooterPanelControl1.AutoScrollPositionX = 0;
      myWizardFooterPanelControl1.AutoScrollPositionY = 0;
      myWizardFooterPanelControl1.AutoSize = true;
      myWizardFooterPanelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
      myWizardFooterPanelControl1.Location = new System.Drawing.Point(0, 424);
      myWizardFooterPanelControl1.Margin = new System.Windows.Forms.Padding(0);
      myWizardFooterPanelControl1.Name = "myWizardFooterPanelControl1";
      myWizardFooterPanelControl1.Size = new System.Drawing.Size(598, 44);
      myWizardFooterPanelControl1.TabIndex = 5;
      //
      // wizardTopPanel
      //
      wizardTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
      wizardTopPanel.Location = new System.Drawing.Point(0, 0);
      wizardTopPanel.Name = "wizardTopPanel";
      wizardTopPanel.Size = new System.Drawing.Size(598, 55);
      wizardTopPanel.TabIndex = 4;
      //
      // createBackupBackgroundWorker
      //
      createBackupBackgroundWorker.WorkerReportsProgress = true;
      createBackupBackgroundWorker.WorkerSupportsCancellation = true;
      createBackupBackgroundWorker.DoWork += createBackupBackgroundWorker_DoWork;
      createBackupBackgroundWorker.ProgressChanged += createBackupBackgroundWorker_ProgressChanged;
      createBackupBackgroundWorker.RunWorkerCompleted += createBackupBackgroundWorker_RunWorkerCompleted;
      //
      // ImportWebProjectSkinnedWizardForm
      //
      Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
      Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
      Appearance.Options.UseBackColor = true;
      Appearance.Options.UseFont = true;
      Appearance.Options.UseForeColor = true;
      AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(598, 468);
      Controls.Add(wizardControl);
      Controls.Add(myWizardFooterPanelControl1);
      Controls.Add(wizardTopPanel);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "ImportWebProjectSkinnedWizardForm";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      Text = "Projekt importieren";
      FormClosing += ImportWebProjectForm_FormClosing;
      Load += ImportWebProjectForm_Load;
      ((System.ComponentModel.ISupportInitialize)wizardControl).EndInit();
      wizardControl.ResumeLayout(false);
      welcomeWizardPage.ResumeLayout(false);
      importSettingsWizardPage.ResumeLayout(false);
      progressWizardPage.ResumeLayout(false);
      errorOccurredWizardPage.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }

    /// <summary>
    /// The base data is filled first, and then each content control fills itself from it.
    /// </summary>
    protected override async Task FillItemToControls()
    {
      await base.FillItemToControls();

      welcomeContent.FillItemToControls();
      settingsContent.FillItemToControls();
    }

    /// <summary>
    /// The base runs first, and then each content control writes its values back. This is called
    /// from FormClosing, after the worker has stopped.
    /// </summary>
    protected override async Task FillControlsToItem()
    {
      await base.FillControlsToItem();

      welcomeContent.FillControlsToItem();
      settingsContent.FillControlsToItem();
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
      // The update runs only when the UI-update controller allows it at this point.
      if (information.CanDoUpdateUI(UuiController))
      {
        base.DoUpdateUI(information);

        // The buttons are reset to their defaults first, so each page branch below only changes
        // what differs for that page.
        wizardControl.ResetButtons();
        wizardTopPanel.Visible = wizardControl.SelectedTabPage.WantShowTopWizardPanel();

        if (wizardControl.SelectedTabPage == welcomeWizardPage)
        {
          wizardControl.PreviousButton.Visible = false;
          wizardControl.NextButton.Enabled = welcomeContent.CanNext();
        }
        else if (wizardControl.SelectedTabPage == importSettingsWizardPage)
        {
          // On the settings page Next starts the import, so its label is changed to the start
          // text.
          wizardControl.NextButton.Text = global::NorvoFen.Main.Properties.Resources.Str_UIHelper_ButtonStartStopTextStart;
          wizardControl.NextButton.Enabled = settingsContent.CanNext();
        }
        else if (wizardControl.SelectedTabPage == progressWizardPage)
        {
          wizardControl.NextButton.Visible = false;
          wizardControl.PreviousButton.Visible = false;
        }
        else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
        {
          // From the error page the user can only go back or cancel.
          wizardControl.NextButton.Enabled = false;
        }
        else if (wizardControl.SelectedTabPage == successWizardPage)
        {
          wizardControl.NextButton.Visible = false;
          wizardControl.PreviousButton.Visible = false;
          // On the success page only the cancel button is left, relabelled as close, and in the
          // cancel handler it returns OK.
          wizardControl.CancelButton.Text = Resources.Close;
        }
        else
          throw new ZpMainException();
      }
    }
  }
}
