namespace NorvoFen.Main.Backup.Create
{
	partial class CreateBackupSkinnedWizardForm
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.wizardTopPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTopHeaderPanelControl();
			this.myWizardFooterPanelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardFooterPanelControl();
			this.wizardControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabControl();
			this.welcomeWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
			this.welcomeWizardContent = new CreateBackupWelcomeWizardPageContentControl();
			this.cloudWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
			this.cloudWizardContent = new CreateBackupCloudWizardPageContentControl();
			this.progressWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
			this.progressControl = new NorvoFen.RuntimeGui.MiscControls.WizardProgressUserControlSimple();
			this.errorOccurredWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
			this.errorOccurredInsideWizardUserControl1 = new NorvoFen.RuntimeGui.MiscControls.ErrorOccurredInsideWizardUserControl();
			this.successWizardPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
			this.createBackupBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
			this.wizardControl.SuspendLayout();
			this.welcomeWizardPage.SuspendLayout();
			this.cloudWizardPage.SuspendLayout();
			this.progressWizardPage.SuspendLayout();
			this.errorOccurredWizardPage.SuspendLayout();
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
			// myWizardFooterPanelControl1
			// 
			this.myWizardFooterPanelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
			this.myWizardFooterPanelControl1.TabIndex = 1;
			// 
			// wizardControl
			// 
			this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardControl.Location = new System.Drawing.Point(0, 56);
			this.wizardControl.Name = "wizardControl";
			this.wizardControl.SelectedTabPage = this.welcomeWizardPage;
			this.wizardControl.Size = new System.Drawing.Size(598, 368);
			this.wizardControl.TabIndex = 0;
			this.wizardControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.welcomeWizardPage,
			this.cloudWizardPage,
			this.progressWizardPage,
			this.errorOccurredWizardPage,
			this.successWizardPage});
			this.wizardControl.CancelButtonClick += new System.EventHandler(this.wizardControl_CancelButtonClick);
			this.wizardControl.NextButtonClick += new System.EventHandler(this.wizardControl_NextButtonClick);
			this.wizardControl.PreviousButtonClick += new System.EventHandler(this.wizardControl_PreviousButtonClick);
			this.wizardControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
			this.wizardControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
			// 
			// welcomeWizardPage
			// 
			this.welcomeWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.welcomeWizardPage.Appearance.PageClient.Options.UseBackColor = true;
			this.welcomeWizardPage.Controls.Add(this.welcomeWizardContent);
			this.welcomeWizardPage.Margin = new System.Windows.Forms.Padding(0);
			this.welcomeWizardPage.Name = "welcomeWizardPage";
			this.welcomeWizardPage.Size = new System.Drawing.Size(598, 368);
			this.welcomeWizardPage.Text = "Website sichern";
			// 
			// welcomeWizardContent
			// 
			this.welcomeWizardContent.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.welcomeWizardContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.welcomeWizardContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.welcomeWizardContent.Appearance.Options.UseBackColor = true;
			this.welcomeWizardContent.Appearance.Options.UseFont = true;
			this.welcomeWizardContent.Appearance.Options.UseForeColor = true;
			this.welcomeWizardContent.AutoScrollPositionX = 0;
			this.welcomeWizardContent.AutoScrollPositionY = 0;
			this.welcomeWizardContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.welcomeWizardContent.Location = new System.Drawing.Point(22, 0);
			this.welcomeWizardContent.Name = "welcomeWizardContent";
			this.welcomeWizardContent.Size = new System.Drawing.Size(554, 346);
			this.welcomeWizardContent.TabIndex = 8;
			// 
			// cloudWizardPage
			// 
			this.cloudWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.cloudWizardPage.Appearance.PageClient.Options.UseBackColor = true;
			this.cloudWizardPage.Controls.Add(this.cloudWizardContent);
			this.cloudWizardPage.Margin = new System.Windows.Forms.Padding(0);
			this.cloudWizardPage.Name = "cloudWizardPage";
			this.cloudWizardPage.Size = new System.Drawing.Size(482, 318);
			this.cloudWizardPage.Text = "Speicherort";
			// 
			// cloudWizardContent
			// 
			this.cloudWizardContent.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.cloudWizardContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.cloudWizardContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.cloudWizardContent.Appearance.Options.UseBackColor = true;
			this.cloudWizardContent.Appearance.Options.UseFont = true;
			this.cloudWizardContent.Appearance.Options.UseForeColor = true;
			this.cloudWizardContent.AutoScrollPositionX = 0;
			this.cloudWizardContent.AutoScrollPositionY = 0;
			this.cloudWizardContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cloudWizardContent.Location = new System.Drawing.Point(22, 0);
			this.cloudWizardContent.Name = "cloudWizardContent";
			this.cloudWizardContent.Size = new System.Drawing.Size(438, 296);
			this.cloudWizardContent.TabIndex = 11;
			// 
			// progressWizardPage
			// 
			this.progressWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.progressWizardPage.Appearance.PageClient.Options.UseBackColor = true;
			this.progressWizardPage.Controls.Add(this.progressControl);
			this.progressWizardPage.Margin = new System.Windows.Forms.Padding(0);
			this.progressWizardPage.Name = "progressWizardPage";
			this.progressWizardPage.Size = new System.Drawing.Size(482, 318);
			this.progressWizardPage.Tag = "hideheader";
			this.progressWizardPage.Text = "Sicherung";
			// 
			// progressControl
			// 
			this.progressControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.progressControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.progressControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.progressControl.Appearance.Options.UseBackColor = true;
			this.progressControl.Appearance.Options.UseFont = true;
			this.progressControl.Appearance.Options.UseForeColor = true;
			this.progressControl.AutoScrollPositionX = 0;
			this.progressControl.AutoScrollPositionY = 0;
			this.progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressControl.Location = new System.Drawing.Point(22, 0);
			this.progressControl.Name = "progressControl";
			this.progressControl.Size = new System.Drawing.Size(438, 296);
			this.progressControl.StatusText = "Bitte warten Sie";
			this.progressControl.TabIndex = 5;
			// 
			// errorOccurredWizardPage
			// 
			this.errorOccurredWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.errorOccurredWizardPage.Appearance.PageClient.Options.UseBackColor = true;
			this.errorOccurredWizardPage.Controls.Add(this.errorOccurredInsideWizardUserControl1);
			this.errorOccurredWizardPage.Margin = new System.Windows.Forms.Padding(0);
			this.errorOccurredWizardPage.Name = "errorOccurredWizardPage";
			this.errorOccurredWizardPage.Size = new System.Drawing.Size(482, 318);
			this.errorOccurredWizardPage.Text = "Fehler";
			// 
			// errorOccurredInsideWizardUserControl1
			// 
			this.errorOccurredInsideWizardUserControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.errorOccurredInsideWizardUserControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.errorOccurredInsideWizardUserControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseBackColor = true;
			this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseFont = true;
			this.errorOccurredInsideWizardUserControl1.Appearance.Options.UseForeColor = true;
			this.errorOccurredInsideWizardUserControl1.AutoScrollPositionX = 0;
			this.errorOccurredInsideWizardUserControl1.AutoScrollPositionY = 0;
			this.errorOccurredInsideWizardUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.errorOccurredInsideWizardUserControl1.Location = new System.Drawing.Point(22, 0);
			this.errorOccurredInsideWizardUserControl1.Name = "errorOccurredInsideWizardUserControl1";
			this.errorOccurredInsideWizardUserControl1.Size = new System.Drawing.Size(438, 296);
			this.errorOccurredInsideWizardUserControl1.TabIndex = 11;
			// 
			// successWizardPage
			// 
			this.successWizardPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.successWizardPage.Appearance.PageClient.Options.UseBackColor = true;
			this.successWizardPage.Margin = new System.Windows.Forms.Padding(0);
			this.successWizardPage.Name = "successWizardPage";
			this.successWizardPage.Size = new System.Drawing.Size(482, 318);
			this.successWizardPage.Tag = "hideheader";
			this.successWizardPage.Text = "Erfolg!";
			// 
			// createBackupBackgroundWorker
			// 
			this.createBackupBackgroundWorker.WorkerReportsProgress = true;
			this.createBackupBackgroundWorker.WorkerSupportsCancellation = true;
			this.createBackupBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.createBackupBackgroundWorker_DoWork);
			this.createBackupBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.createBackupBackgroundWorker_ProgressChanged);
			this.createBackupBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.createBackupBackgroundWorker_RunWorkerCompleted);
			// 
			// formTopHorizontalLine
			// 
			this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
			this.formTopHorizontalLine.Name = "formTopHorizontalLine";
			this.formTopHorizontalLine.Size = new System.Drawing.Size(598, 1);
			this.formTopHorizontalLine.TabIndex = 3;
			// 
			// CreateBackupSkinnedWizardForm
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
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreateBackupSkinnedWizardForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Backup erstellen";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateBackupWizardFormNew_FormClosing);
			this.Load += new System.EventHandler(this.CreateBackupWizardFormNew_Load);
			this.Shown += new System.EventHandler(this.CreateBackupSkinnedWizardForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
			this.wizardControl.ResumeLayout(false);
			this.welcomeWizardPage.ResumeLayout(false);
			this.cloudWizardPage.ResumeLayout(false);
			this.progressWizardPage.ResumeLayout(false);
			this.errorOccurredWizardPage.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTopHeaderPanelControl wizardTopPanel;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardFooterPanelControl myWizardFooterPanelControl1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabControl wizardControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage welcomeWizardPage;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage progressWizardPage;
		private NorvoFen.RuntimeGui.MiscControls.WizardProgressUserControlSimple progressControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage errorOccurredWizardPage;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage successWizardPage;
		private System.ComponentModel.BackgroundWorker createBackupBackgroundWorker;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage cloudWizardPage;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
		private NorvoFen.RuntimeGui.MiscControls.ErrorOccurredInsideWizardUserControl errorOccurredInsideWizardUserControl1;
		private CreateBackupWelcomeWizardPageContentControl welcomeWizardContent;
		private CreateBackupCloudWizardPageContentControl cloudWizardContent;
	}
}
