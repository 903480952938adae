using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.Main.Project.PublishingSettings
{
    partial class WebSettingsPublishingProxyServerAdvancedForm
    {
        #region private variables

        private global::System.ComponentModel.IContainer components = null;
        private MyTextEdit textBoxUserName;
        private MyLabelControl label16;
        private MyTextEdit textBoxPassword;
        private MyLabelControl label18;
        private MySimpleButton CmdOK;
        private MySimpleButton CmdCancel;
        private MyLabelControl label8;
        private MyLabelControl label1;
        private MyLabelControl label2;
        private FormBottomPanel formBottomPanel1;
        private MyTextEdit textBoxServerName;
        private MyComboBoxEdit comboBoxProxyServerType;
        private MyTextEdit textBoxServerPort;
        private MyCheckEdit checkEditUseProxyServer;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;
        private MyFormMainContentTablePanel myFormMainContentTablePanel1;

        #endregion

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
            this.textBoxServerName = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.label8 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.comboBoxProxyServerType = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.label1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.textBoxServerPort = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.label2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.textBoxUserName = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.label16 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.textBoxPassword = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.label18 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.checkEditUseProxyServer = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProxyServerType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProxyServer.Properties)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxServerName
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.textBoxServerName, 1);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.textBoxServerName, 2);
            this.textBoxServerName.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxServerName.Location = new System.Drawing.Point(130, 84);
            this.textBoxServerName.Name = "textBoxServerName";
            this.textBoxServerName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.textBoxServerName.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.textBoxServerName.Properties.Appearance.Options.UseFont = true;
            this.textBoxServerName.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxServerName.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.textBoxServerName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textBoxServerName.Properties.AutoHeight = false;
            this.textBoxServerName.Properties.NullValuePrompt = null;
            this.textBoxServerName.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myFormMainContentTablePanel1.SetRow(this.textBoxServerName, 2);
            this.textBoxServerName.Size = new System.Drawing.Size(260, 30);
            this.textBoxServerName.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label8.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label8.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label8.Appearance.Options.UseBackColor = true;
            this.label8.Appearance.Options.UseFont = true;
            this.label8.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.label8, 0);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.IsGrayed = false;
            this.label8.Location = new System.Drawing.Point(37, 90);
            this.label8.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            this.label8.Name = "label8";
            this.myFormMainContentTablePanel1.SetRow(this.label8, 2);
            this.label8.Size = new System.Drawing.Size(40, 17);
            this.label8.TabIndex = 3;
            this.label8.Text = "&Server:";
            // 
            // comboBoxProxyServerType
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.comboBoxProxyServerType, 1);
            this.comboBoxProxyServerType.DisplayMember = null;
            this.comboBoxProxyServerType.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxProxyServerType.Location = new System.Drawing.Point(130, 47);
            this.comboBoxProxyServerType.Name = "comboBoxProxyServerType";
            this.comboBoxProxyServerType.Properties.AllowFocused = false;
            this.comboBoxProxyServerType.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.comboBoxProxyServerType.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.comboBoxProxyServerType.Properties.Appearance.Options.UseFont = true;
            this.comboBoxProxyServerType.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxProxyServerType.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.comboBoxProxyServerType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxProxyServerType.Properties.AutoHeight = false;
            this.comboBoxProxyServerType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxProxyServerType.Properties.NullValuePrompt = null;
            this.comboBoxProxyServerType.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.comboBoxProxyServerType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myFormMainContentTablePanel1.SetRow(this.comboBoxProxyServerType, 1);
            this.comboBoxProxyServerType.Size = new System.Drawing.Size(154, 30);
            this.comboBoxProxyServerType.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label1.Appearance.Options.UseBackColor = true;
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.label1, 0);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.IsGrayed = false;
            this.label1.Location = new System.Drawing.Point(37, 53);
            this.label1.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            this.label1.Name = "label1";
            this.myFormMainContentTablePanel1.SetRow(this.label1, 1);
            this.label1.Size = new System.Drawing.Size(24, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "&Typ:";
            // 
            // textBoxServerPort
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.textBoxServerPort, 1);
            this.textBoxServerPort.Dock = System.Windows.Forms.DockStyle.Left;
            this.textBoxServerPort.Location = new System.Drawing.Point(130, 121);
            this.textBoxServerPort.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.textBoxServerPort.Name = "textBoxServerPort";
            this.textBoxServerPort.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.textBoxServerPort.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.textBoxServerPort.Properties.Appearance.Options.UseFont = true;
            this.textBoxServerPort.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxServerPort.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.textBoxServerPort.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textBoxServerPort.Properties.AutoHeight = false;
            this.textBoxServerPort.Properties.NullValuePrompt = null;
            this.textBoxServerPort.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myFormMainContentTablePanel1.SetRow(this.textBoxServerPort, 3);
            this.textBoxServerPort.Size = new System.Drawing.Size(51, 30);
            this.textBoxServerPort.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label2.Appearance.Options.UseBackColor = true;
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.label2, 0);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.IsGrayed = false;
            this.label2.Location = new System.Drawing.Point(37, 127);
            this.label2.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            this.label2.Name = "label2";
            this.myFormMainContentTablePanel1.SetRow(this.label2, 3);
            this.label2.Size = new System.Drawing.Size(59, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "&Anschluss:";
            // 
            // textBoxUserName
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.textBoxUserName, 1);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.textBoxUserName, 2);
            this.textBoxUserName.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxUserName.Location = new System.Drawing.Point(130, 165);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.textBoxUserName.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.textBoxUserName.Properties.Appearance.Options.UseFont = true;
            this.textBoxUserName.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxUserName.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.textBoxUserName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textBoxUserName.Properties.AutoHeight = false;
            this.textBoxUserName.Properties.NullValuePrompt = null;
            this.textBoxUserName.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myFormMainContentTablePanel1.SetRow(this.textBoxUserName, 4);
            this.textBoxUserName.Size = new System.Drawing.Size(260, 30);
            this.textBoxUserName.TabIndex = 8;
            // 
            // label16
            // 
            this.label16.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label16.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label16.Appearance.Options.UseFont = true;
            this.label16.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.label16, 0);
            this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label16.IsGrayed = false;
            this.label16.Location = new System.Drawing.Point(37, 171);
            this.label16.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            this.label16.Name = "label16";
            this.myFormMainContentTablePanel1.SetRow(this.label16, 4);
            this.label16.Size = new System.Drawing.Size(85, 17);
            this.label16.TabIndex = 7;
            this.label16.Text = "&Benutzername:";
            // 
            // textBoxPassword
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.textBoxPassword, 1);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.textBoxPassword, 2);
            this.textBoxPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxPassword.Location = new System.Drawing.Point(130, 202);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.textBoxPassword.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.textBoxPassword.Properties.Appearance.Options.UseFont = true;
            this.textBoxPassword.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxPassword.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.textBoxPassword.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textBoxPassword.Properties.AutoHeight = false;
            this.textBoxPassword.Properties.NullValuePrompt = null;
            this.textBoxPassword.Properties.PasswordChar = '●';
            this.textBoxPassword.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myFormMainContentTablePanel1.SetRow(this.textBoxPassword, 5);
            this.textBoxPassword.Size = new System.Drawing.Size(260, 30);
            this.textBoxPassword.TabIndex = 10;
            // 
            // label18
            // 
            this.label18.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label18.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label18.Appearance.Options.UseFont = true;
            this.label18.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.label18, 0);
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.IsGrayed = false;
            this.label18.Location = new System.Drawing.Point(37, 208);
            this.label18.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            this.label18.Name = "label18";
            this.myFormMainContentTablePanel1.SetRow(this.label18, 5);
            this.label18.Size = new System.Drawing.Size(58, 17);
            this.label18.TabIndex = 9;
            this.label18.Text = "&Kennwort:";
            // 
            // CmdOK
            // 
            this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdOK.Appearance.Options.UseFont = true;
            this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdOK, 1);
            this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.Location = new System.Drawing.Point(185, 0);
            this.CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.CmdOK.Name = "CmdOK";
            this.tablePanel1.SetRow(this.CmdOK, 0);
            this.CmdOK.Size = new System.Drawing.Size(93, 26);
            this.CmdOK.TabIndex = 0;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // CmdCancel
            // 
            this.CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdCancel.Appearance.Options.UseFont = true;
            this.CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdCancel, 2);
            this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.Location = new System.Drawing.Point(283, 0);
            this.CmdCancel.Margin = new System.Windows.Forms.Padding(0);
            this.CmdCancel.Name = "CmdCancel";
            this.tablePanel1.SetRow(this.CmdCancel, 0);
            this.CmdCancel.Size = new System.Drawing.Size(93, 26);
            this.CmdCancel.TabIndex = 1;
            this.CmdCancel.Text = "ABBRECHEN";
            this.CmdCancel.WantDrawFocusRectangle = true;
            // 
            // checkEditUseProxyServer
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.checkEditUseProxyServer, 0);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.checkEditUseProxyServer, 3);
            this.checkEditUseProxyServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkEditUseProxyServer.Location = new System.Drawing.Point(16, 16);
            this.checkEditUseProxyServer.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.checkEditUseProxyServer.Name = "checkEditUseProxyServer";
            this.checkEditUseProxyServer.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.checkEditUseProxyServer.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.checkEditUseProxyServer.Properties.Appearance.Options.UseFont = true;
            this.checkEditUseProxyServer.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditUseProxyServer.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.checkEditUseProxyServer.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.checkEditUseProxyServer.Properties.AutoWidth = true;
            this.checkEditUseProxyServer.Properties.Caption = "Proxy-Server verwenden";
            this.myFormMainContentTablePanel1.SetRow(this.checkEditUseProxyServer, 0);
            this.checkEditUseProxyServer.Size = new System.Drawing.Size(374, 17);
            this.checkEditUseProxyServer.TabIndex = 0;
            this.checkEditUseProxyServer.CheckedChanged += new System.EventHandler(this.checkEditUseProxyServer_CheckedChanged);
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 259);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(406, 44);
            this.formBottomPanel1.TabIndex = 0;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.CmdOK);
            this.tablePanel1.Controls.Add(this.CmdCancel);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(376, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(406, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.AutoSize = true;
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.checkEditUseProxyServer);
            this.myFormMainContentTablePanel1.Controls.Add(this.label1);
            this.myFormMainContentTablePanel1.Controls.Add(this.label8);
            this.myFormMainContentTablePanel1.Controls.Add(this.label2);
            this.myFormMainContentTablePanel1.Controls.Add(this.textBoxServerPort);
            this.myFormMainContentTablePanel1.Controls.Add(this.comboBoxProxyServerType);
            this.myFormMainContentTablePanel1.Controls.Add(this.textBoxServerName);
            this.myFormMainContentTablePanel1.Controls.Add(this.label16);
            this.myFormMainContentTablePanel1.Controls.Add(this.label18);
            this.myFormMainContentTablePanel1.Controls.Add(this.textBoxPassword);
            this.myFormMainContentTablePanel1.Controls.Add(this.textBoxUserName);
            this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(406, 258);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // WebSettingsPublishingProxyServerAdvancedForm
            // 
            this.AcceptButton = this.CmdOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdCancel;
            this.ClientSize = new System.Drawing.Size(406, 303);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebSettingsPublishingProxyServerAdvancedForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proxy-Server";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WebSettingsFtpProxyServerForm_FormClosing);
            this.Load += new System.EventHandler(this.WebSettingsFtpProxyServerForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProxyServerType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProxyServer.Properties)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
