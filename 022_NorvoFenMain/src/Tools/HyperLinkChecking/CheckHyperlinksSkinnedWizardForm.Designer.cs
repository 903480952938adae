namespace NorvoFen.Main.Tools.HyperLinkChecking
{
    partial class CheckHyperlinksSkinnedWizardForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.wizardControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabControl();
            this.welcomeWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.welcomeContent = new CheckHyperlinksWelcomeWizardContentControl();
            this.progressWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.progressControl = new NorvoFen.RuntimeGui.MiscControls.WizardProgressUserControlSimple();
            this.errorOccurredWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.errorOccurredInsideWizardUserControl1 = new NorvoFen.RuntimeGui.MiscControls.ErrorOccurredInsideWizardUserControl();
            this.successWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.invalidHyperlinksWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.resultsContent = new CheckHyperlinksResultWizardContentControl();
            this.myWizardFooterPanelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardFooterPanelControl();
            this.wizardTopPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTopHeaderPanelControl();
            this.scanningBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.welcomeWizardPage.SuspendLayout();
            this.progressWizardPage.SuspendLayout();
            this.errorOccurredWizardPage.SuspendLayout();
            this.invalidHyperlinksWizardPage.SuspendLayout();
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
            this.wizardControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.welcomeWizardPage,
            this.progressWizardPage,
            this.errorOccurredWizardPage,
            this.successWizardPage,
            this.invalidHyperlinksWizardPage});
            this.wizardControl.CancelButtonClick += new System.EventHandler(this.wizardControl_CancelButtonClick);
            this.wizardControl.NextButtonClick += new System.EventHandler(this.wizardControl_NextButtonClick);
            this.wizardControl.PreviousButtonClick += new System.EventHandler(this.wizardControl_PreviousButtonClick);
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.welcomeWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.welcomeWizardPage.Controls.Add(this.welcomeContent);
            this.welcomeWizardPage.Margin = new System.Windows.Forms.Padding(0);
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            this.welcomeWizardPage.Size = new System.Drawing.Size(598, 368);
            this.welcomeWizardPage.Text = "Links prüfen";
            // 
            // welcomeContent
            // 
            this.welcomeContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.welcomeContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.welcomeContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.welcomeContent.Appearance.Options.UseBackColor = true;
            this.welcomeContent.Appearance.Options.UseFont = true;
            this.welcomeContent.Appearance.Options.UseForeColor = true;
            this.welcomeContent.AutoScrollPositionX = 0;
            this.welcomeContent.AutoScrollPositionY = 0;
            this.welcomeContent.AutoSize = true;
            this.welcomeContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.welcomeContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.welcomeContent.Location = new System.Drawing.Point(22, 0);
            this.welcomeContent.Margin = new System.Windows.Forms.Padding(0);
            this.welcomeContent.Name = "welcomeContent";
            this.welcomeContent.Size = new System.Drawing.Size(554, 346);
            this.welcomeContent.TabIndex = 15;
            // 
            // progressWizardPage
            // 
            this.progressWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.progressWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.progressWizardPage.Controls.Add(this.progressControl);
            this.progressWizardPage.Margin = new System.Windows.Forms.Padding(0);
            this.progressWizardPage.Name = "progressWizardPage";
            this.progressWizardPage.Size = new System.Drawing.Size(598, 368);
            this.progressWizardPage.Tag = "hideheader";
            this.progressWizardPage.Text = "Prüfen";
            // 
            // progressControl
            // 
            this.progressControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.progressControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.progressControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.progressControl.Appearance.Options.UseBackColor = true;
            this.progressControl.Appearance.Options.UseFont = true;
            this.progressControl.Appearance.Options.UseForeColor = true;
            this.progressControl.AutoScrollPositionX = 0;
            this.progressControl.AutoScrollPositionY = 0;
            this.progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressControl.Location = new System.Drawing.Point(22, 0);
            this.progressControl.Name = "progressControl";
            this.progressControl.Size = new System.Drawing.Size(554, 346);
            this.progressControl.StatusText = "Bitte warten Sie";
            this.progressControl.TabIndex = 5;
            this.progressControl.Text = "Bitte warten Sie";
            // 
            // errorOccurredWizardPage
            // 
            this.errorOccurredWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.errorOccurredWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.errorOccurredWizardPage.Controls.Add(this.errorOccurredInsideWizardUserControl1);
            this.errorOccurredWizardPage.Margin = new System.Windows.Forms.Padding(0);
            this.errorOccurredWizardPage.Name = "errorOccurredWizardPage";
            this.errorOccurredWizardPage.Size = new System.Drawing.Size(598, 368);
            this.errorOccurredWizardPage.Text = "Fehler";
            // 
            // errorOccurredInsideWizardUserControl1
            // 
            this.errorOccurredInsideWizardUserControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.errorOccurredInsideWizardUserControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.errorOccurredInsideWizardUserControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseBackColor = true;
            this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseFont = true;
            this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseForeColor = true;
            this.errorOccurredInsideWizardUserControl1.AutoScrollPositionX = 0;
            this.errorOccurredInsideWizardUserControl1.AutoScrollPositionY = 0;
            this.errorOccurredInsideWizardUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorOccurredInsideWizardUserControl1.Location = new System.Drawing.Point(22, 0);
            this.errorOccurredInsideWizardUserControl1.Name = "errorOccurredInsideWizardUserControl1";
            this.errorOccurredInsideWizardUserControl1.Size = new System.Drawing.Size(554, 346);
            this.errorOccurredInsideWizardUserControl1.TabIndex = 11;
            // 
            // successWizardPage
            // 
            this.successWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.successWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.successWizardPage.Margin = new System.Windows.Forms.Padding(0);
            this.successWizardPage.Name = "successWizardPage";
            this.successWizardPage.Size = new System.Drawing.Size(598, 368);
            this.successWizardPage.Tag = "hideheader";
            this.successWizardPage.Text = "Alle Links sind in Ordnung";
            // 
            // invalidHyperlinksWizardPage
            // 
            this.invalidHyperlinksWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.invalidHyperlinksWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.invalidHyperlinksWizardPage.Controls.Add(this.resultsContent);
            this.invalidHyperlinksWizardPage.Margin = new System.Windows.Forms.Padding(0);
            this.invalidHyperlinksWizardPage.Name = "invalidHyperlinksWizardPage";
            this.invalidHyperlinksWizardPage.Size = new System.Drawing.Size(598, 368);
            this.invalidHyperlinksWizardPage.Text = "Ungültige Links";
            // 
            // resultsContent
            // 
            this.resultsContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.resultsContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.resultsContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.resultsContent.Appearance.Options.UseBackColor = true;
            this.resultsContent.Appearance.Options.UseFont = true;
            this.resultsContent.Appearance.Options.UseForeColor = true;
            this.resultsContent.AutoScrollPositionX = 0;
            this.resultsContent.AutoScrollPositionY = 0;
            this.resultsContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsContent.Location = new System.Drawing.Point(22, 0);
            this.resultsContent.Name = "resultsContent";
            this.resultsContent.Size = new System.Drawing.Size(554, 346);
            this.resultsContent.TabIndex = 5;
            // 
            // myWizardFooterPanelControl1
            // 
            this.myWizardFooterPanelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myWizardFooterPanelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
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
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(598, 1);
            this.formTopHorizontalLine.TabIndex = 7;
            // 
            // CheckHyperlinksSkinnedWizardForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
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
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckHyperlinksSkinnedWizardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Links prüfen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckHyperlinksWizardForm_FormClosing);
            this.Load += new System.EventHandler(this.CheckHyperlinksWizardForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.welcomeWizardPage.ResumeLayout(false);
            this.welcomeWizardPage.PerformLayout();
            this.progressWizardPage.ResumeLayout(false);
            this.errorOccurredWizardPage.ResumeLayout(false);
            this.invalidHyperlinksWizardPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabControl wizardControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage welcomeWizardPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage progressWizardPage;
        private NorvoFen.RuntimeGui.MiscControls.WizardProgressUserControlSimple progressControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage errorOccurredWizardPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage successWizardPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardFooterPanelControl myWizardFooterPanelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTopHeaderPanelControl wizardTopPanel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage invalidHyperlinksWizardPage;
        private System.ComponentModel.BackgroundWorker scanningBackgroundWorker;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.RuntimeGui.MiscControls.ErrorOccurredInsideWizardUserControl errorOccurredInsideWizardUserControl1;
        private CheckHyperlinksWelcomeWizardContentControl welcomeContent;
        private CheckHyperlinksResultWizardContentControl resultsContent;
    }
}
