namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    partial class SurfaceEditorGroupDialogControl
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
            if (disposing && components != null)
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
            this.popupDropDown = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).BeginInit();
            this.mainTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // popupDropDown
            // 
            this.popupDropDown.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.popupDropDown.Appearance.Options.UseFont = true;
            this.popupDropDown.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.popupDropDown.AppearanceDisabled.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.popupDropDown, 0);
            this.popupDropDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupDropDown.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.popupDropDown.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.popupDropDown.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.popupDropDown.Location = new System.Drawing.Point(0, 0);
            this.popupDropDown.Margin = new System.Windows.Forms.Padding(0);
            this.popupDropDown.MinimumSize = new System.Drawing.Size(93, 26);
            this.popupDropDown.Name = "popupDropDown";
            this.mainTablePanel.SetRow(this.popupDropDown, 0);
            this.popupDropDown.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.popupDropDown.Size = new System.Drawing.Size(113, 26);
            this.popupDropDown.TabIndex = 0;
            this.popupDropDown.Text = "{LABEL}";
            this.popupDropDown.WantDrawFocusRectangle = true;
            this.popupDropDown.Click += new System.EventHandler(this.popupDropDown_Click);
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Controls.Add(this.popupDropDown);
            this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTablePanel.Location = new System.Drawing.Point(0, 0);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Size = new System.Drawing.Size(113, 26);
            this.mainTablePanel.TabIndex = 0;
            // 
            // SurfaceEditorGroupDialogControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Controls.Add(this.mainTablePanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SurfaceEditorGroupDialogControl";
            this.Size = new System.Drawing.Size(113, 26);
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
            this.mainTablePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel mainTablePanel;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton popupDropDown;
    }
}
