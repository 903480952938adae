namespace NorvoFen.Main.Tools.Licensing
{
    partial class LicensingSkinnedWizardManualActivationContentControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicensingSkinnedWizardManualActivationContentControl));
            this.textEditInstallationID = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
            this.linkSendMail = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
            this.lblActivationCodeStatus = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.textEditActivationCode = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl7 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl9 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl10 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.imageCollection = new DevExpress.Utils.SvgImageCollection(this.components);
            this.pictureBoxCodeValid = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInstallationID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInstallationID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkSendMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditActivationCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditActivationCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textEditInstallationID
            // 
            this.textEditInstallationID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.textEditInstallationID, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.textEditInstallationID, 3);
            this.textEditInstallationID.Location = new System.Drawing.Point(110, 52);
            this.textEditInstallationID.Name = "textEditInstallationID";
            this.textEditInstallationID.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.textEditInstallationID.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.textEditInstallationID.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.textEditInstallationID.Properties.Appearance.Options.UseFont = true;
            this.textEditInstallationID.Properties.Appearance.Options.UseForeColor = true;
            this.textEditInstallationID.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.textEditInstallationID.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textEditInstallationID.Properties.AutoHeight = false;
            editorButtonImageOptions1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions1.SvgImage")));
            serializableAppearanceObject1.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject1.Options.UseForeColor = true;
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject2.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject2.Options.UseForeColor = true;
            serializableAppearanceObject2.Options.UseTextOptions = true;
            serializableAppearanceObject3.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject3.Options.UseForeColor = true;
            serializableAppearanceObject3.Options.UseTextOptions = true;
            serializableAppearanceObject4.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject4.Options.UseForeColor = true;
            serializableAppearanceObject4.Options.UseTextOptions = true;
            this.textEditInstallationID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Kopieren", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.textEditInstallationID.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.textEditInstallationID.Properties.NullValuePrompt = null;
            this.textEditInstallationID.Properties.ReadOnly = true;
            this.textEditInstallationID.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) 
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.myNormalTablePanel1.SetRow(this.textEditInstallationID, 1);
            this.textEditInstallationID.Size = new System.Drawing.Size(316, 30);
            this.textEditInstallationID.TabIndex = 31;
            this.textEditInstallationID.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditInstallationID_ButtonClick);
            this.textEditInstallationID.EditValueChanged += new System.EventHandler(this.textEditInstallationID_EditValueChanged);
            this.textEditInstallationID.Enter += new System.EventHandler(this.textEditInstallationId_Enter);
            // 
            // linkSendMail
            // 
            this.linkSendMail.AllowAutoWidth = true;
            this.linkSendMail.CausesValidation = false;
            this.myNormalTablePanel1.SetColumn(this.linkSendMail, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.linkSendMail, 3);
            this.linkSendMail.EditValue = "Jetzt E-Mail senden!";
            this.linkSendMail.HoverColor = System.Drawing.Color.Empty;
            this.linkSendMail.Location = new System.Drawing.Point(110, 89);
            this.linkSendMail.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.linkSendMail.Name = "linkSendMail";
            this.linkSendMail.Properties.AllowFocused = false;
            this.linkSendMail.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.linkSendMail.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.linkSendMail.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 98, 163);
            this.linkSendMail.Properties.Appearance.Options.UseBackColor = true;
            this.linkSendMail.Properties.Appearance.Options.UseFont = true;
            this.linkSendMail.Properties.Appearance.Options.UseForeColor = true;
            this.linkSendMail.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.linkSendMail.Properties.ReadOnly = true;
            this.myNormalTablePanel1.SetRow(this.linkSendMail, 2);
            this.linkSendMail.Size = new System.Drawing.Size(316, 22);
            this.linkSendMail.TabIndex = 38;
            this.linkSendMail.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.linkSendMail_OpenLink);
            // 
            // lblActivationCodeStatus
            // 
            this.lblActivationCodeStatus.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblActivationCodeStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.lblActivationCodeStatus.Appearance.Options.UseFont = true;
            this.lblActivationCodeStatus.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.lblActivationCodeStatus, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.lblActivationCodeStatus, 3);
            this.lblActivationCodeStatus.IsGrayed = true;
            this.lblActivationCodeStatus.Location = new System.Drawing.Point(110, 196);
            this.lblActivationCodeStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblActivationCodeStatus.Name = "lblActivationCodeStatus";
            this.myNormalTablePanel1.SetRow(this.lblActivationCodeStatus, 5);
            this.lblActivationCodeStatus.Size = new System.Drawing.Size(147, 17);
            this.lblActivationCodeStatus.TabIndex = 36;
            this.lblActivationCodeStatus.Text = "<Code validation status>";
            // 
            // textEditActivationCode
            // 
            this.myNormalTablePanel1.SetColumn(this.textEditActivationCode, 1);
            this.textEditActivationCode.Location = new System.Drawing.Point(110, 159);
            this.textEditActivationCode.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            this.textEditActivationCode.Name = "textEditActivationCode";
            this.textEditActivationCode.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.textEditActivationCode.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.textEditActivationCode.Properties.Appearance.Options.UseFont = true;
            this.textEditActivationCode.Properties.Appearance.Options.UseForeColor = true;
            this.textEditActivationCode.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.textEditActivationCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textEditActivationCode.Properties.AutoHeight = false;
            this.textEditActivationCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEditActivationCode.Properties.NullValuePrompt = null;
            this.textEditActivationCode.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) 
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.myNormalTablePanel1.SetRow(this.textEditActivationCode, 4);
            this.textEditActivationCode.Size = new System.Drawing.Size(130, 30);
            this.textEditActivationCode.TabIndex = 35;
            this.textEditActivationCode.EditValueChanged += new System.EventHandler(this.textEditActivationCode_TextChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.labelControl1, 4);
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new System.Drawing.Point(0, 125);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.labelControl1.Name = "labelControl1";
            this.myNormalTablePanel1.SetRow(this.labelControl1, 3);
            this.labelControl1.Size = new System.Drawing.Size(426, 20);
            this.labelControl1.TabIndex = 34;
            this.labelControl1.Text = "Geben Sie hier den von uns erhaltenen Code ein.";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl7, 0);
            this.labelControl7.IsGrayed = false;
            this.labelControl7.Location = new System.Drawing.Point(0, 165);
            this.labelControl7.Name = "labelControl7";
            this.myNormalTablePanel1.SetRow(this.labelControl7, 4);
            this.labelControl7.Size = new System.Drawing.Size(102, 17);
            this.labelControl7.TabIndex = 33;
            this.labelControl7.Text = "Aktivierungscode:";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl9.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.myNormalTablePanel1.SetColumn(this.labelControl9, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.labelControl9, 4);
            this.labelControl9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl9.IsGrayed = false;
            this.labelControl9.Location = new System.Drawing.Point(0, 0);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.labelControl9.Name = "labelControl9";
            this.myNormalTablePanel1.SetRow(this.labelControl9, 0);
            this.labelControl9.Size = new System.Drawing.Size(426, 38);
            this.labelControl9.TabIndex = 32;
            this.labelControl9.Text = "Senden Sie uns eine E-Mail mit folgender ID und Sie erhalten Ihren Aktivierungscode.";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl10, 0);
            this.labelControl10.IsGrayed = false;
            this.labelControl10.Location = new System.Drawing.Point(0, 58);
            this.labelControl10.Name = "labelControl10";
            this.myNormalTablePanel1.SetRow(this.labelControl10, 1);
            this.labelControl10.Size = new System.Drawing.Size(88, 17);
            this.labelControl10.TabIndex = 30;
            this.labelControl10.Text = "Installations-ID:";
            // 
            // imageCollection
            // 
            this.imageCollection.Add("check", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("imageCollection.check"))));
            this.imageCollection.Add("stop", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("imageCollection.stop"))));
            // 
            // pictureBoxCodeValid
            // 
            this.pictureBoxCodeValid.ColorMode = NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureColorMode.Default;
            this.myNormalTablePanel1.SetColumn(this.pictureBoxCodeValid, 2);
            this.pictureBoxCodeValid.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pictureBoxCodeValid.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            this.pictureBoxCodeValid.Location = new System.Drawing.Point(245, 162);
            this.pictureBoxCodeValid.Margin = new System.Windows.Forms.Padding(0, 3, 0, 10);
            this.pictureBoxCodeValid.Name = "pictureBoxCodeValid";
            this.myNormalTablePanel1.SetRow(this.pictureBoxCodeValid, 4);
            this.pictureBoxCodeValid.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxCodeValid.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("pictureBoxCodeValid.SvgImage")));
            this.pictureBoxCodeValid.TabIndex = 39;
            this.pictureBoxCodeValid.Text = "mySimpleSvgPictureControl1";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 135F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.labelControl9);
            this.myNormalTablePanel1.Controls.Add(this.labelControl10);
            this.myNormalTablePanel1.Controls.Add(this.textEditInstallationID);
            this.myNormalTablePanel1.Controls.Add(this.lblActivationCodeStatus);
            this.myNormalTablePanel1.Controls.Add(this.pictureBoxCodeValid);
            this.myNormalTablePanel1.Controls.Add(this.linkSendMail);
            this.myNormalTablePanel1.Controls.Add(this.labelControl1);
            this.myNormalTablePanel1.Controls.Add(this.textEditActivationCode);
            this.myNormalTablePanel1.Controls.Add(this.labelControl7);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(426, 217);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // LicensingSkinnedWizardManualActivationContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "LicensingSkinnedWizardManualActivationContentControl";
            this.Size = new System.Drawing.Size(426, 217);
            ((System.ComponentModel.ISupportInitialize)(this.textEditInstallationID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInstallationID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkSendMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditActivationCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditActivationCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit textEditInstallationID;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit linkSendMail;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl lblActivationCodeStatus;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit textEditActivationCode;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl7;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl9;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl10;
        private DevExpress.Utils.SvgImageCollection imageCollection;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl pictureBoxCodeValid;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
