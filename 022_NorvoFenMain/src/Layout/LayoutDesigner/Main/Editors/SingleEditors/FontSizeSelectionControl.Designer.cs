namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
    partial class FontSizeSelectionControl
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
            this.valueControl = new ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.unitComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.valueControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            this.myNormalTablePanel1.SetColumn(this.valueControl, 0);
            this.valueControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.valueControl.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.valueControl.Location = new System.Drawing.Point(0, 0);
            this.valueControl.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.valueControl.Name = "valueControl";
            this.valueControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.valueControl.Properties.Appearance.Options.UseFont = true;
            this.valueControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.valueControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.valueControl.Properties.AutoHeight = false;
            this.valueControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.valueControl.Properties.Mask.EditMask = "f2";
            this.valueControl.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.valueControl.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.myNormalTablePanel1.SetRow(this.valueControl, 0);
            this.valueControl.Size = new System.Drawing.Size(71, 30);
            this.valueControl.TabIndex = 1;
            this.myNormalTablePanel1.SetColumn(this.unitComboBox, 1);
            this.unitComboBox.DisplayMember = null;
            this.unitComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.unitComboBox.Location = new System.Drawing.Point(75, 0);
            this.unitComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.unitComboBox.Name = "unitComboBox";
            this.unitComboBox.Properties.AllowFocused = false;
            this.unitComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.unitComboBox.Properties.Appearance.Options.UseFont = true;
            this.unitComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.unitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.unitComboBox.Properties.AutoHeight = false;
            this.unitComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.unitComboBox.Properties.DropDownRows = 20;
            this.unitComboBox.Properties.NullValuePrompt = null;
            this.unitComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorEmpty | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.unitComboBox, 0);
            this.unitComboBox.Size = new System.Drawing.Size(71, 30);
            this.unitComboBox.TabIndex = 2;
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            this.myNormalTablePanel1.Controls.Add(this.valueControl);
            this.myNormalTablePanel1.Controls.Add(this.unitComboBox);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            this.myNormalTablePanel1.Size = new System.Drawing.Size(146, 30);
            this.myNormalTablePanel1.TabIndex = 12;
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FontSizeSelectionControl";
            this.Size = new System.Drawing.Size(146, 30);
            ((System.ComponentModel.ISupportInitialize)(this.valueControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit valueControl;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit unitComboBox;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
