namespace NorvoFen.Main.Assets.Images.Edit
{
    partial class EditImagePropertiesAdvancedContentControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Shop.PaymentMethods.EnumComboBox compressionTypeComboBox = null!;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit objectIDTextBox = null!;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl7 = null!;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit categoryComboBox = null!;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit protectFileCheckBox = null!;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl31 = null!;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl9 = null!;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1 = null!;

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
            this.compressionTypeComboBox = new NorvoFen.Main.Shop.PaymentMethods.EnumComboBox();
            this.objectIDTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.myLabelControl7 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.categoryComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.protectFileCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.labelControl31 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl9 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.compressionTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectIDTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectIDTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.protectFileCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // compressionTypeComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.compressionTypeComboBox, 1);
            this.compressionTypeComboBox.DisplayMember = null;
            this.compressionTypeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compressionTypeComboBox.Location = new System.Drawing.Point(101, 78);
            this.compressionTypeComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.compressionTypeComboBox.Name = "compressionTypeComboBox";
            this.compressionTypeComboBox.Properties.AllowFocused = false;
            this.compressionTypeComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.compressionTypeComboBox.Properties.Appearance.Options.UseFont = true;
            this.compressionTypeComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.compressionTypeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.compressionTypeComboBox.Properties.AutoHeight = false;
            this.compressionTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.compressionTypeComboBox.Properties.DropDownRows = 20;
            this.compressionTypeComboBox.Properties.NullValuePrompt = null;
            this.compressionTypeComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActivated | DevExpress.XtraEditors.ShowNullValuePromptOptions.ForEmptyValue;
            this.compressionTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.compressionTypeComboBox, 2);
            this.compressionTypeComboBox.Size = new System.Drawing.Size(175, 30);
            this.compressionTypeComboBox.TabIndex = 14;
            // 
            // objectIDTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.objectIDTextBox, 1);
            this.objectIDTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objectIDTextBox.Location = new System.Drawing.Point(101, 36);
            this.objectIDTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.objectIDTextBox.Name = "objectIDTextBox";
            this.objectIDTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.objectIDTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.objectIDTextBox.Properties.Appearance.Options.UseFont = true;
            this.objectIDTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.objectIDTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.objectIDTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.objectIDTextBox.Properties.AutoHeight = false;
            this.objectIDTextBox.Properties.NullValuePrompt = null;
            this.objectIDTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActivated | DevExpress.XtraEditors.ShowNullValuePromptOptions.ForEmptyValue;
            this.myNormalTablePanel1.SetRow(this.objectIDTextBox, 1);
            this.objectIDTextBox.Size = new System.Drawing.Size(175, 30);
            this.objectIDTextBox.TabIndex = 11;
            // 
            // myLabelControl7
            // 
            this.myLabelControl7.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl7.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl7.Appearance.Options.UseFont = true;
            this.myLabelControl7.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl7, 0);
            this.myLabelControl7.IsGrayed = false;
            this.myLabelControl7.Location = new System.Drawing.Point(0, 84);
            this.myLabelControl7.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.myLabelControl7.Name = "myLabelControl7";
            this.myNormalTablePanel1.SetRow(this.myLabelControl7, 2);
            this.myLabelControl7.Size = new System.Drawing.Size(94, 17);
            this.myLabelControl7.TabIndex = 12;
            this.myLabelControl7.Text = "&Komprimierung:";
            // 
            // categoryComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.categoryComboBox, 1);
            this.categoryComboBox.DisplayMember = null;
            this.categoryComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryComboBox.Location = new System.Drawing.Point(101, 0);
            this.categoryComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.categoryComboBox.Name = "categoryComboBox";
            this.categoryComboBox.Properties.AllowFocused = false;
            this.categoryComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.categoryComboBox.Properties.Appearance.Options.UseFont = true;
            this.categoryComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.categoryComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.categoryComboBox.Properties.AutoHeight = false;
            this.categoryComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.categoryComboBox.Properties.DropDownRows = 20;
            this.categoryComboBox.Properties.NullValuePrompt = null;
            this.categoryComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActivated | DevExpress.XtraEditors.ShowNullValuePromptOptions.ForEmptyValue;
            this.categoryComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.categoryComboBox, 0);
            this.categoryComboBox.Size = new System.Drawing.Size(175, 30);
            this.categoryComboBox.TabIndex = 9;
            // 
            // protectFileCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.protectFileCheckBox, 1);
            this.protectFileCheckBox.Location = new System.Drawing.Point(101, 114);
            this.protectFileCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.protectFileCheckBox.Name = "protectFileCheckBox";
            this.protectFileCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.protectFileCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.protectFileCheckBox.Properties.Appearance.Options.UseFont = true;
            this.protectFileCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.protectFileCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.protectFileCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.protectFileCheckBox.Properties.AutoWidth = true;
            this.protectFileCheckBox.Properties.Caption = "Bild schützen";
            this.myNormalTablePanel1.SetRow(this.protectFileCheckBox, 3);
            this.protectFileCheckBox.Size = new System.Drawing.Size(99, 17);
            this.protectFileCheckBox.TabIndex = 13;
            // 
            // labelControl31
            // 
            this.labelControl31.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl31.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl31.Appearance.Options.UseFont = true;
            this.labelControl31.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl31, 0);
            this.labelControl31.IsGrayed = false;
            this.labelControl31.Location = new System.Drawing.Point(0, 6);
            this.labelControl31.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.labelControl31.Name = "labelControl31";
            this.myNormalTablePanel1.SetRow(this.labelControl31, 0);
            this.labelControl31.Size = new System.Drawing.Size(60, 17);
            this.labelControl31.TabIndex = 8;
            this.labelControl31.Text = "&Kategorie:";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl9, 0);
            this.labelControl9.IsGrayed = false;
            this.labelControl9.Location = new System.Drawing.Point(0, 42);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.labelControl9.Name = "labelControl9";
            this.myNormalTablePanel1.SetRow(this.labelControl9, 1);
            this.labelControl9.Size = new System.Drawing.Size(58, 17);
            this.labelControl9.TabIndex = 10;
            this.labelControl9.Text = "Objekt-ID:";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.categoryComboBox);
            this.myNormalTablePanel1.Controls.Add(this.objectIDTextBox);
            this.myNormalTablePanel1.Controls.Add(this.compressionTypeComboBox);
            this.myNormalTablePanel1.Controls.Add(this.protectFileCheckBox);
            this.myNormalTablePanel1.Controls.Add(this.labelControl31);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl7);
            this.myNormalTablePanel1.Controls.Add(this.labelControl9);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(276, 131);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // EditImagePropertiesAdvancedContentControl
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
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EditImagePropertiesAdvancedContentControl";
            this.Size = new System.Drawing.Size(276, 131);
            ((System.ComponentModel.ISupportInitialize)(this.compressionTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectIDTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectIDTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.protectFileCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
