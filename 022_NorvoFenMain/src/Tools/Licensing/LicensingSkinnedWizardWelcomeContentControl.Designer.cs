namespace NorvoFen.Main.Tools.Licensing
    {
    partial class LicensingSkinnedWizardWelcomeContentControl
        {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicensingSkinnedWizardWelcomeContentControl));
            this.buttonDeactivate = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit();
            this.hyperLinkEditBuyNow = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
            this.labelLicensedVersion = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.textEditLicenseKey = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.imageCollection = new DevExpress.Utils.SvgImageCollection(this.components);
            this.pictureBoxKeyValid = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonDeactivate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditBuyNow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenseKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenseKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDeactivate
            // 
            this.buttonDeactivate.AllowAutoWidth = true;
            this.buttonDeactivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeactivate.CausesValidation = false;
            this.myNormalTablePanel1.SetColumn(this.buttonDeactivate, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.buttonDeactivate, 2);
            this.buttonDeactivate.EditValue = "Deaktivieren";
            this.buttonDeactivate.HoverColor = System.Drawing.Color.Empty;
            this.buttonDeactivate.Location = new System.Drawing.Point(0, 123);
            this.buttonDeactivate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.buttonDeactivate.Name = "buttonDeactivate";
            this.buttonDeactivate.Properties.AllowFocused = false;
            this.buttonDeactivate.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.buttonDeactivate.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonDeactivate.Properties.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonDeactivate.Properties.Appearance.Options.UseBackColor = true;
            this.buttonDeactivate.Properties.Appearance.Options.UseFont = true;
            this.buttonDeactivate.Properties.Appearance.Options.UseForeColor = true;
            this.buttonDeactivate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonDeactivate.Properties.ReadOnly = true;
            this.myNormalTablePanel1.SetRow(this.buttonDeactivate, 3);
            this.buttonDeactivate.Size = new System.Drawing.Size(362, 22);
            this.buttonDeactivate.TabIndex = 26;
            this.buttonDeactivate.TabStop = false;
            this.buttonDeactivate.ToolTip = "Lizenz deaktivieren";
            this.buttonDeactivate.Visible = false;
            this.buttonDeactivate.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.buttonDeactivate_OpenLink);
            // 
            // hyperLinkEditBuyNow
            // 
            this.hyperLinkEditBuyNow.AllowAutoWidth = true;
            this.hyperLinkEditBuyNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.hyperLinkEditBuyNow.CausesValidation = false;
            this.myNormalTablePanel1.SetColumn(this.hyperLinkEditBuyNow, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.hyperLinkEditBuyNow, 2);
            this.hyperLinkEditBuyNow.EditValue = "Noch keine Lizenz? Jetzt eine kaufen!";
            this.hyperLinkEditBuyNow.HoverColor = System.Drawing.Color.Empty;
            this.hyperLinkEditBuyNow.Location = new System.Drawing.Point(0, 148);
            this.hyperLinkEditBuyNow.Margin = new System.Windows.Forms.Padding(0);
            this.hyperLinkEditBuyNow.Name = "hyperLinkEditBuyNow";
            this.hyperLinkEditBuyNow.Properties.AllowFocused = false;
            this.hyperLinkEditBuyNow.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEditBuyNow.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.hyperLinkEditBuyNow.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 98, 163);
            this.hyperLinkEditBuyNow.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEditBuyNow.Properties.Appearance.Options.UseFont = true;
            this.hyperLinkEditBuyNow.Properties.Appearance.Options.UseForeColor = true;
            this.hyperLinkEditBuyNow.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEditBuyNow.Properties.ReadOnly = true;
            this.myNormalTablePanel1.SetRow(this.hyperLinkEditBuyNow, 4);
            this.hyperLinkEditBuyNow.Size = new System.Drawing.Size(362, 22);
            this.hyperLinkEditBuyNow.TabIndex = 28;
            this.hyperLinkEditBuyNow.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEditBuyNow_OpenLink);
            // 
            // labelLicensedVersion
            // 
            this.labelLicensedVersion.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelLicensedVersion.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelLicensedVersion.Appearance.Options.UseFont = true;
            this.labelLicensedVersion.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelLicensedVersion, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.labelLicensedVersion, 2);
            this.labelLicensedVersion.IsGrayed = true;
            this.labelLicensedVersion.Location = new System.Drawing.Point(0, 40);
            this.labelLicensedVersion.Name = "labelLicensedVersion";
            this.myNormalTablePanel1.SetRow(this.labelLicensedVersion, 1);
            this.labelLicensedVersion.Size = new System.Drawing.Size(98, 17);
            this.labelLicensedVersion.TabIndex = 29;
            this.labelLicensedVersion.Text = "<Version name>";
            // 
            // textEditLicenseKey
            // 
            this.textEditLicenseKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.textEditLicenseKey, 0);
            this.textEditLicenseKey.Location = new System.Drawing.Point(0, 0);
            this.textEditLicenseKey.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            this.textEditLicenseKey.Name = "textEditLicenseKey";
            this.textEditLicenseKey.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.textEditLicenseKey.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.textEditLicenseKey.Properties.Appearance.Options.UseFont = true;
            this.textEditLicenseKey.Properties.Appearance.Options.UseForeColor = true;
            this.textEditLicenseKey.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.textEditLicenseKey.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textEditLicenseKey.Properties.AutoHeight = false;
            this.textEditLicenseKey.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEditLicenseKey.Properties.NullValuePrompt = "Lizenznummer";
            this.textEditLicenseKey.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditValueChanged)));
            this.myNormalTablePanel1.SetRow(this.textEditLicenseKey, 0);
            this.textEditLicenseKey.Size = new System.Drawing.Size(333, 30);
            this.textEditLicenseKey.TabIndex = 27;
            this.textEditLicenseKey.EditValueChanged += new System.EventHandler(this.textEditLicenseKey_TextChanged);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageSize = new System.Drawing.Size(24, 24);
            this.imageCollection.Add("check", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("imageCollection.check"))));
            this.imageCollection.Add("stop", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("imageCollection.stop"))));
            // 
            // pictureBoxKeyValid
            // 
            this.pictureBoxKeyValid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxKeyValid.ColorMode = NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureColorMode.Normal;
            this.myNormalTablePanel1.SetColumn(this.pictureBoxKeyValid, 1);
            this.pictureBoxKeyValid.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pictureBoxKeyValid.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            this.pictureBoxKeyValid.Location = new System.Drawing.Point(338, 3);
            this.pictureBoxKeyValid.Margin = new System.Windows.Forms.Padding(0, 3, 0, 10);
            this.pictureBoxKeyValid.Name = "pictureBoxKeyValid";
            this.myNormalTablePanel1.SetRow(this.pictureBoxKeyValid, 0);
            this.pictureBoxKeyValid.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxKeyValid.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("pictureBoxKeyValid.SvgImage")));
            this.pictureBoxKeyValid.TabIndex = 31;
            this.pictureBoxKeyValid.Text = "mySimpleSvgPictureControl1";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonDeactivate);
            this.myNormalTablePanel1.Controls.Add(this.hyperLinkEditBuyNow);
            this.myNormalTablePanel1.Controls.Add(this.pictureBoxKeyValid);
            this.myNormalTablePanel1.Controls.Add(this.labelLicensedVersion);
            this.myNormalTablePanel1.Controls.Add(this.textEditLicenseKey);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(362, 170);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // LicensingSkinnedWizardWelcomeContentControl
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
            this.Name = "LicensingSkinnedWizardWelcomeContentControl";
            this.Size = new System.Drawing.Size(362, 170);
            ((System.ComponentModel.ISupportInitialize)(this.buttonDeactivate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditBuyNow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenseKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenseKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit buttonDeactivate;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit hyperLinkEditBuyNow;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelLicensedVersion;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit textEditLicenseKey;
        private DevExpress.Utils.SvgImageCollection imageCollection;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl pictureBoxKeyValid;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
        }
    }
