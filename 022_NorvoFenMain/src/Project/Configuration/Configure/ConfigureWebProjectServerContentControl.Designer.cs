namespace NorvoFen.Main.Project.Configuration.Configure {
    partial class ConfigureWebProjectServerContentControl {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent () {
            this.buttonServerBackup = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.extendedHtmlLabel2 = new NorvoFen.RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonServerBackup
            // 
            this.buttonServerBackup.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonServerBackup.Appearance.Options.UseFont = true;
            this.buttonServerBackup.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonServerBackup.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonServerBackup, 0);
            this.buttonServerBackup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonServerBackup.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonServerBackup.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonServerBackup.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonServerBackup.Location = new System.Drawing.Point(0, 44);
            this.buttonServerBackup.Margin = new System.Windows.Forms.Padding(0);
            this.buttonServerBackup.MaximumSize = new System.Drawing.Size(233, 26);
            this.buttonServerBackup.MinimumSize = new System.Drawing.Size(233, 26);
            this.buttonServerBackup.Name = "buttonServerBackup";
            this.myNormalTablePanel1.SetRow(this.buttonServerBackup, 1);
            this.buttonServerBackup.Size = new System.Drawing.Size(233, 26);
            this.buttonServerBackup.TabIndex = 97;
            this.buttonServerBackup.Text = "SERVER-DASHBOARD ANZEIGEN";
            this.buttonServerBackup.WantDrawFocusRectangle = true;
            this.buttonServerBackup.Click += new System.EventHandler(this.buttonServerBackup_Click);
            // 
            // extendedHtmlLabel2
            // 
            this.extendedHtmlLabel2.AllowHtmlString = true;
            this.extendedHtmlLabel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.extendedHtmlLabel2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.extendedHtmlLabel2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.extendedHtmlLabel2.Appearance.Options.UseBackColor = true;
            this.extendedHtmlLabel2.Appearance.Options.UseFont = true;
            this.extendedHtmlLabel2.Appearance.Options.UseForeColor = true;
            this.extendedHtmlLabel2.Appearance.Options.UseTextOptions = true;
            this.extendedHtmlLabel2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.extendedHtmlLabel2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.extendedHtmlLabel2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.extendedHtmlLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.myNormalTablePanel1.SetColumn(this.extendedHtmlLabel2, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.extendedHtmlLabel2, 2);
            this.extendedHtmlLabel2.ControlValue = "<size=-1>Konfigurieren Sie weitere Einstellungen Ihrer Website online im Browser." +
    " <a href=\"{online-command-ServerBackend}\">Weitere Infos</a></size>";
            this.extendedHtmlLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedHtmlLabel2.IsGrayed = false;
            this.extendedHtmlLabel2.Location = new System.Drawing.Point(0, 0);
            this.extendedHtmlLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.extendedHtmlLabel2.Name = "extendedHtmlLabel2";
            this.myNormalTablePanel1.SetRow(this.extendedHtmlLabel2, 0);
            this.extendedHtmlLabel2.Size = new System.Drawing.Size(329, 30);
            this.extendedHtmlLabel2.TabIndex = 96;
            this.extendedHtmlLabel2.Text = "<size=-1>Konfigurieren Sie weitere Einstellungen Ihrer Website online im Browser." +
    " <a href=\"{online-command-ServerBackend}\">Weitere Infos</a></size>";
            this.extendedHtmlLabel2.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.extendedHtmlLabel2_HyperlinkClick);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 233F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonServerBackup);
            this.myNormalTablePanel1.Controls.Add(this.extendedHtmlLabel2);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(329, 106);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // ConfigureWebProjectServerContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "ConfigureWebProjectServerContentControl";
            this.Size = new System.Drawing.Size(329, 106);
            this.Load += new System.EventHandler(this.ConfigureWebProjectServerContentControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonServerBackup;
        private NorvoFen.RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative extendedHtmlLabel2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    } // class ConfigureWebProjectServerContentControl
} // namespace NorvoFen.Main.Project.Configuration.Configure
