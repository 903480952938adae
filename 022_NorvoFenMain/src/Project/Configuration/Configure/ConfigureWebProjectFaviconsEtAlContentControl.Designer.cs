namespace NorvoFen.Main.Project.Configuration.Configure
{
    partial class ConfigureWebProjectFaviconsEtAlContentControl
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
            this.labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.imageControl = new NorvoFen.Main.FaviconsEtAl.ImageEnterUserControlWithPhysicalFile();
            this.extendedHtmlLabel2 = new NorvoFen.RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.advancedOptionsLink = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.advancedOptionsLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new System.Drawing.Point(0, 32);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.labelControl1.Name = "labelControl1";
            this.myNormalTablePanel1.SetRow(this.labelControl1, 1);
            this.labelControl1.Size = new System.Drawing.Size(24, 17);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "&Bild:";
            // 
            // imageControl
            // 
            this.imageControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.imageControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.imageControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.imageControl.Appearance.Options.UseBackColor = true;
            this.imageControl.Appearance.Options.UseFont = true;
            this.imageControl.Appearance.Options.UseForeColor = true;
            this.imageControl.AutoScrollPositionX = 0;
            this.imageControl.AutoScrollPositionY = 0;
            this.myNormalTablePanel1.SetColumn(this.imageControl, 1);
            this.imageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageControl.IsModified = false;
            this.imageControl.Location = new System.Drawing.Point(31, 29);
            this.imageControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.imageControl.MinimumSize = new System.Drawing.Size(0, 133);
            this.imageControl.Name = "imageControl";
            this.myNormalTablePanel1.SetRow(this.imageControl, 1);
            this.imageControl.Size = new System.Drawing.Size(396, 133);
            this.imageControl.TabIndex = 2;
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
            this.extendedHtmlLabel2.ControlValue = "<size=-1>Konfigurieren Sie das Favicon und andere Symbole. <a href=\"{online-comma" +
    "nd-Favicons}\">Weitere Infos</a></size>";
            this.extendedHtmlLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.extendedHtmlLabel2.IsGrayed = false;
            this.extendedHtmlLabel2.Location = new System.Drawing.Point(0, 0);
            this.extendedHtmlLabel2.Name = "extendedHtmlLabel2";
            this.extendedHtmlLabel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.myNormalTablePanel1.SetRow(this.extendedHtmlLabel2, 0);
            this.extendedHtmlLabel2.Size = new System.Drawing.Size(427, 29);
            this.extendedHtmlLabel2.TabIndex = 0;
            this.extendedHtmlLabel2.Text = "<size=-1>Konfigurieren Sie das Favicon und andere Symbole. <a href=\"{online-comma" +
    "nd-Favicons}\">Weitere Infos</a></size>";
            this.extendedHtmlLabel2.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.extendedHtmlLabel2_HyperlinkClick);
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 1);
            this.myLabelControl1.IsGrayed = true;
            this.myLabelControl1.Location = new System.Drawing.Point(31, 168);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 2);
            this.myLabelControl1.Size = new System.Drawing.Size(311, 17);
            this.myLabelControl1.TabIndex = 1;
            this.myLabelControl1.Text = "Mindestens 512 × 512 Pixel, idealerweise quadratisch";
            // 
            // advancedOptionsLink
            // 
            this.advancedOptionsLink.AllowAutoWidth = true;
            this.advancedOptionsLink.CausesValidation = false;
            this.myNormalTablePanel1.SetColumn(this.advancedOptionsLink, 1);
            this.advancedOptionsLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.advancedOptionsLink.EditValue = "Erweiterte Einstellungen";
            this.advancedOptionsLink.HoverColor = System.Drawing.Color.Empty;
            this.advancedOptionsLink.Location = new System.Drawing.Point(31, 197);
            this.advancedOptionsLink.Margin = new System.Windows.Forms.Padding(0);
            this.advancedOptionsLink.Name = "advancedOptionsLink";
            this.advancedOptionsLink.Properties.AllowFocused = false;
            this.advancedOptionsLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.advancedOptionsLink.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.advancedOptionsLink.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(98)))), ((int)(((byte)(163)))));
            this.advancedOptionsLink.Properties.Appearance.Options.UseBackColor = true;
            this.advancedOptionsLink.Properties.Appearance.Options.UseFont = true;
            this.advancedOptionsLink.Properties.Appearance.Options.UseForeColor = true;
            this.advancedOptionsLink.Properties.Appearance.Options.UseTextOptions = true;
            this.advancedOptionsLink.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.advancedOptionsLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.advancedOptionsLink.Properties.ReadOnly = true;
            this.myNormalTablePanel1.SetRow(this.advancedOptionsLink, 3);
            this.advancedOptionsLink.Size = new System.Drawing.Size(396, 22);
            this.advancedOptionsLink.TabIndex = 15;
            this.advancedOptionsLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.advancedOptionsLink_OpenLink);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.extendedHtmlLabel2);
            this.myNormalTablePanel1.Controls.Add(this.advancedOptionsLink);
            this.myNormalTablePanel1.Controls.Add(this.labelControl1);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Controls.Add(this.imageControl);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(427, 226);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // ConfigureWebProjectFaviconsEtAlContentControl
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
            this.Name = "ConfigureWebProjectFaviconsEtAlContentControl";
            this.Size = new System.Drawing.Size(427, 226);
            this.Load += new System.EventHandler(this.ConfigureWebProjectFaviconsEtAlContentControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ConfigureWebProjectFaviconsEtAlContentControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.advancedOptionsLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
        private NorvoFen.Main.FaviconsEtAl.ImageEnterUserControlWithPhysicalFile imageControl;
        private NorvoFen.RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative extendedHtmlLabel2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit advancedOptionsLink;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
