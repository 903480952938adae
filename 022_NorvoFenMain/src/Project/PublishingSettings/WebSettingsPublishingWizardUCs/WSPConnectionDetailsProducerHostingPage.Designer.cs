using DevExpress.Utils.Svg;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs
{
    partial class WSPConnectionDetailsProducerHostingPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WSPConnectionDetailsProducerHostingPage));
            buttonTestFtpConnection = new MySimpleButton();
            textBoxPassword = new MyTextEdit();
            passwordLabel = new MyLabelControl();
            textBoxEMailAddress = new MyTextEdit();
            emailLabel = new MyLabelControl();
            buttonConfigureProxyServer = new MySimpleButton();
            accountHintLabel = new MyLabelSmallControl();
            buttonCleanupRemoteData = new MySimpleButton();
            panel2 = new System.Windows.Forms.Panel();
            myNormalTablePanel1 = new MyNormalTablePanel();
            myNormalTablePanel2 = new MyNormalTablePanel();
            myLabelControl1 = new MyLabelControl();
            subdomainTextEdit = new MyTextEdit();
            myLabelControl2 = new MyLabelControl();
            expect100ContinueCheckBox = new MyCheckEdit();
            ((System.ComponentModel.ISupportInitialize)textBoxPassword).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBoxPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBoxEMailAddress).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBoxEMailAddress.Properties).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).BeginInit();
            myNormalTablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)subdomainTextEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)subdomainTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)expect100ContinueCheckBox.Properties).BeginInit();
            SuspendLayout();
            // 
            // buttonTestFtpConnection
            // 
            buttonTestFtpConnection.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonTestFtpConnection.Appearance.Options.UseFont = true;
            buttonTestFtpConnection.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonTestFtpConnection.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(buttonTestFtpConnection, 1);
            buttonTestFtpConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonTestFtpConnection.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonTestFtpConnection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonTestFtpConnection.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonTestFtpConnection.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonTestFtpConnection.Location = new System.Drawing.Point(121, 0);
            buttonTestFtpConnection.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonTestFtpConnection.Name = "buttonTestFtpConnection";
            myNormalTablePanel2.SetRow(buttonTestFtpConnection, 0);
            buttonTestFtpConnection.Size = new System.Drawing.Size(93, 26);
            buttonTestFtpConnection.TabIndex = 10;
            buttonTestFtpConnection.Text = "&TESTEN";
            buttonTestFtpConnection.WantDrawFocusRectangle = true;
            buttonTestFtpConnection.Click += buttonTestFtpConnection_Click;
            // 
            // textBoxPassword
            // 
            myNormalTablePanel1.SetColumn(textBoxPassword, 1);
            myNormalTablePanel1.SetColumnSpan(textBoxPassword, 2);
            textBoxPassword.Dock = System.Windows.Forms.DockStyle.Top;
            textBoxPassword.Location = new System.Drawing.Point(77, 81);
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            textBoxPassword.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textBoxPassword.Properties.Appearance.Options.UseFont = true;
            textBoxPassword.Properties.Appearance.Options.UseForeColor = true;
            textBoxPassword.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textBoxPassword.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textBoxPassword.Properties.AutoHeight = false;
            textBoxPassword.Properties.NullValuePrompt = null;
            textBoxPassword.Properties.PasswordChar = '●';
            textBoxPassword.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActive | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorInactive | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(textBoxPassword, 2);
            textBoxPassword.Size = new System.Drawing.Size(363, 30);
            textBoxPassword.TabIndex = 6;
            textBoxPassword.EditValueChanged += textBoxPassword_EditValueChanged;
            // 
            // passwordLabel
            // 
            passwordLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            passwordLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            passwordLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            passwordLabel.Appearance.Options.UseBackColor = true;
            passwordLabel.Appearance.Options.UseFont = true;
            passwordLabel.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(passwordLabel, 0);
            passwordLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            passwordLabel.IsGrayed = false;
            passwordLabel.Location = new System.Drawing.Point(0, 87);
            passwordLabel.Name = "passwordLabel";
            myNormalTablePanel1.SetRow(passwordLabel, 2);
            passwordLabel.Size = new System.Drawing.Size(58, 17);
            passwordLabel.TabIndex = 5;
            passwordLabel.Text = "&Kennwort:";
            // 
            // textBoxEMailAddress
            // 
            myNormalTablePanel1.SetColumn(textBoxEMailAddress, 1);
            myNormalTablePanel1.SetColumnSpan(textBoxEMailAddress, 2);
            textBoxEMailAddress.Dock = System.Windows.Forms.DockStyle.Top;
            textBoxEMailAddress.Location = new System.Drawing.Point(77, 44);
            textBoxEMailAddress.Name = "textBoxEMailAddress";
            textBoxEMailAddress.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            textBoxEMailAddress.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textBoxEMailAddress.Properties.Appearance.Options.UseFont = true;
            textBoxEMailAddress.Properties.Appearance.Options.UseForeColor = true;
            textBoxEMailAddress.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textBoxEMailAddress.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textBoxEMailAddress.Properties.AutoHeight = false;
            textBoxEMailAddress.Properties.NullValuePrompt = null;
            textBoxEMailAddress.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActive | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorInactive | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(textBoxEMailAddress, 1);
            textBoxEMailAddress.Size = new System.Drawing.Size(363, 30);
            textBoxEMailAddress.TabIndex = 4;
            textBoxEMailAddress.EditValueChanged += textBoxEMailAddress_EditValueChanged;
            // 
            // emailLabel
            // 
            emailLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            emailLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            emailLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            emailLabel.Appearance.Options.UseBackColor = true;
            emailLabel.Appearance.Options.UseFont = true;
            emailLabel.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(emailLabel, 0);
            emailLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            emailLabel.IsGrayed = false;
            emailLabel.Location = new System.Drawing.Point(0, 50);
            emailLabel.Name = "emailLabel";
            myNormalTablePanel1.SetRow(emailLabel, 1);
            emailLabel.Size = new System.Drawing.Size(40, 17);
            emailLabel.TabIndex = 3;
            emailLabel.Text = "&E-Mail:";
            // 
            // buttonConfigureProxyServer
            // 
            buttonConfigureProxyServer.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonConfigureProxyServer.Appearance.Options.UseFont = true;
            buttonConfigureProxyServer.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonConfigureProxyServer.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(buttonConfigureProxyServer, 0);
            buttonConfigureProxyServer.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonConfigureProxyServer.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonConfigureProxyServer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonConfigureProxyServer.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonConfigureProxyServer.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonConfigureProxyServer.Location = new System.Drawing.Point(0, 0);
            buttonConfigureProxyServer.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonConfigureProxyServer.Name = "buttonConfigureProxyServer";
            myNormalTablePanel2.SetRow(buttonConfigureProxyServer, 0);
            buttonConfigureProxyServer.Size = new System.Drawing.Size(116, 26);
            buttonConfigureProxyServer.TabIndex = 9;
            buttonConfigureProxyServer.Text = "&PROXY-SERVER";
            buttonConfigureProxyServer.WantDrawFocusRectangle = true;
            buttonConfigureProxyServer.Click += buttonConfigureProxyServer_Click;
            // 
            // accountHintLabel
            // 
            accountHintLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            accountHintLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            accountHintLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            accountHintLabel.Appearance.Options.UseFont = true;
            accountHintLabel.Appearance.Options.UseForeColor = true;
            accountHintLabel.Appearance.Options.UseTextOptions = true;
            accountHintLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            accountHintLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            myNormalTablePanel1.SetColumn(accountHintLabel, 1);
            myNormalTablePanel1.SetColumnSpan(accountHintLabel, 2);
            accountHintLabel.IsGrayed = true;
            accountHintLabel.Location = new System.Drawing.Point(77, 118);
            accountHintLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            accountHintLabel.Name = "accountHintLabel";
            myNormalTablePanel1.SetRow(accountHintLabel, 3);
            accountHintLabel.Size = new System.Drawing.Size(294, 15);
            accountHintLabel.TabIndex = 7;
            accountHintLabel.Text = "Kein Konto? Einfach E-Mail und ein Kennwort eingeben.";
            // 
            // buttonCleanupRemoteData
            // 
            buttonCleanupRemoteData.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonCleanupRemoteData.Appearance.Options.UseFont = true;
            buttonCleanupRemoteData.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonCleanupRemoteData.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(buttonCleanupRemoteData, 2);
            buttonCleanupRemoteData.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonCleanupRemoteData.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonCleanupRemoteData.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonCleanupRemoteData.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonCleanupRemoteData.ImageOptions.SvgImage");
            buttonCleanupRemoteData.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonCleanupRemoteData.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonCleanupRemoteData.Location = new System.Drawing.Point(219, 0);
            buttonCleanupRemoteData.Margin = new System.Windows.Forms.Padding(0);
            buttonCleanupRemoteData.Name = "buttonCleanupRemoteData";
            myNormalTablePanel2.SetRow(buttonCleanupRemoteData, 0);
            buttonCleanupRemoteData.Size = new System.Drawing.Size(26, 26);
            buttonCleanupRemoteData.TabIndex = 11;
            buttonCleanupRemoteData.TabStop = false;
            buttonCleanupRemoteData.ToolTip = "Alle Daten auf dem öffentlichen Webserver löschen";
            buttonCleanupRemoteData.WantDrawFocusRectangle = true;
            buttonCleanupRemoteData.Click += buttonCleanupRemoteData_Click;
            // 
            // panel2
            // 
            panel2.Controls.Add(myNormalTablePanel1);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Margin = new System.Windows.Forms.Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(440, 230);
            panel2.TabIndex = 0;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F) });
            myNormalTablePanel1.Controls.Add(myNormalTablePanel2);
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Controls.Add(subdomainTextEdit);
            myNormalTablePanel1.Controls.Add(myLabelControl2);
            myNormalTablePanel1.Controls.Add(emailLabel);
            myNormalTablePanel1.Controls.Add(expect100ContinueCheckBox);
            myNormalTablePanel1.Controls.Add(textBoxEMailAddress);
            myNormalTablePanel1.Controls.Add(passwordLabel);
            myNormalTablePanel1.Controls.Add(accountHintLabel);
            myNormalTablePanel1.Controls.Add(textBoxPassword);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(440, 230);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // myNormalTablePanel2
            // 
            myNormalTablePanel2.AutoSize = false;
            myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(myNormalTablePanel2, 0);
            myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 121F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.SetColumnSpan(myNormalTablePanel2, 3);
            myNormalTablePanel2.Controls.Add(buttonConfigureProxyServer);
            myNormalTablePanel2.Controls.Add(buttonTestFtpConnection);
            myNormalTablePanel2.Controls.Add(buttonCleanupRemoteData);
            myNormalTablePanel2.Location = new System.Drawing.Point(0, 178);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel1.SetRow(myNormalTablePanel2, 5);
            myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel2.Size = new System.Drawing.Size(265, 46);
            myNormalTablePanel2.TabIndex = 13;
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseBackColor = true;
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl1, 0);
            myLabelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            myLabelControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new System.Drawing.Point(0, 3);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 0);
            myLabelControl1.Size = new System.Drawing.Size(69, 17);
            myLabelControl1.TabIndex = 0;
            myLabelControl1.Text = "&Subdomain:";
            // 
            // subdomainTextEdit
            // 
            myNormalTablePanel1.SetColumn(subdomainTextEdit, 1);
            subdomainTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
            subdomainTextEdit.Location = new System.Drawing.Point(77, 0);
            subdomainTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 5, 14);
            subdomainTextEdit.Name = "subdomainTextEdit";
            subdomainTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            subdomainTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            subdomainTextEdit.Properties.Appearance.Options.UseFont = true;
            subdomainTextEdit.Properties.Appearance.Options.UseForeColor = true;
            subdomainTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            subdomainTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            subdomainTextEdit.Properties.AutoHeight = false;
            subdomainTextEdit.Properties.NullValuePrompt = "Optional";
            subdomainTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActive | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorInactive | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(subdomainTextEdit, 0);
            subdomainTextEdit.Size = new System.Drawing.Size(244, 30);
            subdomainTextEdit.TabIndex = 1;
            subdomainTextEdit.EditValueChanged += textBoxEMailAddress_EditValueChanged;
            // 
            // myLabelControl2
            // 
            myLabelControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
            myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl2.Appearance.Options.UseBackColor = true;
            myLabelControl2.Appearance.Options.UseFont = true;
            myLabelControl2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl2, 2);
            myLabelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            myLabelControl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl2.IsGrayed = false;
            myLabelControl2.Location = new System.Drawing.Point(326, 3);
            myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            myLabelControl2.Name = "myLabelControl2";
            myNormalTablePanel1.SetRow(myLabelControl2, 0);
            myLabelControl2.Size = new System.Drawing.Size(114, 17);
            myLabelControl2.TabIndex = 2;
            myLabelControl2.Text = ".sitehost.example";
            // 
            // expect100ContinueCheckBox
            // 
            myNormalTablePanel1.SetColumn(expect100ContinueCheckBox, 1);
            expect100ContinueCheckBox.Location = new System.Drawing.Point(77, 147);
            expect100ContinueCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            expect100ContinueCheckBox.Name = "expect100ContinueCheckBox";
            expect100ContinueCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            expect100ContinueCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            expect100ContinueCheckBox.Properties.Appearance.Options.UseFont = true;
            expect100ContinueCheckBox.Properties.Appearance.Options.UseForeColor = true;
            expect100ContinueCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            expect100ContinueCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            expect100ContinueCheckBox.Properties.AutoWidth = true;
            expect100ContinueCheckBox.Properties.Caption = "Expect-100-Continue verwenden";
            myNormalTablePanel1.SetRow(expect100ContinueCheckBox, 4);
            expect100ContinueCheckBox.Size = new System.Drawing.Size(211, 17);
            expect100ContinueCheckBox.TabIndex = 8;
            expect100ContinueCheckBox.ToolTip = "Siehe IETF RFC 2616";
            // 
            // WSPConnectionDetailsProducerHostingPage
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panel2);
            Name = "WSPConnectionDetailsProducerHostingPage";
            Size = new System.Drawing.Size(440, 230);
            ((System.ComponentModel.ISupportInitialize)textBoxPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBoxPassword).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBoxEMailAddress.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBoxEMailAddress).EndInit();
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).EndInit();
            myNormalTablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)subdomainTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)subdomainTextEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)expect100ContinueCheckBox.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonTestFtpConnection;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit textBoxPassword;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl passwordLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit textBoxEMailAddress;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl emailLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonConfigureProxyServer;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl accountHintLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCleanupRemoteData;
        private System.Windows.Forms.Panel panel2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit expect100ContinueCheckBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit subdomainTextEdit;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyNormalTablePanel myNormalTablePanel2;
    }
}
