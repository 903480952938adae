namespace NorvoFen.Main.Assets.Files.Edit
{
    partial class EditFileOutputContentControl
    {
        private System.ComponentModel.IContainer components = null;

        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit outputFileNameTextBox;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit alternativeLocationCheckBox;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit alternativeFolderComboBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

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
            this.outputFileNameTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.alternativeLocationCheckBox = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.alternativeFolderComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.labelControl1 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.outputFileNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputFileNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alternativeLocationCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alternativeFolderComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // outputFileNameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.outputFileNameTextBox, 0);

            this.outputFileNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputFileNameTextBox.Location = new System.Drawing.Point(0, 20);
            this.outputFileNameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.outputFileNameTextBox.Name = "outputFileNameTextBox";
            this.outputFileNameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.outputFileNameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.outputFileNameTextBox.Properties.Appearance.Options.UseFont = true;
            this.outputFileNameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.outputFileNameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.outputFileNameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.outputFileNameTextBox.Properties.AutoHeight = false;
            this.outputFileNameTextBox.Properties.NullValuePrompt = null;
            this.outputFileNameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.outputFileNameTextBox, 1);
            this.outputFileNameTextBox.Size = new System.Drawing.Size(324, 30);
            this.outputFileNameTextBox.TabIndex = 5;
            this.outputFileNameTextBox.Leave += new System.EventHandler(this.OutputFileNameTextBox_Leave);
            // 
            // alternativeLocationCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.alternativeLocationCheckBox, 0);

            this.alternativeLocationCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.alternativeLocationCheckBox.Location = new System.Drawing.Point(0, 62);
            this.alternativeLocationCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.alternativeLocationCheckBox.Name = "alternativeLocationCheckBox";
            this.alternativeLocationCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.alternativeLocationCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.alternativeLocationCheckBox.Properties.Appearance.Options.UseFont = true;
            this.alternativeLocationCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.alternativeLocationCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.alternativeLocationCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.alternativeLocationCheckBox.Properties.AutoWidth = true;
            this.alternativeLocationCheckBox.Properties.Caption = "Datei an einen anderen Speicherort veröffentlichen:";
            this.myNormalTablePanel1.SetRow(this.alternativeLocationCheckBox, 2);
            this.alternativeLocationCheckBox.Size = new System.Drawing.Size(322, 17);
            this.alternativeLocationCheckBox.TabIndex = 6;
            this.alternativeLocationCheckBox.CheckedChanged += new System.EventHandler(this.alternativeLocationCheckBox_CheckedChanged);
            // 
            // alternativeFolderComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.alternativeFolderComboBox, 0);

            this.alternativeFolderComboBox.DisplayMember = null;
            this.alternativeFolderComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alternativeFolderComboBox.Location = new System.Drawing.Point(0, 85);
            this.alternativeFolderComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.alternativeFolderComboBox.MaxWidth = 0;
            this.alternativeFolderComboBox.MinWidth = 0;
            this.alternativeFolderComboBox.Name = "alternativeFolderComboBox";
            this.alternativeFolderComboBox.Properties.AllowFocused = false;
            this.alternativeFolderComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.alternativeFolderComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.alternativeFolderComboBox.Properties.Appearance.Options.UseFont = true;
            this.alternativeFolderComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.alternativeFolderComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.alternativeFolderComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.alternativeFolderComboBox.Properties.AutoHeight = false;
            this.alternativeFolderComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.alternativeFolderComboBox.Properties.DropDownRows = 20;
            this.alternativeFolderComboBox.Properties.NullValuePrompt = "Format \"/mein/ordner/pfad\"";
            this.alternativeFolderComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.alternativeFolderComboBox, 3);
            this.alternativeFolderComboBox.Size = new System.Drawing.Size(324, 30);
            this.alternativeFolderComboBox.TabIndex = 7;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);

            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.labelControl1.Name = "labelControl1";
            this.myNormalTablePanel1.SetRow(this.labelControl1, 0);
            this.labelControl1.Size = new System.Drawing.Size(121, 17);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Ausgabe-Dateiname:";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.labelControl1);
            this.myNormalTablePanel1.Controls.Add(this.outputFileNameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.alternativeLocationCheckBox);
            this.myNormalTablePanel1.Controls.Add(this.alternativeFolderComboBox);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(324, 115);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // EditFileOutputContentControl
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
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EditFileOutputContentControl";
            this.Size = new System.Drawing.Size(324, 115);
            ((System.ComponentModel.ISupportInitialize)(this.outputFileNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputFileNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alternativeLocationCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alternativeFolderComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
