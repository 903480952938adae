#nullable disable
namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs {
    using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
    using System.Drawing;
    using System.Windows.Forms;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Checked;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using TextEdit = DevExpress.XtraEditors.TextEdit;
    using CheckedListBoxItem = DevExpress.XtraEditors.Controls.CheckedListBoxItem;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

    partial class WSPConnectionDetailsAdvancedFTPPage2 {
        /// <summary>
        ///Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.comboBoxEditSecurityType = new MyComboBoxEdit();
            this.comboBoxEditAllowedCipherSuites = new MyComboBoxEdit();
            this.textEditCertKeyFilePath = new MyTextEdit();
            this.buttonOpenCertKeyFile = new MySimpleButton();
            this.labelControl2 = new MyLabelControl();
            this.labelControl3 = new MyLabelControl();
            this.labelControl4 = new MyLabelControl();
            this.labelControl6 = new MyLabelControl();
            this.checkEditUseCertificate = new MyCheckEdit();
            this.labelControl7 = new MyLabelControl();
            this.textEditCertKeyFilePassphrase = new MyTextEdit();
            this.buttonTestConnection = new MySimpleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            this.protocolsListBox = new MyCheckedListBoxControl();
            this.myNormalTablePanel2 = new MyNormalTablePanel();
            this.ignoreCertErrorsCheckBox = new MyCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSecurityType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedCipherSuites.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertKeyFilePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertKeyFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseCertificate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertKeyFilePassphrase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertKeyFilePassphrase.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.protocolsListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
            this.myNormalTablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreCertErrorsCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEditSecurityType
            // 
            this.comboBoxEditSecurityType.DisplayMember = null;
            this.myNormalTablePanel1.SetColumn(this.comboBoxEditSecurityType, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.comboBoxEditSecurityType, 2);
            this.comboBoxEditSecurityType.Dock = DockStyle.Top;
            this.comboBoxEditSecurityType.Location = new Point(128, 0);
            this.comboBoxEditSecurityType.MaxWidth = 0;
            this.comboBoxEditSecurityType.MinWidth = 0;
            this.comboBoxEditSecurityType.Name = "comboBoxEditSecurityType";
            this.comboBoxEditSecurityType.Properties.AllowFocused = false;
            this.comboBoxEditSecurityType.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.comboBoxEditSecurityType.Properties.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.comboBoxEditSecurityType.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEditSecurityType.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxEditSecurityType.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.comboBoxEditSecurityType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxEditSecurityType.Properties.AutoHeight = false;
            this.comboBoxEditSecurityType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditSecurityType.Properties.NullValuePrompt = null;
            this.comboBoxEditSecurityType.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.comboBoxEditSecurityType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.comboBoxEditSecurityType, 0);
            this.comboBoxEditSecurityType.Size = new Size(247, 30);
            this.comboBoxEditSecurityType.TabIndex = 1;
            // 
            // comboBoxEditAllowedCipherSuites
            // 
            this.comboBoxEditAllowedCipherSuites.DisplayMember = null;
            this.myNormalTablePanel1.SetColumn(this.comboBoxEditAllowedCipherSuites, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.comboBoxEditAllowedCipherSuites, 2);
            this.comboBoxEditAllowedCipherSuites.Dock = DockStyle.Top;
            this.comboBoxEditAllowedCipherSuites.Location = new Point(128, 118);
            this.comboBoxEditAllowedCipherSuites.Margin = new Padding(0, 0, 0, 14);
            this.comboBoxEditAllowedCipherSuites.MaxWidth = 0;
            this.comboBoxEditAllowedCipherSuites.MinWidth = 0;
            this.comboBoxEditAllowedCipherSuites.Name = "comboBoxEditAllowedCipherSuites";
            this.comboBoxEditAllowedCipherSuites.Properties.AllowFocused = false;
            this.comboBoxEditAllowedCipherSuites.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.comboBoxEditAllowedCipherSuites.Properties.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.comboBoxEditAllowedCipherSuites.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEditAllowedCipherSuites.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxEditAllowedCipherSuites.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.comboBoxEditAllowedCipherSuites.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxEditAllowedCipherSuites.Properties.AutoHeight = false;
            this.comboBoxEditAllowedCipherSuites.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAllowedCipherSuites.Properties.NullValuePrompt = null;
            this.comboBoxEditAllowedCipherSuites.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.comboBoxEditAllowedCipherSuites.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.comboBoxEditAllowedCipherSuites, 2);
            this.comboBoxEditAllowedCipherSuites.Size = new Size(247, 30);
            this.comboBoxEditAllowedCipherSuites.TabIndex = 5;
            // 
            // textEditCertKeyFilePath
            // 
            this.myNormalTablePanel1.SetColumn(this.textEditCertKeyFilePath, 1);
            this.textEditCertKeyFilePath.Dock = DockStyle.Top;
            this.textEditCertKeyFilePath.Enabled = false;
            this.textEditCertKeyFilePath.Location = new Point(128, 186);
            this.textEditCertKeyFilePath.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            this.textEditCertKeyFilePath.Name = "textEditCertKeyFilePath";
            this.textEditCertKeyFilePath.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.textEditCertKeyFilePath.Properties.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.textEditCertKeyFilePath.Properties.Appearance.Options.UseFont = true;
            this.textEditCertKeyFilePath.Properties.Appearance.Options.UseForeColor = true;
            this.textEditCertKeyFilePath.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.textEditCertKeyFilePath.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textEditCertKeyFilePath.Properties.AutoHeight = false;
            this.textEditCertKeyFilePath.Properties.NullValuePrompt = null;
            this.textEditCertKeyFilePath.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.textEditCertKeyFilePath, 4);
            this.textEditCertKeyFilePath.Size = new Size(216, 30);
            this.textEditCertKeyFilePath.TabIndex = 8;
            this.textEditCertKeyFilePath.TextChanged += this.textEditCertKeyFilePath_TextChanged;
            // 
            // buttonOpenCertKeyFile
            // 
            this.buttonOpenCertKeyFile.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.buttonOpenCertKeyFile.Appearance.Options.UseFont = true;
            this.buttonOpenCertKeyFile.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonOpenCertKeyFile.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonOpenCertKeyFile, 2);
            this.buttonOpenCertKeyFile.Dock = DockStyle.Fill;
            this.buttonOpenCertKeyFile.Enabled = false;
            this.buttonOpenCertKeyFile.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOpenCertKeyFile.InternalCaptionOffset = new Point(0, 0);
            this.buttonOpenCertKeyFile.InternalImageOffset = new Point(0, 0);
            this.buttonOpenCertKeyFile.Location = new Point(349, 188);
            this.buttonOpenCertKeyFile.Margin = new Padding(0, 2, 0, 9);
            this.buttonOpenCertKeyFile.Name = "buttonOpenCertKeyFile";
            this.myNormalTablePanel1.SetRow(this.buttonOpenCertKeyFile, 4);
            this.buttonOpenCertKeyFile.Size = new Size(26, 26);
            this.buttonOpenCertKeyFile.TabIndex = 9;
            this.buttonOpenCertKeyFile.Text = "...";
            this.buttonOpenCertKeyFile.WantDrawFocusRectangle = true;
            this.buttonOpenCertKeyFile.Click += this.buttonOpenCertKeyFile_Click;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new Font("Segoe UI", 10F);
            this.labelControl2.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl2, 0);
            this.labelControl2.IsGrayed = false;
            this.labelControl2.Location = new Point(0, 6);
            this.labelControl2.Name = "labelControl2";
            this.myNormalTablePanel1.SetRow(this.labelControl2, 0);
            this.labelControl2.Size = new Size(83, 17);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Sicherheitstyp:";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new Font("Segoe UI", 10F);
            this.labelControl3.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl3, 0);
            this.labelControl3.Dock = DockStyle.Top;
            this.labelControl3.IsGrayed = false;
            this.labelControl3.Location = new Point(0, 40);
            this.labelControl3.Name = "labelControl3";
            this.myNormalTablePanel1.SetRow(this.labelControl3, 1);
            this.labelControl3.Size = new Size(120, 17);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Zulässige Protokolle:";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new Font("Segoe UI", 10F);
            this.labelControl4.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl4, 0);
            this.labelControl4.IsGrayed = false;
            this.labelControl4.Location = new Point(0, 124);
            this.labelControl4.Name = "labelControl4";
            this.myNormalTablePanel1.SetRow(this.labelControl4, 2);
            this.labelControl4.Size = new Size(103, 17);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "Codierungssuites:";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new Font("Segoe UI", 10F);
            this.labelControl6.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl6, 0);
            this.labelControl6.IsGrayed = false;
            this.labelControl6.Location = new Point(21, 192);
            this.labelControl6.Margin = new Padding(21, 3, 8, 3);
            this.labelControl6.Name = "labelControl6";
            this.myNormalTablePanel1.SetRow(this.labelControl6, 4);
            this.labelControl6.Size = new Size(84, 17);
            this.labelControl6.TabIndex = 7;
            this.labelControl6.Text = "Schlüsseldatei:";
            // 
            // checkEditUseCertificate
            // 
            this.myNormalTablePanel1.SetColumn(this.checkEditUseCertificate, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.checkEditUseCertificate, 2);
            this.checkEditUseCertificate.Location = new Point(0, 162);
            this.checkEditUseCertificate.Name = "checkEditUseCertificate";
            this.checkEditUseCertificate.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.checkEditUseCertificate.Properties.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.checkEditUseCertificate.Properties.Appearance.Options.UseFont = true;
            this.checkEditUseCertificate.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditUseCertificate.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.checkEditUseCertificate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.checkEditUseCertificate.Properties.AutoWidth = true;
            this.checkEditUseCertificate.Properties.Caption = "X.509v3-Client-Zertifikat";
            this.myNormalTablePanel1.SetRow(this.checkEditUseCertificate, 3);
            this.checkEditUseCertificate.Size = new Size(161, 17);
            this.checkEditUseCertificate.TabIndex = 6;
            this.checkEditUseCertificate.CheckedChanged += this.checkEditUseCertificate_CheckedChanged;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new Font("Segoe UI", 10F);
            this.labelControl7.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl7, 0);
            this.labelControl7.IsGrayed = false;
            this.labelControl7.Location = new Point(21, 229);
            this.labelControl7.Margin = new Padding(21, 3, 8, 3);
            this.labelControl7.Name = "labelControl7";
            this.myNormalTablePanel1.SetRow(this.labelControl7, 5);
            this.labelControl7.Size = new Size(55, 17);
            this.labelControl7.TabIndex = 10;
            this.labelControl7.Text = "Kennsatz:";
            // 
            // textEditCertKeyFilePassphrase
            // 
            this.myNormalTablePanel1.SetColumn(this.textEditCertKeyFilePassphrase, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.textEditCertKeyFilePassphrase, 2);
            this.textEditCertKeyFilePassphrase.Dock = DockStyle.Top;
            this.textEditCertKeyFilePassphrase.Enabled = false;
            this.textEditCertKeyFilePassphrase.Location = new Point(128, 223);
            this.textEditCertKeyFilePassphrase.Margin = new Padding(0, 0, 0, 14);
            this.textEditCertKeyFilePassphrase.Name = "textEditCertKeyFilePassphrase";
            this.textEditCertKeyFilePassphrase.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.textEditCertKeyFilePassphrase.Properties.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.textEditCertKeyFilePassphrase.Properties.Appearance.Options.UseFont = true;
            this.textEditCertKeyFilePassphrase.Properties.Appearance.Options.UseForeColor = true;
            this.textEditCertKeyFilePassphrase.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.textEditCertKeyFilePassphrase.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textEditCertKeyFilePassphrase.Properties.AutoHeight = false;
            this.textEditCertKeyFilePassphrase.Properties.NullValuePrompt = null;
            this.textEditCertKeyFilePassphrase.Properties.PasswordChar = '●';
            this.textEditCertKeyFilePassphrase.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.textEditCertKeyFilePassphrase, 5);
            this.textEditCertKeyFilePassphrase.Size = new Size(247, 30);
            this.textEditCertKeyFilePassphrase.TabIndex = 11;
            // 
            // buttonTestConnection
            // 
            this.buttonTestConnection.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.buttonTestConnection.Appearance.Options.UseFont = true;
            this.buttonTestConnection.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonTestConnection.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel2.SetColumn(this.buttonTestConnection, 0);
            this.buttonTestConnection.Dock = DockStyle.Fill;
            this.buttonTestConnection.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonTestConnection.ImeMode = ImeMode.NoControl;
            this.buttonTestConnection.InternalCaptionOffset = new Point(0, 0);
            this.buttonTestConnection.InternalImageOffset = new Point(0, 0);
            this.buttonTestConnection.Location = new Point(0, 0);
            this.buttonTestConnection.Margin = new Padding(0);
            this.buttonTestConnection.Name = "buttonTestConnection";
            this.myNormalTablePanel2.SetRow(this.buttonTestConnection, 0);
            this.buttonTestConnection.Size = new Size(93, 26);
            this.buttonTestConnection.TabIndex = 13;
            this.buttonTestConnection.Text = "TEST";
            this.buttonTestConnection.WantDrawFocusRectangle = true;
            this.buttonTestConnection.Click += this.buttonTestConnection_Click;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.myNormalTablePanel1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(375, 344);
            this.panel2.TabIndex = 0;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Controls.Add(this.labelControl2);
            this.myNormalTablePanel1.Controls.Add(this.comboBoxEditSecurityType);
            this.myNormalTablePanel1.Controls.Add(this.labelControl3);
            this.myNormalTablePanel1.Controls.Add(this.protocolsListBox);
            this.myNormalTablePanel1.Controls.Add(this.myNormalTablePanel2);
            this.myNormalTablePanel1.Controls.Add(this.labelControl4);
            this.myNormalTablePanel1.Controls.Add(this.comboBoxEditAllowedCipherSuites);
            this.myNormalTablePanel1.Controls.Add(this.buttonOpenCertKeyFile);
            this.myNormalTablePanel1.Controls.Add(this.textEditCertKeyFilePassphrase);
            this.myNormalTablePanel1.Controls.Add(this.ignoreCertErrorsCheckBox);
            this.myNormalTablePanel1.Controls.Add(this.textEditCertKeyFilePath);
            this.myNormalTablePanel1.Controls.Add(this.checkEditUseCertificate);
            this.myNormalTablePanel1.Controls.Add(this.labelControl6);
            this.myNormalTablePanel1.Controls.Add(this.labelControl7);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new Size(375, 344);
            this.myNormalTablePanel1.TabIndex = 14;
            // 
            // protocolsListBox
            // 
            this.protocolsListBox.Appearance.Font = new Font("Segoe UI", 10F);
            this.protocolsListBox.Appearance.Options.UseFont = true;
            this.protocolsListBox.CheckOnClick = true;
            this.myNormalTablePanel1.SetColumn(this.protocolsListBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.protocolsListBox, 2);
            this.protocolsListBox.Dock = DockStyle.Fill;
            this.protocolsListBox.Location = new Point(128, 37);
            this.protocolsListBox.Name = "protocolsListBox";
            this.myNormalTablePanel1.SetRow(this.protocolsListBox, 1);
            this.protocolsListBox.ShowFocusRect = false;
            this.protocolsListBox.Size = new Size(247, 74);
            this.protocolsListBox.TabIndex = 3;
            // 
            // myNormalTablePanel2
            // 
            this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.SetColumn(this.myNormalTablePanel2, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.myNormalTablePanel2, 2);
            this.myNormalTablePanel2.Controls.Add(this.buttonTestConnection);
            this.myNormalTablePanel2.Dock = DockStyle.Top;
            this.myNormalTablePanel2.Location = new Point(0, 305);
            this.myNormalTablePanel2.Name = "myNormalTablePanel2";
            this.myNormalTablePanel1.SetRow(this.myNormalTablePanel2, 7);
            this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.Size = new Size(349, 26);
            this.myNormalTablePanel2.TabIndex = 15;
            // 
            // ignoreCertErrorsCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.ignoreCertErrorsCheckBox, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.ignoreCertErrorsCheckBox, 2);
            this.ignoreCertErrorsCheckBox.Location = new Point(0, 267);
            this.ignoreCertErrorsCheckBox.Margin = new Padding(0, 0, 0, 21);
            this.ignoreCertErrorsCheckBox.Name = "ignoreCertErrorsCheckBox";
            this.ignoreCertErrorsCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.ignoreCertErrorsCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.ignoreCertErrorsCheckBox.Properties.Appearance.Options.UseFont = true;
            this.ignoreCertErrorsCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.ignoreCertErrorsCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.ignoreCertErrorsCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.ignoreCertErrorsCheckBox.Properties.AutoWidth = true;
            this.ignoreCertErrorsCheckBox.Properties.Caption = "Zertifikatsfehler ignorieren";
            this.myNormalTablePanel1.SetRow(this.ignoreCertErrorsCheckBox, 6);
            this.ignoreCertErrorsCheckBox.Size = new Size(177, 17);
            this.ignoreCertErrorsCheckBox.TabIndex = 12;

            // 
            // WSPConnectionDetailsAdvancedFTPPage2
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F);
            this.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "WSPConnectionDetailsAdvancedFTPPage2";
            this.Size = new Size(375, 344);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSecurityType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAllowedCipherSuites.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertKeyFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertKeyFilePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseCertificate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertKeyFilePassphrase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertKeyFilePassphrase)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.protocolsListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
            this.myNormalTablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ignoreCertErrorsCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private MyComboBoxEdit comboBoxEditSecurityType;
        private MyComboBoxEdit comboBoxEditAllowedCipherSuites;
        private MyTextEdit textEditCertKeyFilePath;
        private MySimpleButton buttonOpenCertKeyFile;
        private MyLabelControl labelControl2;
        private MyLabelControl labelControl3;
        private MyLabelControl labelControl4;
        private MyLabelControl labelControl6;
        private MyCheckEdit checkEditUseCertificate;
        private MyLabelControl labelControl7;
        private MyTextEdit textEditCertKeyFilePassphrase;
        private MySimpleButton buttonTestConnection;
        private Panel panel2;
        private MyCheckEdit ignoreCertErrorsCheckBox;
        private MyCheckedListBoxControl protocolsListBox;
        private MyNormalTablePanel myNormalTablePanel2;
        private MyNormalTablePanel myNormalTablePanel1;
    }
}
