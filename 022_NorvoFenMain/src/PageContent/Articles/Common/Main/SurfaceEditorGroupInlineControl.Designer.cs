namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    partial class SurfaceEditorGroupInlineControl
    {
        /// <summary> 
        /// Benötigte Designervariable.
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
            this.dynamicDialogPartControl = new NorvoFen.Main.PageContent.Articles.Common.Main.ArticleSurfaceEditorUserControl();
            this.expandCollapseLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.buttonExpandCollapse = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialog.MyInDialogButton();
            this.mainPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyThinBorderColoredPanel();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dynamicDialogPartControl
            // 
            this.dynamicDialogPartControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dynamicDialogPartControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dynamicDialogPartControl.Appearance.Options.UseBackColor = true;
            this.dynamicDialogPartControl.Appearance.Options.UseFont = true;
            this.dynamicDialogPartControl.AutoScrollPositionX = 0;
            this.dynamicDialogPartControl.AutoScrollPositionY = 0;
            this.dynamicDialogPartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynamicDialogPartControl.FontsChanged = false;
            this.dynamicDialogPartControl.Location = new System.Drawing.Point(12, 12);
            this.dynamicDialogPartControl.Margin = new System.Windows.Forms.Padding(0);
            this.dynamicDialogPartControl.Name = "dynamicDialogPartControl";
            this.dynamicDialogPartControl.Size = new System.Drawing.Size(100, 105);
            this.dynamicDialogPartControl.TabIndex = 3;
            // 
            // expandCollapseLabel
            // 
            this.expandCollapseLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.expandCollapseLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.expandCollapseLabel.Appearance.Options.UseFont = true;
            this.expandCollapseLabel.Appearance.Options.UseForeColor = true;
            this.expandCollapseLabel.Appearance.Options.UseTextOptions = true;
            this.expandCollapseLabel.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.expandCollapseLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.myNormalTablePanel1.SetColumn(this.expandCollapseLabel, 1);
            this.expandCollapseLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandCollapseLabel.IsGrayed = false;
            this.expandCollapseLabel.Location = new System.Drawing.Point(23, 0);
            this.expandCollapseLabel.Margin = new System.Windows.Forms.Padding(0);
            this.expandCollapseLabel.Name = "expandCollapseLabel";
            this.myNormalTablePanel1.SetRow(this.expandCollapseLabel, 0);
            this.expandCollapseLabel.Size = new System.Drawing.Size(101, 17);
            this.expandCollapseLabel.TabIndex = 8;
            this.expandCollapseLabel.Text = "{Label}";
            this.expandCollapseLabel.Click += new System.EventHandler(this.buttonExpandCollapse_Click);
            // 
            // buttonExpandCollapse
            // 
            this.buttonExpandCollapse.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonExpandCollapse.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonExpandCollapse, 0);
            this.buttonExpandCollapse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonExpandCollapse.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonExpandCollapse.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonExpandCollapse.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonExpandCollapse.Location = new System.Drawing.Point(0, 1);
            this.buttonExpandCollapse.Margin = new System.Windows.Forms.Padding(0, 1, 5, 1);
            this.buttonExpandCollapse.Name = "buttonExpandCollapse";
            this.myNormalTablePanel1.SetRow(this.buttonExpandCollapse, 0);
            this.buttonExpandCollapse.Size = new System.Drawing.Size(18, 20);
            this.buttonExpandCollapse.TabIndex = 7;
            this.buttonExpandCollapse.Text = "-";
            this.buttonExpandCollapse.WantDrawFocusRectangle = false;
            this.buttonExpandCollapse.Click += new System.EventHandler(this.buttonExpandCollapse_Click);
            // 
            // mainPanel
            // 
            this.myNormalTablePanel1.SetColumn(this.mainPanel, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.mainPanel, 2);
            this.mainPanel.Controls.Add(this.dynamicDialogPartControl);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mainPanel.IsFormMainWindow = false;
            this.mainPanel.Location = new System.Drawing.Point(0, 25);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(12);
            this.myNormalTablePanel1.SetRow(this.mainPanel, 1);
            this.mainPanel.Size = new System.Drawing.Size(124, 129);
            this.mainPanel.TabIndex = 6;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 23F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.expandCollapseLabel);
            this.myNormalTablePanel1.Controls.Add(this.mainPanel);
            this.myNormalTablePanel1.Controls.Add(this.buttonExpandCollapse);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(124, 154);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // SurfaceEditorGroupInlineControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SurfaceEditorGroupInlineControl";
            this.Size = new System.Drawing.Size(124, 154);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ArticleSurfaceEditorUserControl dynamicDialogPartControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl expandCollapseLabel;
        protected NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialog.MyInDialogButton buttonExpandCollapse;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyThinBorderColoredPanel mainPanel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
