namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs
{
    partial class WSPConnectionDetailsAskFtpOrNoFtpPage
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.buttonHasAlreadyWebspace = new NorvoFen.ExtendedControls.Core.Specialized.FtpWizard.FtpEntrySelectionButton();
            this.buttonHasNoWebspace = new NorvoFen.ExtendedControls.Core.Specialized.FtpWizard.FtpEntrySelectionButton();
            this.titleLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonHasAlreadyWebspace
            // 
            this.buttonHasAlreadyWebspace.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonHasAlreadyWebspace.Appearance.Options.UseFont = true;
            this.buttonHasAlreadyWebspace.Appearance.Options.UseTextOptions = true;
            this.buttonHasAlreadyWebspace.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.buttonHasAlreadyWebspace.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonHasAlreadyWebspace.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonHasAlreadyWebspace, 1);
            this.buttonHasAlreadyWebspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonHasAlreadyWebspace.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonHasAlreadyWebspace.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonHasAlreadyWebspace.ImageOptions.ImageToTextIndent = 8;
            this.buttonHasAlreadyWebspace.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonHasAlreadyWebspace.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonHasAlreadyWebspace.InternalImageOffset = new System.Drawing.Point(0, 20);
            this.buttonHasAlreadyWebspace.Location = new System.Drawing.Point(57, 91);
            this.buttonHasAlreadyWebspace.Margin = new System.Windows.Forms.Padding(0);
            this.buttonHasAlreadyWebspace.MinimumSize = new System.Drawing.Size(150, 140);
            this.buttonHasAlreadyWebspace.Name = "buttonHasAlreadyWebspace";
            this.myNormalTablePanel1.SetRow(this.buttonHasAlreadyWebspace, 2);
            this.buttonHasAlreadyWebspace.Size = new System.Drawing.Size(150, 140);
            this.buttonHasAlreadyWebspace.TabIndex = 1;
            this.buttonHasAlreadyWebspace.Text = "JA, ICH BESITZE SCHON WEBSPACE";
            this.buttonHasAlreadyWebspace.WantDrawFocusRectangle = true;
            this.buttonHasAlreadyWebspace.Click += new System.EventHandler(this.buttonHasAlreadyWebspace_Click);
            // 
            // buttonHasNoWebspace
            // 
            this.buttonHasNoWebspace.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonHasNoWebspace.Appearance.Options.UseFont = true;
            this.buttonHasNoWebspace.Appearance.Options.UseTextOptions = true;
            this.buttonHasNoWebspace.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.buttonHasNoWebspace.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonHasNoWebspace.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonHasNoWebspace, 3);
            this.buttonHasNoWebspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonHasNoWebspace.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonHasNoWebspace.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonHasNoWebspace.ImageOptions.ImageToTextIndent = 8;
            this.buttonHasNoWebspace.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonHasNoWebspace.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonHasNoWebspace.InternalImageOffset = new System.Drawing.Point(0, 20);
            this.buttonHasNoWebspace.Location = new System.Drawing.Point(227, 91);
            this.buttonHasNoWebspace.Margin = new System.Windows.Forms.Padding(0);
            this.buttonHasNoWebspace.MinimumSize = new System.Drawing.Size(150, 140);
            this.buttonHasNoWebspace.Name = "buttonHasNoWebspace";
            this.myNormalTablePanel1.SetRow(this.buttonHasNoWebspace, 2);
            this.buttonHasNoWebspace.Size = new System.Drawing.Size(150, 140);
            this.buttonHasNoWebspace.TabIndex = 2;
            this.buttonHasNoWebspace.Text = "NEIN, ICH HABE NOCH KEINEN WEBSPACE";
            this.buttonHasNoWebspace.WantDrawFocusRectangle = true;
            this.buttonHasNoWebspace.Click += new System.EventHandler(this.buttonHasNoWebspace_Click);
            // 
            // titleLabel
            // 
            this.titleLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F);
            this.titleLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.titleLabel.Appearance.Options.UseFont = true;
            this.titleLabel.Appearance.Options.UseForeColor = true;
            this.titleLabel.Appearance.Options.UseTextOptions = true;
            this.titleLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.titleLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.titleLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.titleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.myNormalTablePanel1.SetColumn(this.titleLabel, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.titleLabel, 5);
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleLabel.IsGrayed = false;
            this.titleLabel.Location = new System.Drawing.Point(0, 49);
            this.titleLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.titleLabel.Name = "titleLabel";
            this.myNormalTablePanel1.SetRow(this.titleLabel, 1);
            this.titleLabel.Size = new System.Drawing.Size(434, 28);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Haben Sie schon eigenen Webspace?";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.myNormalTablePanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(433, 279);
            this.panel2.TabIndex = 0;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 150F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 150F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonHasAlreadyWebspace);
            this.myNormalTablePanel1.Controls.Add(this.titleLabel);
            this.myNormalTablePanel1.Controls.Add(this.buttonHasNoWebspace);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 140F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(433, 279);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // WSPConnectionDetailsAskFtpOrNoFtpPage
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "WSPConnectionDetailsAskFtpOrNoFtpPage";
            this.Size = new System.Drawing.Size(433, 279);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Specialized.FtpWizard.FtpEntrySelectionButton buttonHasAlreadyWebspace;
        private NorvoFen.ExtendedControls.Core.Specialized.FtpWizard.FtpEntrySelectionButton buttonHasNoWebspace;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl titleLabel;
        private System.Windows.Forms.Panel panel2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
