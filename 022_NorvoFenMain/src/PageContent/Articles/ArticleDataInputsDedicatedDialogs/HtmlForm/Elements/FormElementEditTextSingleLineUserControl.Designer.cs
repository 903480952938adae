namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements
{
    partial class FormElementEditTextSingleLineUserControl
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
            this.maxLengthTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.label5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.label1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.label2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.inputRequiredCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.maxLengthLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.defaultTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.typeComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputRequiredCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // maxLengthTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.maxLengthTextBox, 1);
            this.maxLengthTextBox.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.maxLengthTextBox.Location = new System.Drawing.Point(97, 37);
            this.maxLengthTextBox.MaxWidth = 0;
            this.maxLengthTextBox.MinWidth = 0;
            this.maxLengthTextBox.Name = "maxLengthTextBox";
            this.maxLengthTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.maxLengthTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.maxLengthTextBox.Properties.Appearance.Options.UseFont = true;
            this.maxLengthTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.maxLengthTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.maxLengthTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.maxLengthTextBox.Properties.AutoHeight = false;
            this.maxLengthTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.maxLengthTextBox.Properties.IsFloatValue = false;
            this.maxLengthTextBox.Properties.Mask.EditMask = "N00";
            this.maxLengthTextBox.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.myNormalTablePanel1.SetRow(this.maxLengthTextBox, 1);
            this.maxLengthTextBox.Size = new System.Drawing.Size(68, 30);
            this.maxLengthTextBox.TabIndex = 3;
            this.maxLengthTextBox.EditValueChanged += new System.EventHandler(this.maxLengthTextBox_EditValueChanged);
            // 
            // label5
            // 
            this.label5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label5.Appearance.Options.UseFont = true;
            this.label5.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label5, 2);
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.IsGrayed = false;
            this.label5.Location = new System.Drawing.Point(172, 42);
            this.label5.Margin = new System.Windows.Forms.Padding(7, 5, 8, 3);
            this.label5.Name = "label5";
            this.myNormalTablePanel1.SetRow(this.label5, 1);
            this.label5.Size = new System.Drawing.Size(141, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "Zeichen";
            // 
            // nameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.nameTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.nameTextBox, 2);
            this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.nameTextBox.Location = new System.Drawing.Point(97, 0);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.nameTextBox.Properties.Appearance.Options.UseFont = true;
            this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextBox.Properties.AutoHeight = false;
            this.nameTextBox.Properties.NullValuePrompt = "Name";
            this.nameTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActivated | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) 
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways)));
            this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
            this.nameTextBox.Size = new System.Drawing.Size(224, 30);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.EditValueChanged += new System.EventHandler(this.nameTextBox_EditValueChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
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
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label2, 0);
            this.label2.IsGrayed = false;
            this.label2.Location = new System.Drawing.Point(0, 112);
            this.label2.Name = "label2";
            this.myNormalTablePanel1.SetRow(this.label2, 3);
            this.label2.Size = new System.Drawing.Size(81, 17);
            this.label2.TabIndex = 6;
            this.label2.Text = "Standardwert:";
            // 
            // inputRequiredCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.inputRequiredCheckBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.inputRequiredCheckBox, 2);
            this.inputRequiredCheckBox.Location = new System.Drawing.Point(97, 74);
            this.inputRequiredCheckBox.Name = "inputRequiredCheckBox";
            this.inputRequiredCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.inputRequiredCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.inputRequiredCheckBox.Properties.Appearance.Options.UseFont = true;
            this.inputRequiredCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.inputRequiredCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.inputRequiredCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.inputRequiredCheckBox.Properties.AutoWidth = true;
            this.inputRequiredCheckBox.Properties.Caption = "Eingabe erforderlich";
            this.myNormalTablePanel1.SetRow(this.inputRequiredCheckBox, 2);
            this.inputRequiredCheckBox.Size = new System.Drawing.Size(143, 17);
            this.inputRequiredCheckBox.TabIndex = 5;
            this.inputRequiredCheckBox.CheckedChanged += new System.EventHandler(this.inputRequiredCheckBox_CheckedChanged);
            // 
            // maxLengthLabel
            // 
            this.maxLengthLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.maxLengthLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.maxLengthLabel.Appearance.Options.UseFont = true;
            this.maxLengthLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.maxLengthLabel, 0);
            this.maxLengthLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.maxLengthLabel.IsGrayed = false;
            this.maxLengthLabel.Location = new System.Drawing.Point(0, 42);
            this.maxLengthLabel.Margin = new System.Windows.Forms.Padding(0, 5, 8, 3);
            this.maxLengthLabel.Name = "maxLengthLabel";
            this.myNormalTablePanel1.SetRow(this.maxLengthLabel, 1);
            this.maxLengthLabel.Size = new System.Drawing.Size(89, 17);
            this.maxLengthLabel.TabIndex = 2;
            this.maxLengthLabel.Text = "Max. Länge:";
            // 
            // defaultTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.defaultTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.defaultTextBox, 2);
            this.defaultTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.defaultTextBox.Location = new System.Drawing.Point(97, 98);
            this.defaultTextBox.Name = "defaultTextBox";
            this.defaultTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.defaultTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.defaultTextBox.Properties.Appearance.Options.UseFont = true;
            this.defaultTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.defaultTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.defaultTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.defaultTextBox.Properties.AutoHeight = false;
            this.defaultTextBox.Properties.NullValuePrompt = null;
            this.defaultTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActivated | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) 
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways)));
            this.myNormalTablePanel1.SetRow(this.defaultTextBox, 3);
            this.defaultTextBox.Size = new System.Drawing.Size(224, 30);
            this.defaultTextBox.TabIndex = 7;
            this.defaultTextBox.EditValueChanged += new System.EventHandler(this.defaultTextBox_EditValueChanged);
            // 
            // typeComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.typeComboBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.typeComboBox, 2);
            this.typeComboBox.DisplayMember = null;
            this.typeComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.typeComboBox.Location = new System.Drawing.Point(97, 135);
            this.typeComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.typeComboBox.MaxWidth = 0;
            this.typeComboBox.MinWidth = 0;
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Properties.AllowFocused = false;
            this.typeComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.typeComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.typeComboBox.Properties.Appearance.Options.UseFont = true;
            this.typeComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.typeComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.typeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.typeComboBox.Properties.AutoHeight = false;
            this.typeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.typeComboBox.Properties.DropDownRows = 20;
            this.typeComboBox.Properties.NullValuePrompt = null;
            this.typeComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActivated | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) 
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways)));
            this.typeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.myNormalTablePanel1.SetRow(this.typeComboBox, 4);
            this.typeComboBox.Size = new System.Drawing.Size(224, 30);
            this.typeComboBox.TabIndex = 9;
            this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 149);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 4);
            this.myLabelControl1.Size = new System.Drawing.Size(70, 13);
            this.myLabelControl1.TabIndex = 8;
            this.myLabelControl1.Text = "HTML5-Typ:";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.label1);
            this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.maxLengthLabel);
            this.myNormalTablePanel1.Controls.Add(this.maxLengthTextBox);
            this.myNormalTablePanel1.Controls.Add(this.typeComboBox);
            this.myNormalTablePanel1.Controls.Add(this.label5);
            this.myNormalTablePanel1.Controls.Add(this.defaultTextBox);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Controls.Add(this.inputRequiredCheckBox);
            this.myNormalTablePanel1.Controls.Add(this.label2);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(321, 165);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // FormElementEditTextSingleLineUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FormElementEditTextSingleLineUserControl";
            this.Size = new System.Drawing.Size(321, 165);
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputRequiredCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit maxLengthTextBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label5;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label1;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label2;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit inputRequiredCheckBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl maxLengthLabel;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit defaultTextBox;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit typeComboBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
