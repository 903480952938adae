using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using DevExpress.LookAndFeel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Shop.Filling;

public partial class ShopActivateAndFillWizardForm
{
    #region Fields

    private MyWizardTopHeaderPanelControl wizardTopPanel;
    private MyWizardTabControl wizardControl;
    private MyWizardTabPage welcomeWizardPage;
    private MyWizardTabPage progressWizardPage;
    private RuntimeGui.MiscControls.WizardProgressUserControlSimple progressControl;
    private MyWizardTabPage errorOccurredWizardPage;
    private MyWizardTabPage successWizardPage;
    private MyWizardFooterPanelControl myWizardFooterPanelControl1;
    private System.ComponentModel.IContainer components;
    private BackgroundWorker scanningBackgroundWorker;
    private bool _closeOnCancel = false;
    private FormTopHorizontalLine formTopHorizontalLine;

    private ErrorOccurredInsideWizardUserControl errorOccurredInsideWizardUserControl1;
    private ShopActivateWelcomeWizardContentControl welcomeContent;
    private ShopActivateSuccessWizardContentControl successContent;

    #endregion

    #region Constructor

    public ShopActivateAndFillWizardForm()
    {
        InitializeComponent();
        if (DesignModeHelper.IsDesignMode == false)
        {
            welcomeContent.NeedUpdateUI += (_, _) => PerformUpdateUI();
        }
    }
    #endregion
    
