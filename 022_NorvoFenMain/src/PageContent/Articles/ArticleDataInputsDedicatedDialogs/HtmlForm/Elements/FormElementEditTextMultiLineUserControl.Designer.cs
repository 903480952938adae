namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements
{
    partial class FormElementEditTextMultiLineUserControl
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
            this.maxLengthTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.label1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.defaultTextBoxMultiLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            this.label2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.inputRequiredCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.maxLengthLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTextBoxMultiLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputRequiredCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // maxLengthTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.maxLengthTextBox, 1);
            this.maxLengthTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.maxLengthTextBox.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.maxLengthTextBox.Location = new System.Drawing.Point(97, 37);
            this.maxLengthTextBox.Name = "maxLengthTextBox";
            this.maxLengthTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.maxLengthTextBox.Properties.Appearance.Options.UseFont = true;
            this.maxLengthTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.maxLengthTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.maxLengthTextBox.Properties.AutoHeight = false;
            this.maxLengthTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.maxLengthTextBox.Properties.IsFloatValue = false;
            this.maxLengthTextBox.Properties.Mask.EditMask = "N00";
            this.maxLengthTextBox.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.maxLengthTextBox.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.myNormalTablePanel1.SetRow(this.maxLengthTextBox, 1);
            this.maxLengthTextBox.Size = new System.Drawing.Size(68, 30);
            this.maxLengthTextBox.TabIndex = 3;
            this.maxLengthTextBox.EditValueChanged += new System.EventHandler(this.maxLengthTextBox_EditValueChanged);
            // 
            // nameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.nameTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.nameTextBox, 2);
            this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.nameTextBox.Location = new System.Drawing.Point(97, 0);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.nameTextBox.Properties.Appearance.Options.UseFont = true;
            this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextBox.Properties.AutoHeight = false;
            this.nameTextBox.Properties.NullValuePrompt = "Name";
            this.nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
            this.nameTextBox.Size = new System.Drawing.Size(224, 30);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.EditValueChanged += new System.EventHandler(this.nameTextBox_EditValueChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label1, 0);
            this.label1.IsGrayed = false;
            this.label1.Location = new System.Drawing.Point(0, 6);
            this.label1.Name = "label1";
            this.myNormalTablePanel1.SetRow(this.label1, 0);
            this.label1.Size = new System.Drawing.Size(89, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Textfeld-Name:";
            // 
            // defaultTextBoxMultiLine
            // 
            this.myNormalTablePanel1.SetColumn(this.defaultTextBoxMultiLine, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.defaultTextBoxMultiLine, 2);
            this.defaultTextBoxMultiLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defaultTextBoxMultiLine.Location = new System.Drawing.Point(97, 98);
            this.defaultTextBoxMultiLine.Margin = new System.Windows.Forms.Padding(0);
            this.defaultTextBoxMultiLine.MinimumSize = new System.Drawing.Size(80, 60);
            this.defaultTextBoxMultiLine.Name = "defaultTextBoxMultiLine";
            this.defaultTextBoxMultiLine.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.defaultTextBoxMultiLine.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.defaultTextBoxMultiLine.Properties.Appearance.Options.UseFont = true;
            this.defaultTextBoxMultiLine.Properties.Appearance.Options.UseForeColor = true;
            this.defaultTextBoxMultiLine.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.defaultTextBoxMultiLine.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.defaultTextBoxMultiLine.Properties.NullValuePrompt = null;
            this.defaultTextBoxMultiLine.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.defaultTextBoxMultiLine, 3);
            this.defaultTextBoxMultiLine.Size = new System.Drawing.Size(224, 95);
            this.defaultTextBoxMultiLine.TabIndex = 6;
            this.defaultTextBoxMultiLine.EditValueChanged += new System.EventHandler(this.defaultTextBoxMultiLine_EditValueChanged);
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label2, 0);
            this.label2.IsGrayed = false;
            this.label2.Location = new System.Drawing.Point(0, 102);
            this.label2.Name = "label2";
            this.myNormalTablePanel1.SetRow(this.label2, 3);
            this.label2.Size = new System.Drawing.Size(81, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "Standardwert:";
            // 
            // inputRequiredCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.inputRequiredCheckBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.inputRequiredCheckBox, 2);
            this.inputRequiredCheckBox.Location = new System.Drawing.Point(97, 74);
            this.inputRequiredCheckBox.Name = "inputRequiredCheckBox";
            this.inputRequiredCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.inputRequiredCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.inputRequiredCheckBox.Properties.Appearance.Options.UseFont = true;
            this.inputRequiredCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.inputRequiredCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.inputRequiredCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.inputRequiredCheckBox.Properties.AutoWidth = true;
            this.inputRequiredCheckBox.Properties.Caption = "Eingabe erforderlich";
            this.myNormalTablePanel1.SetRow(this.inputRequiredCheckBox, 2);
            this.inputRequiredCheckBox.Size = new System.Drawing.Size(143, 17);
            this.inputRequiredCheckBox.TabIndex = 4;
            this.inputRequiredCheckBox.CheckedChanged += new System.EventHandler(this.inputRequiredCheckBox_CheckedChanged);
            // 
            // maxLengthLabel
            // 
            this.maxLengthLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.maxLengthLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.maxLengthLabel.Appearance.Options.UseFont = true;
            this.maxLengthLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.maxLengthLabel, 0);
            this.maxLengthLabel.IsGrayed = false;
            this.maxLengthLabel.Location = new System.Drawing.Point(0, 43);
            this.maxLengthLabel.Name = "maxLengthLabel";
            this.myNormalTablePanel1.SetRow(this.maxLengthLabel, 1);
            this.maxLengthLabel.Size = new System.Drawing.Size(37, 17);
            this.maxLengthLabel.TabIndex = 2;
            this.maxLengthLabel.Text = "Zeilen:";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.label1);
            this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.maxLengthLabel);
            this.myNormalTablePanel1.Controls.Add(this.defaultTextBoxMultiLine);
            this.myNormalTablePanel1.Controls.Add(this.maxLengthTextBox);
            this.myNormalTablePanel1.Controls.Add(this.label2);
            this.myNormalTablePanel1.Controls.Add(this.inputRequiredCheckBox);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(321, 193);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // FormElementEditTextMultiLineUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "FormElementEditTextMultiLineUserControl";
            this.Size = new System.Drawing.Size(321, 193);
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTextBoxMultiLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputRequiredCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit maxLengthTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit defaultTextBoxMultiLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit inputRequiredCheckBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl maxLengthLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
