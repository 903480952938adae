namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Tabs;

partial class ConfigureColorsControl
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
            this.placeholderBackColorInactive = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.placeholderBackColorActive = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.placeholderTextColorActive = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.placeholderTextColorInactive = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.placeholderBorderColor = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorInactive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorInactive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderTextColorActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderTextColorActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderTextColorInactive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderTextColorInactive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBorderColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBorderColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).BeginInit();
            this.mainTablePanel.SuspendLayout();
            this.SuspendLayout();
            this.mainTablePanel.SetColumn(this.placeholderBackColorInactive, 1);
            this.placeholderBackColorInactive.Dock = System.Windows.Forms.DockStyle.Top;
            this.placeholderBackColorInactive.EditValue = new decimal(new int[] { 150, 0, 0, 0 });
            this.placeholderBackColorInactive.Location = new System.Drawing.Point(152, 37);
            this.placeholderBackColorInactive.Margin = new System.Windows.Forms.Padding(0);
            this.placeholderBackColorInactive.MinWidth = 93;
            this.placeholderBackColorInactive.Name = "placeholderBackColorInactive";
            this.placeholderBackColorInactive.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.placeholderBackColorInactive.Properties.Appearance.Options.UseFont = true;
            this.placeholderBackColorInactive.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.placeholderBackColorInactive.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.placeholderBackColorInactive.Properties.AutoHeight = false;
            this.placeholderBackColorInactive.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.placeholderBackColorInactive.Properties.IsFloatValue = false;
            this.placeholderBackColorInactive.Properties.Mask.EditMask = "N00";
            this.placeholderBackColorInactive.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.placeholderBackColorInactive.Properties.MinValue = new decimal(new int[] { 6, 0, 0, 0 });
            this.mainTablePanel.SetRow(this.placeholderBackColorInactive, 1);
            this.placeholderBackColorInactive.Size = new System.Drawing.Size(93, 30);
            this.placeholderBackColorInactive.TabIndex = 3;
            this.placeholderBackColorInactive.ToolTip = "Height";
            this.mainTablePanel.SetColumn(this.placeholderBackColorActive, 1);
            this.placeholderBackColorActive.Dock = System.Windows.Forms.DockStyle.Top;
            this.placeholderBackColorActive.EditValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.placeholderBackColorActive.Location = new System.Drawing.Point(152, 0);
            this.placeholderBackColorActive.MinWidth = 93;
            this.placeholderBackColorActive.Name = "placeholderBackColorActive";
            this.placeholderBackColorActive.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.placeholderBackColorActive.Properties.Appearance.Options.UseFont = true;
            this.placeholderBackColorActive.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.placeholderBackColorActive.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.placeholderBackColorActive.Properties.AutoHeight = false;
            this.placeholderBackColorActive.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.placeholderBackColorActive.Properties.IsFloatValue = false;
            this.placeholderBackColorActive.Properties.Mask.EditMask = "N00";
            this.placeholderBackColorActive.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.placeholderBackColorActive.Properties.MinValue = new decimal(new int[] { 6, 0, 0, 0 });
            this.mainTablePanel.SetRow(this.placeholderBackColorActive, 0);
            this.placeholderBackColorActive.Size = new System.Drawing.Size(93, 30);
            this.placeholderBackColorActive.TabIndex = 1;
            this.placeholderBackColorActive.ToolTip = "Width";
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 5);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 5, 8, 0);
            this.myLabelControl1.Name = "myLabelControl1";
            this.mainTablePanel.SetRow(this.myLabelControl1, 0);
            this.myLabelControl1.Size = new System.Drawing.Size(144, 17);
            this.myLabelControl1.TabIndex = 0;
            this.myLabelControl1.Text = "Hintergrundfarbe aktiv:";
            this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl3, 0);
            this.myLabelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new System.Drawing.Point(0, 42);
            this.myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 5, 8, 0);
            this.myLabelControl3.Name = "myLabelControl3";
            this.mainTablePanel.SetRow(this.myLabelControl3, 1);
            this.myLabelControl3.Size = new System.Drawing.Size(144, 17);
            this.myLabelControl3.TabIndex = 2;
            this.myLabelControl3.Text = "Hintergrundfarbe inaktiv:";
            this.myLabelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl5.Appearance.Options.UseFont = true;
            this.myLabelControl5.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl5, 0);
            this.myLabelControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelControl5.IsGrayed = false;
            this.myLabelControl5.Location = new System.Drawing.Point(0, 92);
            this.myLabelControl5.Margin = new System.Windows.Forms.Padding(0, 5, 8, 0);
            this.myLabelControl5.Name = "myLabelControl5";
            this.mainTablePanel.SetRow(this.myLabelControl5, 3);
            this.myLabelControl5.Size = new System.Drawing.Size(144, 17);
            this.myLabelControl5.TabIndex = 4;
            this.myLabelControl5.Text = "Schriftfarbe aktiv:";
            this.mainTablePanel.SetColumn(this.placeholderTextColorActive, 1);
            this.placeholderTextColorActive.Dock = System.Windows.Forms.DockStyle.Top;
            this.placeholderTextColorActive.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.placeholderTextColorActive.Location = new System.Drawing.Point(152, 87);
            this.placeholderTextColorActive.MinWidth = 93;
            this.placeholderTextColorActive.Name = "placeholderTextColorActive";
            this.placeholderTextColorActive.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.placeholderTextColorActive.Properties.Appearance.Options.UseFont = true;
            this.placeholderTextColorActive.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.placeholderTextColorActive.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.placeholderTextColorActive.Properties.AutoHeight = false;
            this.placeholderTextColorActive.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.placeholderTextColorActive.Properties.IsFloatValue = false;
            this.placeholderTextColorActive.Properties.Mask.EditMask = "N00";
            this.placeholderTextColorActive.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.placeholderTextColorActive.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.mainTablePanel.SetRow(this.placeholderTextColorActive, 3);
            this.placeholderTextColorActive.Size = new System.Drawing.Size(93, 30);
            this.placeholderTextColorActive.TabIndex = 5;
            this.placeholderTextColorActive.ToolTip = "Height";
            this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl2, 0);
            this.myLabelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new System.Drawing.Point(0, 129);
            this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 5, 8, 0);
            this.myLabelControl2.Name = "myLabelControl2";
            this.mainTablePanel.SetRow(this.myLabelControl2, 4);
            this.myLabelControl2.Size = new System.Drawing.Size(144, 17);
            this.myLabelControl2.TabIndex = 6;
            this.myLabelControl2.Text = "Schriftfarbe inaktiv:";
            this.myLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl4.Appearance.Options.UseFont = true;
            this.myLabelControl4.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl4, 0);
            this.myLabelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelControl4.IsGrayed = false;
            this.myLabelControl4.Location = new System.Drawing.Point(0, 179);
            this.myLabelControl4.Margin = new System.Windows.Forms.Padding(0, 5, 8, 0);
            this.myLabelControl4.Name = "myLabelControl4";
            this.mainTablePanel.SetRow(this.myLabelControl4, 6);
            this.myLabelControl4.Size = new System.Drawing.Size(144, 17);
            this.myLabelControl4.TabIndex = 8;
            this.myLabelControl4.Text = "Rahmenfarbe:";
            this.mainTablePanel.SetColumn(this.placeholderTextColorInactive, 1);
            this.placeholderTextColorInactive.Dock = System.Windows.Forms.DockStyle.Top;
            this.placeholderTextColorInactive.EditValue = new decimal(new int[] { 150, 0, 0, 0 });
            this.placeholderTextColorInactive.Location = new System.Drawing.Point(152, 124);
            this.placeholderTextColorInactive.Margin = new System.Windows.Forms.Padding(0);
            this.placeholderTextColorInactive.MinWidth = 93;
            this.placeholderTextColorInactive.Name = "placeholderTextColorInactive";
            this.placeholderTextColorInactive.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.placeholderTextColorInactive.Properties.Appearance.Options.UseFont = true;
            this.placeholderTextColorInactive.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.placeholderTextColorInactive.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.placeholderTextColorInactive.Properties.AutoHeight = false;
            this.placeholderTextColorInactive.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.placeholderTextColorInactive.Properties.IsFloatValue = false;
            this.placeholderTextColorInactive.Properties.Mask.EditMask = "N00";
            this.placeholderTextColorInactive.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.placeholderTextColorInactive.Properties.MinValue = new decimal(new int[] { 6, 0, 0, 0 });
            this.mainTablePanel.SetRow(this.placeholderTextColorInactive, 4);
            this.placeholderTextColorInactive.Size = new System.Drawing.Size(93, 30);
            this.placeholderTextColorInactive.TabIndex = 7;
            this.placeholderTextColorInactive.ToolTip = "Height";
            this.mainTablePanel.SetColumn(this.placeholderBorderColor, 1);
            this.placeholderBorderColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.placeholderBorderColor.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.placeholderBorderColor.Location = new System.Drawing.Point(152, 174);
            this.placeholderBorderColor.Margin = new System.Windows.Forms.Padding(0);
            this.placeholderBorderColor.MinWidth = 93;
            this.placeholderBorderColor.Name = "placeholderBorderColor";
            this.placeholderBorderColor.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.placeholderBorderColor.Properties.Appearance.Options.UseFont = true;
            this.placeholderBorderColor.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.placeholderBorderColor.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.placeholderBorderColor.Properties.AutoHeight = false;
            this.placeholderBorderColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.placeholderBorderColor.Properties.IsFloatValue = false;
            this.placeholderBorderColor.Properties.Mask.EditMask = "N00";
            this.placeholderBorderColor.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.placeholderBorderColor.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.mainTablePanel.SetRow(this.placeholderBorderColor, 6);
            this.placeholderBorderColor.Size = new System.Drawing.Size(93, 30);
            this.placeholderBorderColor.TabIndex = 9;
            this.placeholderBorderColor.ToolTip = "Height";
            this.mainTablePanel.AutoSize = false;
            this.mainTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Controls.Add(this.myLabelControl1);
            this.mainTablePanel.Controls.Add(this.placeholderBackColorActive);
            this.mainTablePanel.Controls.Add(this.placeholderBackColorInactive);
            this.mainTablePanel.Controls.Add(this.placeholderTextColorActive);
            this.mainTablePanel.Controls.Add(this.placeholderBorderColor);
            this.mainTablePanel.Controls.Add(this.placeholderTextColorInactive);
            this.mainTablePanel.Controls.Add(this.myLabelControl3);
            this.mainTablePanel.Controls.Add(this.myLabelControl5);
            this.mainTablePanel.Controls.Add(this.myLabelControl2);
            this.mainTablePanel.Controls.Add(this.myLabelControl4);
            this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTablePanel.Location = new System.Drawing.Point(16, 16);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Size = new System.Drawing.Size(245, 204);
            this.mainTablePanel.TabIndex = 12;
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7, 17);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.mainTablePanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ConfigureColorsControl";
            this.Padding = new System.Windows.Forms.Padding(16);
            this.Size = new System.Drawing.Size(277, 236);
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorInactive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorInactive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderTextColorActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderTextColorActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderTextColorInactive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderTextColorInactive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBorderColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBorderColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
            this.mainTablePanel.ResumeLayout(false);
            this.mainTablePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit placeholderBackColorInactive;
    private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit placeholderBackColorActive;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl5;
    private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit placeholderTextColorActive;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl4;
    private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit placeholderTextColorInactive;
    private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit placeholderBorderColor;
    private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel mainTablePanel;
}