    #region UpdateUI
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController) == false)
            return;
        
        base.DoUpdateUI(information);
        wizardControl.ResetButtons();

        wizardTopPanel.Visible = wizardControl.SelectedTabPage.WantShowTopWizardPanel();

        if (wizardControl.SelectedTabPage == welcomeWizardPage)
        {
            wizardControl.PreviousButton.Visible = false;
            wizardControl.NextButton.Visible = true;
            wizardControl.NextButton.Enabled = welcomeContent.CanNext();
            wizardControl.NextButton.Text = "Start";
        }
        else if (wizardControl.SelectedTabPage == progressWizardPage)
        {
            wizardControl.PreviousButton.Visible = false;
            wizardControl.NextButton.Visible = false;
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
            wizardControl.CancelButton.Text = NorvoFen.Main.Properties.Resources.SR_WebProjectCreateWizardForm_Close;
        }
        else
        {
            throw new App.ZpMainException();
        }
    }
    #endregion
    
    #region InitiallyFillLists, Load
    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();
        welcomeContent.InitiallyFillLists();
    }

    private async void CheckHyperlinksWizardForm_Load(object sender, EventArgs e)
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
        catch (Exception exc)
        {
            NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(exc);
        }
    }
    #endregion
    
    #region FormClosing, FillControlsToItem
    private async void CheckHyperlinksWizardForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        try
        {
            if (e.CloseReason == CloseReason.UserClosing && scanningBackgroundWorker.IsBusy)
            {
                e.Cancel = true;
                return;
            }

            checkStopScanningBackgroundWorker(true);
            await FillControlsToItem();
        }
        catch (Exception exc)
        {
            NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(exc);
        }
    }

    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();
        welcomeContent.FillControlsToItem();
    }
    #endregion
    
    #region ScanningBackgroundWorker
    private void scanningBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        NorvoFen.Main.AppHost.MainHost.Instance.ApplyCulture();
        var info = (Info) e.Argument!;

        var information = new ShopFillingInformation
        {
            Context = NorvoFen.Main.AppHost.MainHost.Instance.ShopContext,
            EMail = info.EMail,
            Cancelable = scanningBackgroundWorker.GetCancelable(),
        };
        var result = ShopFillingController.Fill(information);

        e.Result = result;
    }

    private void scanningBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        var status = e.UserState as string;

        progressControl.Text = status;
    }

    private void scanningBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (e.Cancelled || e.Error.IsOperationCanceledException() || _closeOnCancel)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        else if (e.Error != null)
        {
            errorOccurredInsideWizardUserControl1.SetError(e.Error);
            wizardControl.SelectedTabPage = errorOccurredWizardPage;
            PerformUpdateUI();
        }
        else
        {
            var fillingResult = (ShopFillingResult)e.Result!;
            wizardControl.SelectedTabPage = successWizardPage;
            
            string text = fillingResult.Message;
            if (string.IsNullOrWhiteSpace(text))
            {
                text = "Shop erfolgreich eingerichtet";
            }
            successWizardPage.Text = text;
            PerformUpdateUI();
        }
    }
    #endregion
    
    #region Logic
    
    private void doCheck()
    {
        PerformUpdateUI();
        
        var info = new Info();
        welcomeContent.FillInfos(info);
        
        scanningBackgroundWorker.RunWorkerAsync(info);
        PerformUpdateUI();
    }
    #endregion

    #region wizardControl

    private void wizardControl_CancelButtonClick(object sender, EventArgs e)
    {
        if (wizardControl.SelectedTabPage == progressWizardPage)
        {
            if (_closeOnCancel == false &&
                AppHost.MainHost.Instance.MessageBoxShow(this, NorvoFen.Main.Properties.Resources.ConfirmCancel, RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                bool wasStopped = checkStopScanningBackgroundWorker(false);
                if (wasStopped)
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
            DialogResult = DialogResult.OK;
            Close();
        }
        else
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        PerformUpdateUI();
    }

    private void wizardControl_NextButtonClick(object sender, EventArgs e)
    {
        if (wizardControl.SelectedTabPage == welcomeWizardPage)
        {
            // nothing here
        }
        else if (wizardControl.SelectedTabPage == successWizardPage)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        PerformUpdateUI();
    }

    private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
    {
        if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
        {
            wizardControl.SelectedTabPage = welcomeWizardPage;
        }
        else if (wizardControl.SelectedTabPage == successWizardPage)
        {
            wizardControl.SelectedTabPage = welcomeWizardPage;
        }
        PerformUpdateUI();
    }

    private bool checkStopScanningBackgroundWorker(bool wait)
    {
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
            else
            {
                return true;
            }
        }

        return false;
    }

    private void wizardControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
    {
        if (e.Page == welcomeWizardPage)
        {
            welcomeContent.NotifySelectedPageChanged();
        }
        
        PerformUpdateUI();
    }

    private void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
    {
        if (e.Page == progressWizardPage &&
            e.PrevPage == welcomeWizardPage)
        {
            bool result = true;
            
            var settingsController = 
                new RuntimeBusinessLogic.Shop.Controllers.Primary.ShopSettingsController(NorvoFen.Main.AppHost.MainHost.Instance.ShopContext);
            if (settingsController.WasEverEnabled)
            {
                result = AppHost.MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
                {
                    Owner = this,
                    Text = "Der Shop ist bereits einmal aktiviert worden\r\n\r\n" +
                           "Wenn Sie ihn jetzt erneut aktivieren, werden die vorherigen Shop-Daten überschrieben.\r\n\r\n"+
                           "Möchten Sie den Shop wirklich aktivieren?",
                    Caption = RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.YesNo,
                    Icon = MessageBoxIcon.Question,
                    DefaultButton = MessageBoxDefaultButton.Button2
                }.SetButtonText(DialogResult.Yes, "Shop aktivieren")
                 .SetButtonText(DialogResult.No, NorvoFen.Main.Properties.Resources.SR_Cancel))
                         == DialogResult.Yes;
            }
            
            if (result)
            {
                doCheck();
            }
            else
            {
                e.Cancel = true;
            }
        }
        
        PerformUpdateUI();
    }

    

    private void ShopActivateAndFillWizardForm_Shown(object sender, EventArgs e)
    {
        welcomeContent.NotifyShown();
    }
    #endregion
    
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Designer File

    private void InitializeComponent()
    {
            this.wizardTopPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTopHeaderPanelControl();
            this.wizardControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabControl();
            this.welcomeWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.welcomeContent = new ShopActivateWelcomeWizardContentControl();
            this.progressWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.progressControl = new NorvoFen.RuntimeGui.MiscControls.WizardProgressUserControlSimple();
            this.errorOccurredWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.errorOccurredInsideWizardUserControl1 = new NorvoFen.Main.ErrorHandling.ErrorOccurredInsideWizardUserControl();
            this.successWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.successContent = new ShopActivateSuccessWizardContentControl();
            this.myWizardFooterPanelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardFooterPanelControl();
            this.scanningBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.welcomeWizardPage.SuspendLayout();
            this.progressWizardPage.SuspendLayout();
            this.errorOccurredWizardPage.SuspendLayout();
            this.successWizardPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardTopPanel
            // 
            this.wizardTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.wizardTopPanel.Location = new System.Drawing.Point(0, 1);
            this.wizardTopPanel.Name = "wizardTopPanel";
            this.wizardTopPanel.Size = new System.Drawing.Size(598, 55);
            this.wizardTopPanel.TabIndex = 0;
            // 
            // wizardControl
            // 
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Location = new System.Drawing.Point(0, 56);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.SelectedTabPage = this.welcomeWizardPage;
            this.wizardControl.Size = new System.Drawing.Size(598, 368);
            this.wizardControl.TabIndex = 1;
            this.wizardControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.welcomeWizardPage,
            this.progressWizardPage,
            this.errorOccurredWizardPage,
            this.successWizardPage});
            this.wizardControl.CancelButtonClick += new System.EventHandler(this.wizardControl_CancelButtonClick);
            this.wizardControl.NextButtonClick += new System.EventHandler(this.wizardControl_NextButtonClick);
            this.wizardControl.PreviousButtonClick += new System.EventHandler(this.wizardControl_PreviousButtonClick);
            this.wizardControl.SelectedPageChanged += wizardControl_SelectedPageChanged;
            this.wizardControl.SelectedPageChanging += wizardControl_SelectedPageChanging;
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.welcomeWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.welcomeWizardPage.Controls.Add(this.welcomeContent);
            this.welcomeWizardPage.Margin = new System.Windows.Forms.Padding(0);
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            this.welcomeWizardPage.Size = new System.Drawing.Size(598, 368);
            this.welcomeWizardPage.Text = "Einrichten";
            // 
            // welcomeContent
            // 
            this.welcomeContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.welcomeContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.welcomeContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.welcomeContent.Appearance.Options.UseBackColor = true;
            this.welcomeContent.Appearance.Options.UseFont = true;
            this.welcomeContent.Appearance.Options.UseForeColor = true;
            this.welcomeContent.AutoScrollPositionX = 0;
            this.welcomeContent.AutoScrollPositionY = 0;
            this.welcomeContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.welcomeContent.Location = new System.Drawing.Point(22, 0);
            this.welcomeContent.Name = "welcomeContent";
            this.welcomeContent.Size = new System.Drawing.Size(554, 346);
            this.welcomeContent.TabIndex = 3;
            // 
            // progressWizardPage
            // 
            this.progressWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.progressWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.progressWizardPage.Controls.Add(this.progressControl);
            this.progressWizardPage.Margin = new System.Windows.Forms.Padding(0);
            this.progressWizardPage.Name = "progressWizardPage";
            this.progressWizardPage.Size = new System.Drawing.Size(582, 336);
            this.progressWizardPage.Tag = "hideheader";
            // 
            // progressControl
            // 
            this.progressControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.progressControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.progressControl.Appearance.Options.UseBackColor = true;
            this.progressControl.Appearance.Options.UseFont = true;
            this.progressControl.Appearance.Options.UseForeColor = true;
            this.progressControl.AutoScrollPositionX = 0;
            this.progressControl.AutoScrollPositionY = 0;
            this.progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressControl.Location = new System.Drawing.Point(22, 0);
            this.progressControl.Name = "progressControl";
            this.progressControl.Size = new System.Drawing.Size(538, 314);
            this.progressControl.StatusText = "";
            this.progressControl.TabIndex = 5;
            // 
            // errorOccurredWizardPage
            // 
            this.errorOccurredWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.errorOccurredWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.errorOccurredWizardPage.Controls.Add(this.errorOccurredInsideWizardUserControl1);
            this.errorOccurredWizardPage.Margin = new System.Windows.Forms.Padding(0);
            this.errorOccurredWizardPage.Name = "errorOccurredWizardPage";
            this.errorOccurredWizardPage.Size = new System.Drawing.Size(582, 336);
            this.errorOccurredWizardPage.Text = "Fehler";
            // 
            // errorOccurredInsideWizardUserControl1
            // 
            this.errorOccurredInsideWizardUserControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.errorOccurredInsideWizardUserControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorOccurredInsideWizardUserControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseBackColor = true;
            this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseFont = true;
            this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseForeColor = true;
            this.errorOccurredInsideWizardUserControl1.AutoScrollPositionX = 0;
            this.errorOccurredInsideWizardUserControl1.AutoScrollPositionY = 0;
            this.errorOccurredInsideWizardUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorOccurredInsideWizardUserControl1.Location = new System.Drawing.Point(22, 0);
            this.errorOccurredInsideWizardUserControl1.Name = "errorOccurredInsideWizardUserControl1";
            this.errorOccurredInsideWizardUserControl1.Size = new System.Drawing.Size(538, 314);
            this.errorOccurredInsideWizardUserControl1.TabIndex = 11;
            // 
            // successWizardPage
            // 
            this.successWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.successWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.successWizardPage.Controls.Add(this.successContent);
            this.successWizardPage.Margin = new System.Windows.Forms.Padding(0);
            this.successWizardPage.Name = "successWizardPage";
            this.successWizardPage.Size = new System.Drawing.Size(582, 336);
            this.successWizardPage.Tag = "-";
            this.successWizardPage.Text = "Erfolg";
            // 
            // successContent
            // 
            this.successContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.successContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.successContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.successContent.Appearance.Options.UseBackColor = true;
            this.successContent.Appearance.Options.UseFont = true;
            this.successContent.Appearance.Options.UseForeColor = true;
            this.successContent.AutoScrollPositionX = 0;
            this.successContent.AutoScrollPositionY = 0;
            this.successContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.successContent.Location = new System.Drawing.Point(22, 0);
            this.successContent.Name = "successContent";
            this.successContent.Size = new System.Drawing.Size(538, 314);
            this.successContent.TabIndex = 7;
            // 
            // myWizardFooterPanelControl1
            // 
            this.myWizardFooterPanelControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.myWizardFooterPanelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myWizardFooterPanelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.myWizardFooterPanelControl1.Appearance.Options.UseBackColor = true;
            this.myWizardFooterPanelControl1.Appearance.Options.UseFont = true;
            this.myWizardFooterPanelControl1.Appearance.Options.UseForeColor = true;
            this.myWizardFooterPanelControl1.AutoScrollPositionX = 0;
            this.myWizardFooterPanelControl1.AutoScrollPositionY = 0;
            this.myWizardFooterPanelControl1.AutoSize = true;
            this.myWizardFooterPanelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myWizardFooterPanelControl1.Location = new System.Drawing.Point(0, 424);
            this.myWizardFooterPanelControl1.Margin = new System.Windows.Forms.Padding(0);
            this.myWizardFooterPanelControl1.Name = "myWizardFooterPanelControl1";
            this.myWizardFooterPanelControl1.Size = new System.Drawing.Size(598, 44);
            this.myWizardFooterPanelControl1.TabIndex = 2;
            // 
            // scanningBackgroundWorker
            // 
            this.scanningBackgroundWorker.WorkerReportsProgress = true;
            this.scanningBackgroundWorker.WorkerSupportsCancellation = true;
            this.scanningBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.scanningBackgroundWorker_DoWork);
            this.scanningBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.scanningBackgroundWorker_ProgressChanged);
            this.scanningBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.scanningBackgroundWorker_RunWorkerCompleted);
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(598, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // ShopActivateAndFillWizardForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 468);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.wizardTopPanel);
            this.Controls.Add(this.myWizardFooterPanelControl1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopActivateAndFillWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Shop einrichten";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckHyperlinksWizardForm_FormClosing);
            this.Load += new System.EventHandler(this.CheckHyperlinksWizardForm_Load);
            this.Shown += new System.EventHandler(ShopActivateAndFillWizardForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.welcomeWizardPage.ResumeLayout(false);
            this.progressWizardPage.ResumeLayout(false);
            this.errorOccurredWizardPage.ResumeLayout(false);
            this.successWizardPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    #region Info

    internal sealed class Info
    {
        public string? EMail { get; set; }
    }

    #endregion
}
