using System.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.Main.Backup;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.Printing
{
    partial class WebsitePrintingWizardForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker printBackgroundWorker;
#pragma warning disable RCS1213 // Remove unused member declaration.
        private MyWizardTabControl wizardControl;
        private MyWizardTabPage welcomeWizardPage;
        private MyWizardTabPage progressWizardPage;
        private WizardProgressUserControlSimple progressControl;
        private MyWizardTabPage errorOccurredWizardPage;
        private MyWizardTabPage successWizardPage;
        private MyWizardFooterPanelControl myWizardFooterPanelControl1;
        private MyWizardTopHeaderPanelControl wizardTopPanel;
        private System.Windows.Forms.Timer autoClosingTimer;
        private FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.Main.ErrorHandling.ErrorOccurredInsideWizardUserControl errorOccurredInsideWizardUserControl1;
        private WebsitePrintingWelcomeWizardPageContentControl welcomeContent;
#pragma warning restore RCS1213 // Remove unused member declaration.

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            wizardControl = new MyWizardTabControl();
            welcomeWizardPage = new MyWizardTabPage();
            welcomeContent = new WebsitePrintingWelcomeWizardPageContentControl();
            progressWizardPage = new MyWizardTabPage();
            progressControl = new WizardProgressUserControlSimple();
            errorOccurredWizardPage = new MyWizardTabPage();
            errorOccurredInsideWizardUserControl1 = new NorvoFen.Main.ErrorHandling.ErrorOccurredInsideWizardUserControl();
            successWizardPage = new MyWizardTabPage();
            myWizardFooterPanelControl1 = new MyWizardFooterPanelControl();
            wizardTopPanel = new MyWizardTopHeaderPanelControl();
            printBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            autoClosingTimer = new System.Windows.Forms.Timer(components);
            formTopHorizontalLine = new FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)(wizardControl)).BeginInit();
            wizardControl.SuspendLayout();
            welcomeWizardPage.SuspendLayout();
            progressWizardPage.SuspendLayout();
            errorOccurredWizardPage.SuspendLayout();
            SuspendLayout();
            // 
            // wizardControl
            // 
            wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            wizardControl.Location = new Point(0, 56);
            wizardControl.Name = "wizardControl";
            wizardControl.SelectedTabPage = welcomeWizardPage;
            wizardControl.Size = new System.Drawing.Size(598, 368);
            wizardControl.TabIndex = 2;
            wizardControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { welcomeWizardPage, progressWizardPage, errorOccurredWizardPage, successWizardPage });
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
            welcomeWizardPage.Margin = new System.Windows.Forms.Padding(0);
            welcomeWizardPage.Name = "welcomeWizardPage";
            welcomeWizardPage.Size = new System.Drawing.Size(598, 368);
            welcomeWizardPage.Text = "PDF erstellen";
            // 
            // welcomeContent
            // 
            welcomeContent.Appearance.BackColor = Color.Transparent;
            welcomeContent.Appearance.Font = new Font("Segoe UI", 10F);
            welcomeContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            welcomeContent.Appearance.Options.UseBackColor = true;
            welcomeContent.Appearance.Options.UseFont = true;
            welcomeContent.Appearance.Options.UseForeColor = true;
            welcomeContent.AutoScrollPositionX = 0;
            welcomeContent.AutoScrollPositionY = 0;
            welcomeContent.Dock = System.Windows.Forms.DockStyle.Fill;
            welcomeContent.Location = new Point(22, 0);
            welcomeContent.Name = "welcomeContent";
            welcomeContent.Size = new System.Drawing.Size(554, 346);
            welcomeContent.TabIndex = 7;
            // 
            // progressWizardPage
            // 
            progressWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            progressWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            progressWizardPage.Controls.Add(progressControl);
            progressWizardPage.Margin = new System.Windows.Forms.Padding(0);
            progressWizardPage.Name = "progressWizardPage";
            progressWizardPage.Size = new System.Drawing.Size(472, 227);
            progressWizardPage.Tag = "hideheader";
            progressWizardPage.Text = "Druck erstellen";
            // 
            // progressControl
            // 
            progressControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            progressControl.Appearance.Font = new Font("Segoe UI", 10F);
            progressControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            progressControl.Appearance.Options.UseBackColor = true;
            progressControl.Appearance.Options.UseFont = true;
            progressControl.Appearance.Options.UseForeColor = true;
            progressControl.AutoScrollPositionX = 0;
            progressControl.AutoScrollPositionY = 0;
            progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
            progressControl.Location = new Point(22, 0);
            progressControl.Name = "progressControl";
            progressControl.Size = new System.Drawing.Size(428, 205);
            progressControl.StatusText = "Bitte warten Sie";
            progressControl.TabIndex = 5;
            // 
            // errorOccurredWizardPage
            // 
            errorOccurredWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            errorOccurredWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            errorOccurredWizardPage.Controls.Add(errorOccurredInsideWizardUserControl1);
            errorOccurredWizardPage.Margin = new System.Windows.Forms.Padding(0);
            errorOccurredWizardPage.Name = "errorOccurredWizardPage";
            errorOccurredWizardPage.Size = new System.Drawing.Size(472, 227);
            errorOccurredWizardPage.Text = "Fehler";
            // 
            // errorOccurredInsideWizardUserControl1
            // 
            errorOccurredInsideWizardUserControl1.Appearance.BackColor = Color.Transparent;
            errorOccurredInsideWizardUserControl1.Appearance.Font = new Font("Segoe UI", 10F);
            errorOccurredInsideWizardUserControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            errorOccurredInsideWizardUserControl1.Appearance.Options.UseBackColor = true;
            errorOccurredInsideWizardUserControl1.Appearance.Options.UseFont = true;
            errorOccurredInsideWizardUserControl1.Appearance.Options.UseForeColor = true;
            errorOccurredInsideWizardUserControl1.AutoScrollPositionX = 0;
            errorOccurredInsideWizardUserControl1.AutoScrollPositionY = 0;
            errorOccurredInsideWizardUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            errorOccurredInsideWizardUserControl1.Location = new Point(22, 0);
            errorOccurredInsideWizardUserControl1.Name = "errorOccurredInsideWizardUserControl1";
            errorOccurredInsideWizardUserControl1.Size = new System.Drawing.Size(428, 205);
            errorOccurredInsideWizardUserControl1.TabIndex = 11;
            // 
            // successWizardPage
            // 
            successWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            successWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            successWizardPage.Margin = new System.Windows.Forms.Padding(0);
            successWizardPage.Name = "successWizardPage";
            successWizardPage.Size = new System.Drawing.Size(472, 227);
            successWizardPage.Tag = "hideheader";
            successWizardPage.Text = "Erfolg!";
            // 
            // myWizardFooterPanelControl1
            // 
            myWizardFooterPanelControl1.Appearance.Font = new Font("Segoe UI", 10F);
            myWizardFooterPanelControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            myWizardFooterPanelControl1.Appearance.Options.UseFont = true;
            myWizardFooterPanelControl1.Appearance.Options.UseForeColor = true;
            myWizardFooterPanelControl1.AutoScrollPositionX = 0;
            myWizardFooterPanelControl1.AutoScrollPositionY = 0;
            myWizardFooterPanelControl1.AutoSize = true;
            myWizardFooterPanelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            myWizardFooterPanelControl1.Location = new Point(0, 424);
            myWizardFooterPanelControl1.Margin = new System.Windows.Forms.Padding(0);
            myWizardFooterPanelControl1.Name = "myWizardFooterPanelControl1";
            myWizardFooterPanelControl1.Size = new System.Drawing.Size(598, 44);
            myWizardFooterPanelControl1.TabIndex = 3;
            // 
            // wizardTopPanel
            // 
            wizardTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            wizardTopPanel.Location = new Point(0, 1);
            wizardTopPanel.Name = "wizardTopPanel";
            wizardTopPanel.Size = new System.Drawing.Size(598, 55);
            wizardTopPanel.TabIndex = 4;
            // 
            // printBackgroundWorker
            // 
            printBackgroundWorker.WorkerReportsProgress = true;
            printBackgroundWorker.WorkerSupportsCancellation = true;
            printBackgroundWorker.DoWork += printBackgroundWorker_DoWork;
            printBackgroundWorker.ProgressChanged += printBackgroundWorker_ProgressChanged;
            printBackgroundWorker.RunWorkerCompleted += printBackgroundWorker_RunWorkerCompleted;
            // 
            // autoClosingTimer
            // 
            autoClosingTimer.Interval = 1000;
            autoClosingTimer.Tick += autoClosingTimer_Tick;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(598, 1);
            formTopHorizontalLine.TabIndex = 5;
            // 
            // WebsitePrintingWizardForm
            // 
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(598, 468);
            Controls.Add(wizardControl);
            Controls.Add(wizardTopPanel);
            Controls.Add(myWizardFooterPanelControl1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WebsitePrintingWizardForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "PDF erstellen";
            FormClosing += WebsitePrintingWizardForm_FormClosing;
            Load += WebsitePrintingWizardForm_Load;
            Shown += WebsitePrintingWizardForm_Shown;
            ((System.ComponentModel.ISupportInitialize)(wizardControl)).EndInit();
            wizardControl.ResumeLayout(false);
            welcomeWizardPage.ResumeLayout(false);
            progressWizardPage.ResumeLayout(false);
            errorOccurredWizardPage.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
