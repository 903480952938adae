namespace NorvoFen.Main.Project.PublishingSettings
{
    partial class ConfigurePublishingSkinnedWizardForm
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
            this.wizardPageChooseProtocol = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.wspProtocolChooserDetailPageControl = new NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPProtocolChooserDetailPageControl();
            this.wizardPageConfigurationFTP1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.wspConnectionDetailsFTPPage = new NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsFtpPage();
            this.wizardPageConfigurationFTP2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.wspConnectionDetailsFTPAdvancedPage1 = new NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsAdvancedFTPPage1();
            this.wizardPageConfigurationFTP3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.wspConnectionDetailsFTPAdvancedPage2 = new NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsAdvancedFTPPage2();
            this.wizardPageConfigurationSFTP1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.wspConnectionDetailsSFTPAdvancedPage1 = new NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsAdvancedSFTPPage1();
            this.wizardPageConfigurationSFTP2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.wspConnectionDetailsSFTPAdvancedPage2 = new NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsAdvancedSFTPPage2();
            this.wizardPageConfigurationFileCopy = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.wspConnectionDetailsFileCopyPage = new NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsFileCopyPage();
            this.wizardPageConfigurationZPHosting = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.wspConnectionDetailsProducerHostingPage = new NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsProducerHostingPage();
            this.wizardPageConfigurationTest = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.wspConnectionTestPage = new NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionTestPage();
            this.wizardPageError = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.wspConnectionErrorPage = new NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionErrorPage();
            this.wizardPageSuccess = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage();
            this.myWizardFooterPanelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardFooterPanelControl();
            this.wizardTopPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTopHeaderPanelControl();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wizardPageChooseProtocol.SuspendLayout();
            this.wizardPageConfigurationFTP1.SuspendLayout();
            this.wizardPageConfigurationFTP2.SuspendLayout();
            this.wizardPageConfigurationFTP3.SuspendLayout();
            this.wizardPageConfigurationSFTP1.SuspendLayout();
            this.wizardPageConfigurationSFTP2.SuspendLayout();
            this.wizardPageConfigurationFileCopy.SuspendLayout();
            this.wizardPageConfigurationZPHosting.SuspendLayout();
            this.wizardPageConfigurationTest.SuspendLayout();
            this.wizardPageError.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Location = new System.Drawing.Point(0, 56);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.SelectedTabPage = this.wizardPageChooseProtocol;
            this.wizardControl.Size = new System.Drawing.Size(598, 418);
            this.wizardControl.TabIndex = 6;
            this.wizardControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.wizardPageChooseProtocol,
            this.wizardPageConfigurationFTP1,
            this.wizardPageConfigurationFTP2,
            this.wizardPageConfigurationFTP3,
            this.wizardPageConfigurationSFTP1,
            this.wizardPageConfigurationSFTP2,
            this.wizardPageConfigurationFileCopy,
            this.wizardPageConfigurationZPHosting,
            this.wizardPageConfigurationTest,
            this.wizardPageError,
            this.wizardPageSuccess});
            this.wizardControl.CancelButtonClick += new System.EventHandler(this.wizardControl_CancelButtonClick);
            this.wizardControl.NextButtonClick += new System.EventHandler(this.wizardControl_NextButtonClick);
            this.wizardControl.PreviousButtonClick += new System.EventHandler(this.wizardControl_PreviousButtonClick);
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.wizardControl_SelectedTabPageChanged);
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.wizardControl_SelectedTabPageChanging);
            // 
            // wizardPageChooseProtocol
            // 
            this.wizardPageChooseProtocol.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wizardPageChooseProtocol.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageChooseProtocol.Controls.Add(this.wspProtocolChooserDetailPageControl);
            this.wizardPageChooseProtocol.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPageChooseProtocol.Name = "wizardPageChooseProtocol";
            this.wizardPageChooseProtocol.Size = new System.Drawing.Size(598, 418);
            this.wizardPageChooseProtocol.Text = "Protokoll auswählen";
            // 
            // wspProtocolChooserDetailPageControl
            // 
            this.wspProtocolChooserDetailPageControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.wspProtocolChooserDetailPageControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wspProtocolChooserDetailPageControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.wspProtocolChooserDetailPageControl.Appearance.Options.UseBackColor = true;
            this.wspProtocolChooserDetailPageControl.Appearance.Options.UseFont = true;
            this.wspProtocolChooserDetailPageControl.Appearance.Options.UseForeColor = true;
            this.wspProtocolChooserDetailPageControl.AutoScrollPositionX = 0;
            this.wspProtocolChooserDetailPageControl.AutoScrollPositionY = 0;
            this.wspProtocolChooserDetailPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wspProtocolChooserDetailPageControl.Location = new System.Drawing.Point(22, 0);
            this.wspProtocolChooserDetailPageControl.Name = "wspProtocolChooserDetailPageControl";
            this.wspProtocolChooserDetailPageControl.Size = new System.Drawing.Size(554, 396);
            this.wspProtocolChooserDetailPageControl.TabIndex = 2;
            // 
            // wizardPageConfigurationFTP1
            // 
            this.wizardPageConfigurationFTP1.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wizardPageConfigurationFTP1.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageConfigurationFTP1.Controls.Add(this.wspConnectionDetailsFTPPage);
            this.wizardPageConfigurationFTP1.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPageConfigurationFTP1.Name = "wizardPageConfigurationFTP1";
            this.wizardPageConfigurationFTP1.Size = new System.Drawing.Size(596, 393);
            this.wizardPageConfigurationFTP1.Text = "FTP";
            // 
            // wspConnectionDetailsFTPPage
            // 
            this.wspConnectionDetailsFTPPage.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wspConnectionDetailsFTPPage.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wspConnectionDetailsFTPPage.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.wspConnectionDetailsFTPPage.Appearance.Options.UseBackColor = true;
            this.wspConnectionDetailsFTPPage.Appearance.Options.UseFont = true;
            this.wspConnectionDetailsFTPPage.Appearance.Options.UseForeColor = true;
            this.wspConnectionDetailsFTPPage.AutoScrollPositionX = 0;
            this.wspConnectionDetailsFTPPage.AutoScrollPositionY = 0;
            this.wspConnectionDetailsFTPPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wspConnectionDetailsFTPPage.Location = new System.Drawing.Point(22, 0);
            this.wspConnectionDetailsFTPPage.Name = "wspConnectionDetailsFTPPage";
            this.wspConnectionDetailsFTPPage.Size = new System.Drawing.Size(552, 371);
            this.wspConnectionDetailsFTPPage.TabIndex = 2;
            // 
            // wizardPageConfigurationFTP2
            // 
            this.wizardPageConfigurationFTP2.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wizardPageConfigurationFTP2.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageConfigurationFTP2.Controls.Add(this.wspConnectionDetailsFTPAdvancedPage1);
            this.wizardPageConfigurationFTP2.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPageConfigurationFTP2.Name = "wizardPageConfigurationFTP2";
            this.wizardPageConfigurationFTP2.Size = new System.Drawing.Size(596, 393);
            this.wizardPageConfigurationFTP2.Text = "FTP, erweitert";
            // 
            // wspConnectionDetailsFTPAdvancedPage1
            // 
            this.wspConnectionDetailsFTPAdvancedPage1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wspConnectionDetailsFTPAdvancedPage1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wspConnectionDetailsFTPAdvancedPage1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.wspConnectionDetailsFTPAdvancedPage1.Appearance.Options.UseBackColor = true;
            this.wspConnectionDetailsFTPAdvancedPage1.Appearance.Options.UseFont = true;
            this.wspConnectionDetailsFTPAdvancedPage1.Appearance.Options.UseForeColor = true;
            this.wspConnectionDetailsFTPAdvancedPage1.AutoScrollPositionX = 0;
            this.wspConnectionDetailsFTPAdvancedPage1.AutoScrollPositionY = 0;
            this.wspConnectionDetailsFTPAdvancedPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wspConnectionDetailsFTPAdvancedPage1.Location = new System.Drawing.Point(22, 0);
            this.wspConnectionDetailsFTPAdvancedPage1.Name = "wspConnectionDetailsFTPAdvancedPage1";
            this.wspConnectionDetailsFTPAdvancedPage1.Size = new System.Drawing.Size(552, 371);
            this.wspConnectionDetailsFTPAdvancedPage1.TabIndex = 2;
            // 
            // wizardPageConfigurationFTP3
            // 
            this.wizardPageConfigurationFTP3.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wizardPageConfigurationFTP3.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageConfigurationFTP3.Controls.Add(this.wspConnectionDetailsFTPAdvancedPage2);
            this.wizardPageConfigurationFTP3.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPageConfigurationFTP3.Name = "wizardPageConfigurationFTP3";
            this.wizardPageConfigurationFTP3.Size = new System.Drawing.Size(596, 393);
            this.wizardPageConfigurationFTP3.Text = "FTP, erweitert";
            // 
            // wspConnectionDetailsFTPAdvancedPage2
            // 
            this.wspConnectionDetailsFTPAdvancedPage2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wspConnectionDetailsFTPAdvancedPage2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wspConnectionDetailsFTPAdvancedPage2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.wspConnectionDetailsFTPAdvancedPage2.Appearance.Options.UseBackColor = true;
            this.wspConnectionDetailsFTPAdvancedPage2.Appearance.Options.UseFont = true;
            this.wspConnectionDetailsFTPAdvancedPage2.Appearance.Options.UseForeColor = true;
            this.wspConnectionDetailsFTPAdvancedPage2.AutoScrollPositionX = 0;
            this.wspConnectionDetailsFTPAdvancedPage2.AutoScrollPositionY = 0;
            this.wspConnectionDetailsFTPAdvancedPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wspConnectionDetailsFTPAdvancedPage2.Location = new System.Drawing.Point(22, 0);
            this.wspConnectionDetailsFTPAdvancedPage2.Name = "wspConnectionDetailsFTPAdvancedPage2";
            this.wspConnectionDetailsFTPAdvancedPage2.Size = new System.Drawing.Size(552, 371);
            this.wspConnectionDetailsFTPAdvancedPage2.TabIndex = 2;
            // 
            // wizardPageConfigurationSFTP1
            // 
            this.wizardPageConfigurationSFTP1.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wizardPageConfigurationSFTP1.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageConfigurationSFTP1.Controls.Add(this.wspConnectionDetailsSFTPAdvancedPage1);
            this.wizardPageConfigurationSFTP1.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPageConfigurationSFTP1.Name = "wizardPageConfigurationSFTP1";
            this.wizardPageConfigurationSFTP1.Size = new System.Drawing.Size(596, 393);
            this.wizardPageConfigurationSFTP1.Text = "SFTP, erweitert";
            // 
            // wspConnectionDetailsSFTPAdvancedPage1
            // 
            this.wspConnectionDetailsSFTPAdvancedPage1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wspConnectionDetailsSFTPAdvancedPage1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wspConnectionDetailsSFTPAdvancedPage1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.wspConnectionDetailsSFTPAdvancedPage1.Appearance.Options.UseBackColor = true;
            this.wspConnectionDetailsSFTPAdvancedPage1.Appearance.Options.UseFont = true;
            this.wspConnectionDetailsSFTPAdvancedPage1.Appearance.Options.UseForeColor = true;
            this.wspConnectionDetailsSFTPAdvancedPage1.AutoScrollPositionX = 0;
            this.wspConnectionDetailsSFTPAdvancedPage1.AutoScrollPositionY = 0;
            this.wspConnectionDetailsSFTPAdvancedPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wspConnectionDetailsSFTPAdvancedPage1.Location = new System.Drawing.Point(22, 0);
            this.wspConnectionDetailsSFTPAdvancedPage1.Name = "wspConnectionDetailsSFTPAdvancedPage1";
            this.wspConnectionDetailsSFTPAdvancedPage1.Size = new System.Drawing.Size(552, 371);
            this.wspConnectionDetailsSFTPAdvancedPage1.TabIndex = 2;
            this.wspConnectionDetailsSFTPAdvancedPage1.SftpCertificateCheckChanged += new System.EventHandler<NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsAdvancedSFTPPage1.SftpCertificateCheckChangedEventArgs>(this.wspConnectionDetailsSFTPAdvancedPage1_SftpCertificateCheckChanged);
            // 
            // wizardPageConfigurationSFTP2
            // 
            this.wizardPageConfigurationSFTP2.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wizardPageConfigurationSFTP2.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageConfigurationSFTP2.Controls.Add(this.wspConnectionDetailsSFTPAdvancedPage2);
            this.wizardPageConfigurationSFTP2.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPageConfigurationSFTP2.Name = "wizardPageConfigurationSFTP2";
            this.wizardPageConfigurationSFTP2.Size = new System.Drawing.Size(596, 393);
            this.wizardPageConfigurationSFTP2.Text = "SFTP, erweitert";
            // 
            // wspConnectionDetailsSFTPAdvancedPage2
            // 
            this.wspConnectionDetailsSFTPAdvancedPage2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wspConnectionDetailsSFTPAdvancedPage2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wspConnectionDetailsSFTPAdvancedPage2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.wspConnectionDetailsSFTPAdvancedPage2.Appearance.Options.UseBackColor = true;
            this.wspConnectionDetailsSFTPAdvancedPage2.Appearance.Options.UseFont = true;
            this.wspConnectionDetailsSFTPAdvancedPage2.Appearance.Options.UseForeColor = true;
            this.wspConnectionDetailsSFTPAdvancedPage2.AutoScrollPositionX = 0;
            this.wspConnectionDetailsSFTPAdvancedPage2.AutoScrollPositionY = 0;
            this.wspConnectionDetailsSFTPAdvancedPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wspConnectionDetailsSFTPAdvancedPage2.Location = new System.Drawing.Point(22, 0);
            this.wspConnectionDetailsSFTPAdvancedPage2.Name = "wspConnectionDetailsSFTPAdvancedPage2";
            this.wspConnectionDetailsSFTPAdvancedPage2.Size = new System.Drawing.Size(552, 371);
            this.wspConnectionDetailsSFTPAdvancedPage2.TabIndex = 3;
            // 
            // wizardPageConfigurationFileCopy
            // 
            this.wizardPageConfigurationFileCopy.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wizardPageConfigurationFileCopy.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageConfigurationFileCopy.Controls.Add(this.wspConnectionDetailsFileCopyPage);
            this.wizardPageConfigurationFileCopy.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPageConfigurationFileCopy.Name = "wizardPageConfigurationFileCopy";
            this.wizardPageConfigurationFileCopy.Size = new System.Drawing.Size(598, 418);
            this.wizardPageConfigurationFileCopy.Text = "Dateien kopieren";
            // 
            // wspConnectionDetailsFileCopyPage
            // 
            this.wspConnectionDetailsFileCopyPage.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wspConnectionDetailsFileCopyPage.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wspConnectionDetailsFileCopyPage.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.wspConnectionDetailsFileCopyPage.Appearance.Options.UseBackColor = true;
            this.wspConnectionDetailsFileCopyPage.Appearance.Options.UseFont = true;
            this.wspConnectionDetailsFileCopyPage.Appearance.Options.UseForeColor = true;
            this.wspConnectionDetailsFileCopyPage.AutoScrollPositionX = 0;
            this.wspConnectionDetailsFileCopyPage.AutoScrollPositionY = 0;
            this.wspConnectionDetailsFileCopyPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wspConnectionDetailsFileCopyPage.Location = new System.Drawing.Point(22, 0);
            this.wspConnectionDetailsFileCopyPage.Name = "wspConnectionDetailsFileCopyPage";
            this.wspConnectionDetailsFileCopyPage.Size = new System.Drawing.Size(554, 396);
            this.wspConnectionDetailsFileCopyPage.TabIndex = 2;
            // 
            // wizardPageConfigurationZPHosting
            // 
            this.wizardPageConfigurationZPHosting.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wizardPageConfigurationZPHosting.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageConfigurationZPHosting.Controls.Add(this.wspConnectionDetailsProducerHostingPage);
            this.wizardPageConfigurationZPHosting.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPageConfigurationZPHosting.Name = "wizardPageConfigurationZPHosting";
            this.wizardPageConfigurationZPHosting.Size = new System.Drawing.Size(598, 418);
            this.wizardPageConfigurationZPHosting.Text = "NorvoFen-Hosting";
            // 
            // wspConnectionDetailsProducerHostingPage
            // 
            this.wspConnectionDetailsProducerHostingPage.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wspConnectionDetailsProducerHostingPage.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wspConnectionDetailsProducerHostingPage.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.wspConnectionDetailsProducerHostingPage.Appearance.Options.UseBackColor = true;
            this.wspConnectionDetailsProducerHostingPage.Appearance.Options.UseFont = true;
            this.wspConnectionDetailsProducerHostingPage.Appearance.Options.UseForeColor = true;
            this.wspConnectionDetailsProducerHostingPage.AutoScrollPositionX = 0;
            this.wspConnectionDetailsProducerHostingPage.AutoScrollPositionY = 0;
            this.wspConnectionDetailsProducerHostingPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wspConnectionDetailsProducerHostingPage.Location = new System.Drawing.Point(22, 0);
            this.wspConnectionDetailsProducerHostingPage.Name = "wspConnectionDetailsProducerHostingPage";
            this.wspConnectionDetailsProducerHostingPage.Size = new System.Drawing.Size(554, 396);
            this.wspConnectionDetailsProducerHostingPage.TabIndex = 2;
            // 
            // wizardPageConfigurationTest
            // 
            this.wizardPageConfigurationTest.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wizardPageConfigurationTest.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageConfigurationTest.Controls.Add(this.wspConnectionTestPage);
            this.wizardPageConfigurationTest.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPageConfigurationTest.Name = "wizardPageConfigurationTest";
            this.wizardPageConfigurationTest.Size = new System.Drawing.Size(598, 418);
            this.wizardPageConfigurationTest.Tag = "hideheader";
            this.wizardPageConfigurationTest.Text = "Verbindung testen";
            // 
            // wspConnectionTestPage
            // 
            this.wspConnectionTestPage.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wspConnectionTestPage.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wspConnectionTestPage.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.wspConnectionTestPage.Appearance.Options.UseBackColor = true;
            this.wspConnectionTestPage.Appearance.Options.UseFont = true;
            this.wspConnectionTestPage.Appearance.Options.UseForeColor = true;
            this.wspConnectionTestPage.AutoScrollPositionX = 0;
            this.wspConnectionTestPage.AutoScrollPositionY = 0;
            this.wspConnectionTestPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wspConnectionTestPage.Location = new System.Drawing.Point(22, 0);
            this.wspConnectionTestPage.Name = "wspConnectionTestPage";
            this.wspConnectionTestPage.Size = new System.Drawing.Size(554, 396);
            this.wspConnectionTestPage.TabIndex = 2;
            // 
            // wizardPageError
            // 
            this.wizardPageError.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wizardPageError.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageError.Controls.Add(this.wspConnectionErrorPage);
            this.wizardPageError.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPageError.Name = "wizardPageError";
            this.wizardPageError.Size = new System.Drawing.Size(596, 393);
            this.wizardPageError.Text = "Test fehlgeschlagen";
            // 
            // wspConnectionErrorPage
            // 
            this.wspConnectionErrorPage.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wspConnectionErrorPage.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wspConnectionErrorPage.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.wspConnectionErrorPage.Appearance.Options.UseBackColor = true;
            this.wspConnectionErrorPage.Appearance.Options.UseFont = true;
            this.wspConnectionErrorPage.Appearance.Options.UseForeColor = true;
            this.wspConnectionErrorPage.AutoScrollPositionX = 0;
            this.wspConnectionErrorPage.AutoScrollPositionY = 0;
            this.wspConnectionErrorPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wspConnectionErrorPage.Location = new System.Drawing.Point(22, 0);
            this.wspConnectionErrorPage.Name = "wspConnectionErrorPage";
            this.wspConnectionErrorPage.Size = new System.Drawing.Size(552, 371);
            this.wspConnectionErrorPage.TabIndex = 0;
            // 
            // wizardPageSuccess
            // 
            this.wizardPageSuccess.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.wizardPageSuccess.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageSuccess.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPageSuccess.Name = "wizardPageSuccess";
            this.wizardPageSuccess.Size = new System.Drawing.Size(596, 393);
            this.wizardPageSuccess.Tag = "hideheader";
            this.wizardPageSuccess.Text = "Erfolgreich";
            // 
            // myWizardFooterPanelControl1
            // 
            this.myWizardFooterPanelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myWizardFooterPanelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.myWizardFooterPanelControl1.Appearance.Options.UseFont = true;
            this.myWizardFooterPanelControl1.Appearance.Options.UseForeColor = true;
            this.myWizardFooterPanelControl1.AutoScrollPositionX = 0;
            this.myWizardFooterPanelControl1.AutoScrollPositionY = 0;
            this.myWizardFooterPanelControl1.AutoSize = true;
            this.myWizardFooterPanelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myWizardFooterPanelControl1.Location = new System.Drawing.Point(0, 474);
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
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(598, 1);
            this.formTopHorizontalLine.TabIndex = 7;
            // 
            // ConfigurePublishingSkinnedWizardForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 518);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.myWizardFooterPanelControl1);
            this.Controls.Add(this.wizardTopPanel);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurePublishingSkinnedWizardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Server für die Veröffentlichung einrichten";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigurePublishingWizardForm_FormClosing);
            this.Load += new System.EventHandler(this.ConfigurePublishingWizardForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wizardPageChooseProtocol.ResumeLayout(false);
            this.wizardPageConfigurationFTP1.ResumeLayout(false);
            this.wizardPageConfigurationFTP2.ResumeLayout(false);
            this.wizardPageConfigurationFTP3.ResumeLayout(false);
            this.wizardPageConfigurationSFTP1.ResumeLayout(false);
            this.wizardPageConfigurationSFTP2.ResumeLayout(false);
            this.wizardPageConfigurationFileCopy.ResumeLayout(false);
            this.wizardPageConfigurationZPHosting.ResumeLayout(false);
            this.wizardPageConfigurationTest.ResumeLayout(false);
            this.wizardPageError.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabControl wizardControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage wizardPageChooseProtocol;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage wizardPageConfigurationFTP1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage wizardPageConfigurationTest;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage wizardPageError;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage wizardPageSuccess;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardFooterPanelControl myWizardFooterPanelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTopHeaderPanelControl wizardTopPanel;
        private NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPProtocolChooserDetailPageControl wspProtocolChooserDetailPageControl;
        private NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsFtpPage wspConnectionDetailsFTPPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage wizardPageConfigurationFTP2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage wizardPageConfigurationFTP3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage wizardPageConfigurationSFTP1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage wizardPageConfigurationFileCopy;
        private NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsAdvancedFTPPage1 wspConnectionDetailsFTPAdvancedPage1;
        private NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsAdvancedFTPPage2 wspConnectionDetailsFTPAdvancedPage2;
        private NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsAdvancedSFTPPage1 wspConnectionDetailsSFTPAdvancedPage1;
        private NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsFileCopyPage wspConnectionDetailsFileCopyPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage wizardPageConfigurationZPHosting;
        private NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsProducerHostingPage wspConnectionDetailsProducerHostingPage;
        private NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionTestPage wspConnectionTestPage;
        private NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionErrorPage wspConnectionErrorPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade.MyWizardTabPage wizardPageConfigurationSFTP2;
        private NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WSPConnectionDetailsAdvancedSFTPPage2 wspConnectionDetailsSFTPAdvancedPage2;
    }
}
