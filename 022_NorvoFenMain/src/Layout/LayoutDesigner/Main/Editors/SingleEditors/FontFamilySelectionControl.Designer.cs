namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
    partial class FontFamilySelectionControl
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
            this.fontsListBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal.MyListBoxWithoutBorderControl();
            this.buttonMoreFonts = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.separator2 = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.fontsListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            this.fontsListBox.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.fontsListBox.Appearance.Options.UseFont = true;
            this.fontsListBox.AppearanceHighlight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
            this.fontsListBox.AppearanceHighlight.Options.UseBackColor = true;
            this.fontsListBox.AppearanceSelected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
            this.fontsListBox.AppearanceSelected.Options.UseBackColor = true;
            this.myNormalTablePanel1.SetColumn(this.fontsListBox, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.fontsListBox, 2);
            this.fontsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontsListBox.Location = new System.Drawing.Point(0, 0);
            this.fontsListBox.Margin = new System.Windows.Forms.Padding(0);
            this.fontsListBox.Name = "fontsListBox";
            this.myNormalTablePanel1.SetRow(this.fontsListBox, 0);
            this.fontsListBox.Size = new System.Drawing.Size(328, 234);
            this.fontsListBox.TabIndex = 0;
            this.fontsListBox.SelectedIndexChanged += new System.EventHandler(this.fontsListBox_SelectedIndexChanged);
            this.buttonMoreFonts.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonMoreFonts.Appearance.Options.UseFont = true;
            this.buttonMoreFonts.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonMoreFonts.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonMoreFonts, 1);
            this.buttonMoreFonts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMoreFonts.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonMoreFonts.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonMoreFonts.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonMoreFonts.Location = new System.Drawing.Point(149, 241);
            this.buttonMoreFonts.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.buttonMoreFonts.MinimumSize = new System.Drawing.Size(0, 26);
            this.buttonMoreFonts.Name = "buttonMoreFonts";
            this.myNormalTablePanel1.SetRow(this.buttonMoreFonts, 2);
            this.buttonMoreFonts.Size = new System.Drawing.Size(174, 26);
            this.buttonMoreFonts.TabIndex = 1;
            this.buttonMoreFonts.Text = "WEITERE SCHRIFTARTEN";
            this.buttonMoreFonts.WantDrawFocusRectangle = true;
            this.buttonMoreFonts.Click += new System.EventHandler(this.buttonMoreFonts_Click);
            this.myNormalTablePanel1.SetColumn(this.separator2, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.separator2, 2);
            this.separator2.Dock = System.Windows.Forms.DockStyle.Top;
            this.separator2.Location = new System.Drawing.Point(0, 234);
            this.separator2.Margin = new System.Windows.Forms.Padding(0);
            this.separator2.Name = "separator2";
            this.myNormalTablePanel1.SetRow(this.separator2, 1);
            this.separator2.Size = new System.Drawing.Size(328, 1);
            this.separator2.TabIndex = 2;
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 174F) });
            this.myNormalTablePanel1.Controls.Add(this.buttonMoreFonts);
            this.myNormalTablePanel1.Controls.Add(this.fontsListBox);
            this.myNormalTablePanel1.Controls.Add(this.separator2);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 2F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 4F) });
            this.myNormalTablePanel1.Size = new System.Drawing.Size(328, 271);
            this.myNormalTablePanel1.TabIndex = 0;
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "FontFamilySelectionControl";
            this.Size = new System.Drawing.Size(328, 271);
            ((System.ComponentModel.ISupportInitialize)(this.fontsListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private ExtendedControls.Core.Skinning.CustomListBox.Normal.MyListBoxWithoutBorderControl fontsListBox;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonMoreFonts;
        private ExtendedControls.Core.General.LineUserControl separator2;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
