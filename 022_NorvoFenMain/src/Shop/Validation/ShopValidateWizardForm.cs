/*
 * Runs a shop validation on a background worker and guides the user through a tabbed wizard with
 * welcome, progress, error, results and success pages. The Load handler switches to the progress
 * page before the form appears, and the Shown handler starts the worker, which calls
 * ShopValidationController.Validate with the shop context and a cancelable taken from the worker.
 * On completion the form goes to the error page, to the results page when items were found, or to
 * the success page when none were. The handlers call PerformUpdateUI after changing state, and the
 * DoUpdateUI override then sets the buttons for the selected page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App;
using Control = System.Windows.Forms.Control;
using DevExpress.XtraTab;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.Shop.Validation;

public class ShopValidateWizardForm : DevExpressXtraFormBase
{
    /// <summary>
    /// Set once the user has confirmed a cancel and cancellation was requested from a busy worker.
    /// It disables Cancel on the progress page and makes completion close the form with
    /// DialogResult.Cancel whatever the outcome. The shown code never sets it back to false.
    /// </summary>
    private bool _closeOnCancel;
    private IContainer components;
    private FormTopHorizontalLine formTopHorizontalLine;
    private ErrorOccurredInsideWizardUserControl errorOccurredInsideWizardUserControl1;
    private MyWizardTopHeaderPanelControl wizardTopPanel;
    private MyWizardTabControl wizardControl;
    private MyWizardTabPage welcomeWizardPage;
    private MyWizardTabPage progressWizardPage;
    private WizardProgressUserControlSimple progressControl;
    private MyWizardTabPage errorOccurredWizardPage;
    private MyWizardTabPage successWizardPage;
    private MyWizardFooterPanelControl myWizardFooterPanelControl1;
    private MyWizardTabPage resultsWizardTabPage;
    private BackgroundWorker scanningBackgroundWorker;
    private ShopValidateResultsWizardContentControl resultsContent;

    public ShopValidateWizardForm()
    {
        InitializeComponent();

        // Skipped at design time, so the designer neither subscribes to the results content nor
        // calls Init on it.
        if (!DesignModeHelper.IsDesignMode)
        {
            // Lets the results content ask the form to refresh its buttons.
            resultsContent.NeedUpdateUI += delegate
            {
                PerformUpdateUI(null);
            };
            resultsContent.Init();
        }
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // The base update and ResetButtons run first, so every page starts from the default button
        // state and each branch below changes only what differs.
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
            wizardControl.ResetButtons();

            wizardTopPanel.Visible = wizardControl.SelectedTabPage.WantShowTopWizardPanel();

            // The welcome page keeps the default buttons.
            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
            }
            else if (wizardControl.SelectedTabPage == progressWizardPage)
            {
                wizardControl.PreviousButton.Visible = false;
                wizardControl.NextButton.Visible = false;
                // After a confirmed cancel, Cancel stays disabled so it cannot be pressed again
                // while the worker stops.
                if (_closeOnCancel)
                {
                    wizardControl.CancelButton.Enabled = false;
                }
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
            else if (wizardControl.SelectedTabPage == resultsWizardTabPage)
            {
                wizardControl.NextButton.Visible = false;
                wizardControl.CancelButton.Text = Resources.SR_WebProjectCreateWizardForm_Close;

                // The Previous button takes the place of the hidden Next button and gets a new
                // caption; clicking it on this page runs the check again.
                wizardControl.PreviousButton.Location = wizardControl.NextButton.Location;
                wizardControl.PreviousButton.Text = Resources.CheckAgain;

                resultsContent.PerformUpdateUI(null);
            }
            else
            {
                // A selected page that is not one of the five pages throws.
                throw new ZpMainException();
            }
        }
    }

    /// <summary>
    /// Exceptions are passed to NotifyAboutException instead of escaping the async void handler.
    /// The two awaited steps run in order: InitiallyFillLists, then FillItemToControls.
    /// </summary>
    private async void CheckHyperlinksWizardForm_Load(object sender, EventArgs e)
    {
        try
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();

                // Im Load-Event wird erst aufgerufen, wenn die Form dargestellt wird; wir wechseln also zur Fortschrittsanzeige bevor die Form erscheint
                wizardControl.SelectedTabPage = progressWizardPage;

                PerformUpdateUI(null);
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// The check starts only after the form is visible; doCheck starts the worker without waiting
    /// for it.
    /// </summary>
    private void ShopValidateWizardForm_Shown(object sender, EventArgs e)
    {
        doCheck();
        PerformUpdateUI(null);
    }

    private async void CheckHyperlinksWizardForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        try
        {
            // A close by the user is refused while the worker runs. Any other close waits for the
            // worker to stop and then calls FillControlsToItem.
            if (e.CloseReason == CloseReason.UserClosing && scanningBackgroundWorker.IsBusy)
            {
                e.Cancel = true;
                return;
            }

            checkStopScanningBackgroundWorker(true);

            await FillControlsToItem();
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void scanningBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        // Runs on the worker thread. The application culture is applied to that thread before
        // validation. The result travels through e.Result to the completion handler.
        MainHost.Instance.ApplyCulture();

        ShopValidationResult result = ShopValidationController.Validate(new ShopValidationInformation
        {
            Context = MainHost.Instance.ShopContext,
            Cancelable = scanningBackgroundWorker.GetCancelable(),
        });

        e.Result = result;
    }

    private void scanningBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        // A user state that is not a string becomes null.
        var userSt = e.UserState as string;

        ((Control) progressControl).Text = userSt;
    }

    private void scanningBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // Cancellation is checked before errors, so a canceled run never shows the error page.
        // _closeOnCancel also closes the form when the worker finished normally after a cancel was
        // requested.
        if (e.Cancelled || e.Error.IsOperationCanceledException() || _closeOnCancel)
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

        // e.Result is read only here, where Error is null; RunWorkerCompletedEventArgs.Result
        // throws when Error is set.
        var result = (ShopValidationResult) e.Result;

        // With 3 items the results page is shown; with 0 items the success page is shown.
        if (result.Items.Count > 0)
        {
            resultsContent.SetData(result.Items);

            wizardControl.SelectedTabPage = resultsWizardTabPage;
        }
        else
        {
            wizardControl.SelectedTabPage = successWizardPage;
        }
            
        // The success message is put into the success page on both paths.
        WizardSuccessUserControlSimple.PutInto(successWizardPage, @"Alle Prüfungen waren erfolgreich");

        PerformUpdateUI(null);
    }

    private void doCheck()
    {
        PerformUpdateUI(null);
        // RunWorkerAsync throws InvalidOperationException if the worker is still busy.
        scanningBackgroundWorker.RunWorkerAsync();
        PerformUpdateUI(null);
    }

    private void wizardControl_CancelButtonClick(object sender, EventArgs e)
    {
        if (wizardControl.SelectedTabPage == progressWizardPage)
        {
            // On the progress page, confirmation is asked only if no cancel is already pending.
            // Setting DialogResult to None keeps a modal form open.
            if (!_closeOnCancel && MainHost.Instance.MessageBoxShow(this, Resources.ConfirmCancel, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // _closeOnCancel is set only when the worker was busy and cancellation was
                // requested. The form then closes from RunWorkerCompleted.
                if (checkStopScanningBackgroundWorker(false))
                {
                    _closeOnCancel = true;
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }
        else if (wizardControl.SelectedTabPage == successWizardPage)
        {
            // On the success page Cancel shows the Close caption and ends the wizard with OK. On
            // the other pages it ends the wizard with Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }
        else
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        PerformUpdateUI(null);
    }

    private void wizardControl_NextButtonClick(object sender, EventArgs e)
    {
        // Next on the welcome page only refreshes the UI. On the progress and error pages it would
        // throw, but DoUpdateUI hides or disables Next there.
        if (wizardControl.SelectedTabPage == welcomeWizardPage)
        {
        }
        else if (wizardControl.SelectedTabPage == resultsWizardTabPage)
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
            throw new ZpMainException();
        }

        PerformUpdateUI(null);
    }

    private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
    {
        // From the error page or the results page the check runs again on the progress page. From
        // the success page the wizard goes back to the welcome page.
        if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
        {
            wizardControl.SelectedTabPage = progressWizardPage;
            doCheck();
        }
        else if (wizardControl.SelectedTabPage == successWizardPage)
        {
            wizardControl.SelectedTabPage = welcomeWizardPage;
        }

        else if (wizardControl.SelectedTabPage == resultsWizardTabPage)
        {
            wizardControl.SelectedTabPage = progressWizardPage;
            doCheck();
        }

        else
        {
            throw new ZpMainException();
        }

        PerformUpdateUI(null);
    }

    private bool checkStopScanningBackgroundWorker(bool wait)
    {
        // Returns true only when the worker was busy and wait is false. With wait true, the loop
        // sleeps 200 ms and pumps messages until IsBusy clears, so RunWorkerCompleted can run on
        // the UI thread. It then returns false, and it also returns false when the worker was
        // idle.
        if (scanningBackgroundWorker.IsBusy)
        {
            scanningBackgroundWorker.CancelAsync();

            if (wait)
            {
                while (scanningBackgroundWorker.IsBusy)
                {
                    System.Threading.Thread.Sleep(200);
                    Application.DoEvents();
                }

                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Both page events refresh the buttons, so they match the page being left and the page being
    /// entered.
    /// </summary>
    private void wizardControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
    {
        PerformUpdateUI(null);
    }

    /// <summary>
    ///     Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        // Disposes the designer container, which holds the components registered with it.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    ///     Erforderliche Methode für die Designerunterstützung.
    ///     Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        wizardTopPanel = new MyWizardTopHeaderPanelControl();
        wizardControl = new MyWizardTabControl();
        welcomeWizardPage = new MyWizardTabPage();
        progressWizardPage = new MyWizardTabPage();
        progressControl = new WizardProgressUserControlSimple();
        errorOccurredWizardPage = new MyWizardTabPage();
        errorOccurredInsideWizardUserControl1 = new ErrorOccurredInsideWizardUserControl();
        resultsWizardTabPage = new MyWizardTabPage();
        resultsContent = new ShopValidateResultsWizardContentControl();
        successWizardPage = new MyWizardTabPage();
        myWizardFooterPanelControl1 = new MyWizardFooterPanelControl();
        scanningBackgroundWorker = new System.ComponentModel.BackgroundWorker();
        formTopHorizontalLine = new FormTopHorizontalLine();
        ((System.ComponentModel.ISupportInitialize) wizardControl).BeginInit();
        wizardControl.SuspendLayout();
        progressWizardPage.SuspendLayout();
        errorOccurredWizardPage.SuspendLayout();
        resultsWizardTabPage.SuspendLayout();
        SuspendLayout();
        //
        // wizardTopPanel
        //
        wizardTopPanel.Dock = DockStyle.Top;
        wizardTopPanel.Location = new System.Drawing.Point(0, 1);
        wizardTopPanel.Name = "wizardTopPanel";
        wizardTopPanel.Size = new System.Drawing.Size(598, 55);
        wizardTopPanel.TabIndex = 0;
        //
        // wizardControl
        //
        wizardControl.Dock = DockStyle.Fill;
        wizardControl.Location = new System.Drawing.Point(0, 56);
        wizardControl.Name = "wizardControl";
        wizardControl.SelectedTabPage = welcomeWizardPage;
        wizardControl.Size = new System.Drawing.Size(598, 368);
        wizardControl.TabIndex = 1;
        wizardControl.TabPages.AddRange(new XtraTabPage[]
        {
            welcomeWizardPage,
            progressWizardPage,
            errorOccurredWizardPage,
            resultsWizardTabPage,
            successWizardPage
        });
        wizardControl.CancelButtonClick += wizardControl_CancelButtonClick;
        wizardControl.NextButtonClick += wizardControl_NextButtonClick;
        wizardControl.PreviousButtonClick += wizardControl_PreviousButtonClick;
        wizardControl.SelectedPageChanged += wizardControl_SelectedPageChanged;
        wizardControl.SelectedPageChanging += wizardControl_SelectedPageChanging;
        //
        // welcomeWizardPage
        //
        welcomeWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        welcomeWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        welcomeWizardPage.Margin = new Padding(0);
        welcomeWizardPage.Name = "welcomeWizardPage";
        welcomeWizardPage.Size = new System.Drawing.Size(598, 368);
        welcomeWizardPage.Text = @"Shop überprüfen";
        //
        // progressWizardPage
        //
        progressWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        progressWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        progressWizardPage.Controls.Add(progressControl);
        progressWizardPage.Margin = new Padding(0);
        progressWizardPage.Name = "progressWizardPage";
        progressWizardPage.Size = new System.Drawing.Size(632, 386);
        progressWizardPage.Tag = "hideheader";
        progressWizardPage.Text = @"Überprüfen";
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
        progressControl.Dock = DockStyle.Fill;
        progressControl.Location = new System.Drawing.Point(22, 0);
        progressControl.Name = @"progressControl";
        progressControl.Size = new System.Drawing.Size(588, 364);
        progressControl.StatusText = "";
        progressControl.TabIndex = 5;
        //
        // errorOccurredWizardPage
        //
        errorOccurredWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        errorOccurredWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        errorOccurredWizardPage.Controls.Add(errorOccurredInsideWizardUserControl1);
        errorOccurredWizardPage.Margin = new Padding(0);
        errorOccurredWizardPage.Name = "errorOccurredWizardPage";
        errorOccurredWizardPage.Size = new System.Drawing.Size(632, 386);
        errorOccurredWizardPage.Text = "Fehler";
        //
        // errorOccurredInsideWizardUserControl1
        //
        errorOccurredInsideWizardUserControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
        errorOccurredInsideWizardUserControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        errorOccurredInsideWizardUserControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        errorOccurredInsideWizardUserControl1.Appearance.Options.UseBackColor = true;
        errorOccurredInsideWizardUserControl1.Appearance.Options.UseFont = true;
        errorOccurredInsideWizardUserControl1.Appearance.Options.UseForeColor = true;
        errorOccurredInsideWizardUserControl1.AutoScrollPositionX = 0;
        errorOccurredInsideWizardUserControl1.AutoScrollPositionY = 0;
        errorOccurredInsideWizardUserControl1.Dock = DockStyle.Fill;
        errorOccurredInsideWizardUserControl1.Location = new System.Drawing.Point(22, 0);
        errorOccurredInsideWizardUserControl1.Name = "errorOccurredInsideWizardUserControl1";
        errorOccurredInsideWizardUserControl1.Size = new System.Drawing.Size(588, 364);
        errorOccurredInsideWizardUserControl1.TabIndex = 11;
        //
        // resultsWizardTabPage
        //
        resultsWizardTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        resultsWizardTabPage.Appearance.PageClient.Options.UseBackColor = true;
        resultsWizardTabPage.Controls.Add(resultsContent);
        resultsWizardTabPage.Margin = new Padding(0);
        resultsWizardTabPage.Name = "resultsWizardTabPage";
        resultsWizardTabPage.Size = new System.Drawing.Size(632, 386);
        resultsWizardTabPage.Text = "Ergebnisse";
        //
        // resultsContent
        //
        resultsContent.Appearance.BackColor = System.Drawing.Color.Transparent;
        resultsContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        resultsContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        resultsContent.Appearance.Options.UseBackColor = true;
        resultsContent.Appearance.Options.UseFont = true;
        resultsContent.Appearance.Options.UseForeColor = true;
        resultsContent.AutoScrollPositionX = 0;
        resultsContent.AutoScrollPositionY = 0;
        resultsContent.Dock = DockStyle.Fill;
        resultsContent.Location = new System.Drawing.Point(22, 0);
        resultsContent.Name = "resultsContent";
        resultsContent.Size = new System.Drawing.Size(588, 364);
        resultsContent.TabIndex = 4;
        //
        // successWizardPage
        //
        successWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        successWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        successWizardPage.Margin = new Padding(0);
        successWizardPage.Name = "successWizardPage";
        successWizardPage.Size = new System.Drawing.Size(632, 386);
        successWizardPage.Tag = "hideheader";
        successWizardPage.Text = "Erfolg!";
        //
        // myWizardFooterPanelControl1
        //
        myWizardFooterPanelControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        myWizardFooterPanelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        myWizardFooterPanelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        myWizardFooterPanelControl1.Appearance.Options.UseBackColor = true;
        myWizardFooterPanelControl1.Appearance.Options.UseFont = true;
        myWizardFooterPanelControl1.Appearance.Options.UseForeColor = true;
        myWizardFooterPanelControl1.AutoScrollPositionX = 0;
        myWizardFooterPanelControl1.AutoScrollPositionY = 0;
        myWizardFooterPanelControl1.AutoSize = true;
        myWizardFooterPanelControl1.Dock = DockStyle.Bottom;
        myWizardFooterPanelControl1.Location = new System.Drawing.Point(0, 424);
        myWizardFooterPanelControl1.Margin = new Padding(0);
        myWizardFooterPanelControl1.Name = "myWizardFooterPanelControl1";
        myWizardFooterPanelControl1.Size = new System.Drawing.Size(598, 44);
        myWizardFooterPanelControl1.TabIndex = 2;
        //
        // scanningBackgroundWorker
        //
        scanningBackgroundWorker.WorkerReportsProgress = true;
        scanningBackgroundWorker.WorkerSupportsCancellation = true;
        scanningBackgroundWorker.DoWork += scanningBackgroundWorker_DoWork;
        scanningBackgroundWorker.ProgressChanged += scanningBackgroundWorker_ProgressChanged;
        scanningBackgroundWorker.RunWorkerCompleted += scanningBackgroundWorker_RunWorkerCompleted;
        //
        // formTopHorizontalLine
        //
        formTopHorizontalLine.Dock = DockStyle.Top;
        formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new System.Drawing.Size(598, 1);
        formTopHorizontalLine.TabIndex = 3;
        //
        // ShopValidateWizardForm
        //
        Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(598, 468);
        Controls.Add(wizardControl);
        Controls.Add(wizardTopPanel);
        Controls.Add(myWizardFooterPanelControl1);
        Controls.Add(formTopHorizontalLine);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ShopValidateWizardForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Shop überprüfen";
        FormClosing += CheckHyperlinksWizardForm_FormClosing;
        Load += CheckHyperlinksWizardForm_Load;
        Shown += ShopValidateWizardForm_Shown;
        ((System.ComponentModel.ISupportInitialize) wizardControl).EndInit();
        wizardControl.ResumeLayout(false);
        progressWizardPage.ResumeLayout(false);
        errorOccurredWizardPage.ResumeLayout(false);
        resultsWizardTabPage.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
