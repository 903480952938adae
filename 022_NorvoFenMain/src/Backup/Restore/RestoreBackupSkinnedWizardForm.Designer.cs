namespace NorvoFen.Main.Backup.Restore;

using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.RuntimeGui.MiscControls;
partial class RestoreBackupSkinnedWizardForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabControl wizardControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage welcomeWizardPage;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage selectDestinationWizardPage;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage progressWizardPage;
    private NorvoFen.RuntimeGui.MiscControls.WizardProgressUserControlSimple progressControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage errorOccurredWizardPage;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage successWizardPage;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardFooterPanelControl myWizardFooterPanelControl1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTopHeaderPanelControl wizardTopPanel;
    private System.ComponentModel.BackgroundWorker restoreBackgroundWorker;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MyPictureBox warningsPictureBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
    private NorvoFen.Main.ErrorHandling.ErrorOccurredInsideWizardUserControl errorOccurredInsideWizardUserControl1;
    private RestoreBackupWelcomeWizardPageContentControl welcomeWizardPageContent;
    private RestoreBackupDestinationWizardPageContentControl destinationWizardPageContent;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(RestoreBackupSkinnedWizardForm));
        this.wizardControl = new MyWizardTabControl();
        this.welcomeWizardPage = new MyWizardTabPage();
        this.welcomeWizardPageContent = new RestoreBackupWelcomeWizardPageContentControl();
        this.selectDestinationWizardPage = new MyWizardTabPage();
        this.destinationWizardPageContent = new RestoreBackupDestinationWizardPageContentControl();
        this.progressWizardPage = new MyWizardTabPage();
        this.progressControl = new WizardProgressUserControlSimple();
        this.errorOccurredWizardPage = new MyWizardTabPage();
        this.errorOccurredInsideWizardUserControl1 = new NorvoFen.Main.ErrorHandling.ErrorOccurredInsideWizardUserControl();
        this.successWizardPage = new MyWizardTabPage();
        this.warningsPictureBox = new MyPictureBox();
        this.myWizardFooterPanelControl1 = new MyWizardFooterPanelControl();
        this.wizardTopPanel = new MyWizardTopHeaderPanelControl();
        this.restoreBackgroundWorker = new System.ComponentModel.BackgroundWorker();
        this.formTopHorizontalLine = new FormTopHorizontalLine();
        ((System.ComponentModel.ISupportInitialize) (this.wizardControl)).BeginInit();
        this.wizardControl.SuspendLayout();
        this.welcomeWizardPage.SuspendLayout();
        this.selectDestinationWizardPage.SuspendLayout();
        this.progressWizardPage.SuspendLayout();
        this.errorOccurredWizardPage.SuspendLayout();
        this.successWizardPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize) (this.warningsPictureBox)).BeginInit();
        this.SuspendLayout();
        // 
        // wizardControl
        // 
        this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.wizardControl.Location = new System.Drawing.Point(0, 56);
        this.wizardControl.Name = "wizardControl";
        this.wizardControl.SelectedTabPage = this.welcomeWizardPage;
        this.wizardControl.Size = new System.Drawing.Size(598, 368);
        this.wizardControl.TabIndex = 6;
        this.wizardControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
        {
            this.welcomeWizardPage,
            this.selectDestinationWizardPage,
            this.progressWizardPage,
            this.errorOccurredWizardPage,
            this.successWizardPage
        });
        this.wizardControl.CancelButtonClick += new System.EventHandler(this.wizardControl_CancelButtonClick);
        this.wizardControl.NextButtonClick += new System.EventHandler(this.wizardControl_NextButtonClick);
        this.wizardControl.PreviousButtonClick += new System.EventHandler(this.wizardControl_PreviousButtonClick);
        this.wizardControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.wizardControl_SelectedTabPageChanged);
        this.wizardControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.wizardControl_SelectedTabPageChanging);
        // 
        // welcomeWizardPage
        // 
        this.welcomeWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb((( int)(((byte) (250)))),
            ( int)(((byte) (250))), ( int)(((byte) (250))));
        this.welcomeWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        this.welcomeWizardPage.Controls.Add(this.welcomeWizardPageContent);
        this.welcomeWizardPage.Margin = new System.Windows.Forms.Padding(0);
        this.welcomeWizardPage.Name = "welcomeWizardPage";
        this.welcomeWizardPage.Size = new System.Drawing.Size(598, 368);
        this.welcomeWizardPage.Text = "Website wiederherstellen";
        // 
        // welcomeWizardPageContent
        // 
        this.welcomeWizardPageContent.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.welcomeWizardPageContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F,
            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.welcomeWizardPageContent.Appearance.ForeColor = System.Drawing.Color.FromArgb((( int)(((byte) (79)))),
            ( int)(((byte) (79)))
            , ( int)(((byte) (79))));
        this.welcomeWizardPageContent.Appearance.Options.UseBackColor = true;
        this.welcomeWizardPageContent.Appearance.Options.UseFont = true;
        this.welcomeWizardPageContent.Appearance.Options.UseForeColor = true;
        this.welcomeWizardPageContent.AutoScrollPositionX = 0;
        this.welcomeWizardPageContent.AutoScrollPositionY = 0;
        this.welcomeWizardPageContent.Dock = System.Windows.Forms.DockStyle.Fill;
        this.welcomeWizardPageContent.IsListFillError = false;
        this.welcomeWizardPageContent.Location = new System.Drawing.Point(22, 0);
        this.welcomeWizardPageContent.Name = "welcomeWizardPageContent";
        this.welcomeWizardPageContent.Size = new System.Drawing.Size(554, 346);
        this.welcomeWizardPageContent.TabIndex = 10;
        // 
        // selectDestinationWizardPage
        // 
        this.selectDestinationWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb((( int)(((byte) (250)))),
            ( int)(((byte) (250))), ( int)(((byte) (250))));
        this.selectDestinationWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        this.selectDestinationWizardPage.Controls.Add(this.destinationWizardPageContent);
        this.selectDestinationWizardPage.Margin = new System.Windows.Forms.Padding(0);
        this.selectDestinationWizardPage.Name = "selectDestinationWizardPage";
        this.selectDestinationWizardPage.Size = new System.Drawing.Size(532, 277);
        this.selectDestinationWizardPage.Text = "Ziel";
        // 
        // destinationWizardPageContent
        // 
        this.destinationWizardPageContent.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.destinationWizardPageContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F,
            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.destinationWizardPageContent.Appearance.ForeColor = System.Drawing.Color.FromArgb((( int)(((byte) (79)))),
            ( int)(((byte) (79)))
            , ( int)(((byte) (79))));
        this.destinationWizardPageContent.Appearance.Options.UseBackColor = true;
        this.destinationWizardPageContent.Appearance.Options.UseFont = true;
        this.destinationWizardPageContent.Appearance.Options.UseForeColor = true;
        this.destinationWizardPageContent.AutoScrollPositionX = 0;
        this.destinationWizardPageContent.AutoScrollPositionY = 0;
        this.destinationWizardPageContent.Dock = System.Windows.Forms.DockStyle.Fill;
        this.destinationWizardPageContent.Location = new System.Drawing.Point(22, 0);
        this.destinationWizardPageContent.Name = "destinationWizardPageContent";
        this.destinationWizardPageContent.Size = new System.Drawing.Size(488, 255);
        this.destinationWizardPageContent.TabIndex = 4;
        // 
        // progressWizardPage
        // 
        this.progressWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb((( int)(((byte) (250)))),
            ( int)(((byte) (250))), ( int)(((byte) (250))));
        this.progressWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        this.progressWizardPage.Controls.Add(this.progressControl);
        this.progressWizardPage.Margin = new System.Windows.Forms.Padding(0);
        this.progressWizardPage.Name = "progressWizardPage";
        this.progressWizardPage.Size = new System.Drawing.Size(532, 277);
        this.progressWizardPage.Tag = "hideheader";
        this.progressWizardPage.Text = "Wiederherstellung";
        // 
        // progressControl
        // 
        this.progressControl.Appearance.BackColor = System.Drawing.Color.FromArgb((( int)(((byte) (250)))),
            ( int)(((byte) (250))), ( int)(((byte) (250))));
        this.progressControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Point);
        this.progressControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(( int)(((byte) (54))), ( int)(((byte) (59))),
            ( int)(((byte) (67))));
        this.progressControl.Appearance.Options.UseBackColor = true;
        this.progressControl.Appearance.Options.UseFont = true;
        this.progressControl.Appearance.Options.UseForeColor = true;
        this.progressControl.AutoScrollPositionX = 0;
        this.progressControl.AutoScrollPositionY = 0;
        this.progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.progressControl.Location = new System.Drawing.Point(22, 0);
        this.progressControl.Name = "progressControl";
        this.progressControl.Size = new System.Drawing.Size(488, 255);
        this.progressControl.StatusText = "Bitte warten Sie";
        this.progressControl.TabIndex = 5;
        // 
        // errorOccurredWizardPage
        // 
        this.errorOccurredWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb((( int)(((byte) (250)))),
            ( int)(((byte) (250))), ( int)(((byte) (250))));
        this.errorOccurredWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        this.errorOccurredWizardPage.Controls.Add(this.errorOccurredInsideWizardUserControl1);
        this.errorOccurredWizardPage.Margin = new System.Windows.Forms.Padding(0);
        this.errorOccurredWizardPage.Name = "errorOccurredWizardPage";
        this.errorOccurredWizardPage.Size = new System.Drawing.Size(532, 277);
        this.errorOccurredWizardPage.Text = "Fehler";
        // 
        // errorOccurredInsideWizardUserControl1
        // 
        this.errorOccurredInsideWizardUserControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.errorOccurredInsideWizardUserControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F,
            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.errorOccurredInsideWizardUserControl1.Appearance.ForeColor =
            System.Drawing.Color.FromArgb(( int)(((byte) (79))), ( int)(((byte) (79))), ( int)(((byte) (79))));
        this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseBackColor = true;
        this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseFont = true;
        this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseForeColor = true;
        this.errorOccurredInsideWizardUserControl1.AutoScrollPositionX = 0;
        this.errorOccurredInsideWizardUserControl1.AutoScrollPositionY = 0;
        this.errorOccurredInsideWizardUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.errorOccurredInsideWizardUserControl1.Location = new System.Drawing.Point(22, 0);
        this.errorOccurredInsideWizardUserControl1.Name = "errorOccurredInsideWizardUserControl1";
        this.errorOccurredInsideWizardUserControl1.Size = new System.Drawing.Size(488, 255);
        this.errorOccurredInsideWizardUserControl1.TabIndex = 11;
        // 
        // successWizardPage
        // 
        this.successWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb((( int)(((byte) (250)))),
            ( int)(((byte) (250))), ( int)(((byte) (250))));
        this.successWizardPage.Appearance.PageClient.Options.UseBackColor = true;
        this.successWizardPage.Controls.Add(this.warningsPictureBox);
        this.successWizardPage.Margin = new System.Windows.Forms.Padding(0);
        this.successWizardPage.Name = "successWizardPage";
        this.successWizardPage.Size = new System.Drawing.Size(532, 277);
        this.successWizardPage.Tag = "hideheader";
        this.successWizardPage.Text = "Erfolg!";
        // 
        // warningsPictureBox
        // 
        this.warningsPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.warningsPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
        this.warningsPictureBox.Image = ((System.Drawing.Image) (resources.GetObject("warningsPictureBox.Image")));
        this.warningsPictureBox.Location = new System.Drawing.Point(256, 234);
        this.warningsPictureBox.Name = "warningsPictureBox";
        this.warningsPictureBox.Size = new System.Drawing.Size(16, 16);
        this.warningsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.warningsPictureBox.TabIndex = 26;
        this.warningsPictureBox.TabStop = false;
        this.warningsPictureBox.Visible = false;
        this.warningsPictureBox.Click += new System.EventHandler(this.pictureBox1_Click);
        // 
        // myWizardFooterPanelControl1
        // 
        this.myWizardFooterPanelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F,
            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.myWizardFooterPanelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(( int)(((byte) (54))),
            ( int)(((byte) (59))), ( int)(((byte) (67))));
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
        this.myWizardFooterPanelControl1.TabIndex = 5;
        // 
        // wizardTopPanel
        // 
        this.wizardTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.wizardTopPanel.Location = new System.Drawing.Point(0, 1);
        this.wizardTopPanel.Name = "wizardTopPanel";
        this.wizardTopPanel.Size = new System.Drawing.Size(598, 55);
        this.wizardTopPanel.TabIndex = 4;
        // 
        // restoreBackgroundWorker
        // 
        this.restoreBackgroundWorker.WorkerReportsProgress = true;
        this.restoreBackgroundWorker.WorkerSupportsCancellation = true;
        this.restoreBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.restoreBackgroundWorker_DoWork);
        this.restoreBackgroundWorker.ProgressChanged +=
            new System.ComponentModel.ProgressChangedEventHandler(this.restoreBackgroundWorker_ProgressChanged);
        this.restoreBackgroundWorker.RunWorkerCompleted +=
            new System.ComponentModel.RunWorkerCompletedEventHandler(this.restoreBackgroundWorker_RunWorkerCompleted);
        // 
        // formTopHorizontalLine
        // 
        this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
        this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Point);
        this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
        this.formTopHorizontalLine.Name = "formTopHorizontalLine";
        this.formTopHorizontalLine.Size = new System.Drawing.Size(598, 1);
        this.formTopHorizontalLine.TabIndex = 7;
        // 
        // RestoreBackupSkinnedWizardForm
        // 
        this.Appearance.BackColor = System.Drawing.Color.FromArgb((( int)(((byte) (250)))), ( int)(((byte) (250))),
            ( int)(((byte) (250))));
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(( int)(((byte) (54))), ( int)(((byte) (59))),
            ( int)(((byte) (67))));
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(598, 468);
        this.Controls.Add(this.wizardControl);
        this.Controls.Add(this.myWizardFooterPanelControl1);
        this.Controls.Add(this.wizardTopPanel);
        this.Controls.Add(this.formTopHorizontalLine);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "RestoreBackupSkinnedWizardForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Backup wiederherstellen";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RestoreBackupWizardForm_FormClosing);
        this.Load += new System.EventHandler(this.RestoreBackupWizardForm_Load);
        this.Shown += new System.EventHandler(this.RestoreBackupWizardForm_Shown);
        ((System.ComponentModel.ISupportInitialize) (this.wizardControl)).EndInit();
        this.wizardControl.ResumeLayout(false);
        this.welcomeWizardPage.ResumeLayout(false);
        this.selectDestinationWizardPage.ResumeLayout(false);
        this.progressWizardPage.ResumeLayout(false);
        this.errorOccurredWizardPage.ResumeLayout(false);
        this.successWizardPage.ResumeLayout(false);
        this.successWizardPage.PerformLayout();
        ((System.ComponentModel.ISupportInitialize) (this.warningsPictureBox)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
