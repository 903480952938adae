namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements
{
    partial class FormElementEditCheckBoxUserControl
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
            optionsTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            label2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            label1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            inputRequiredCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            defaultTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)optionsTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)inputRequiredCheckBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)defaultTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)defaultTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // optionsTextBox
            // 
            myNormalTablePanel1.SetColumn(optionsTextBox, 1);
            optionsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            optionsTextBox.Location = new System.Drawing.Point(89, 37);
            optionsTextBox.Name = "optionsTextBox";
            optionsTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            optionsTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            optionsTextBox.Properties.Appearance.Options.UseFont = true;
            optionsTextBox.Properties.Appearance.Options.UseForeColor = true;
            optionsTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            optionsTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            optionsTextBox.Properties.NullValuePrompt = "Mehrere Elemente durch Strichpunkt trennen";
            optionsTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(optionsTextBox, 1);
            optionsTextBox.Size = new System.Drawing.Size(221, 100);
            optionsTextBox.TabIndex = 3;
            optionsTextBox.EditValueChanged += optionsTextBox_EditValueChanged;
            // 
            // nameTextBox
            // 
            myNormalTablePanel1.SetColumn(nameTextBox, 1);
            nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            nameTextBox.Location = new System.Drawing.Point(89, 0);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            nameTextBox.Properties.Appearance.Options.UseFont = true;
            nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nameTextBox.Properties.AutoHeight = false;
            nameTextBox.Properties.NullValuePrompt = "Name";
            nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(nameTextBox, 0);
            nameTextBox.Size = new System.Drawing.Size(221, 30);
            nameTextBox.TabIndex = 1;
            nameTextBox.EditValueChanged += nameTextBox_EditValueChanged;
            // 
            // label2
            // 
            label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label2.Appearance.Options.UseFont = true;
            label2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(label2, 0);
            label2.Dock = System.Windows.Forms.DockStyle.Top;
            label2.IsGrayed = false;
            label2.Location = new System.Drawing.Point(0, 40);
            label2.Name = "label2";
            myNormalTablePanel1.SetRow(label2, 1);
            label2.Size = new System.Drawing.Size(81, 17);
            label2.TabIndex = 2;
            label2.Text = "Elemente:";
            // 
            // label1
            // 
            label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label1.Appearance.Options.UseFont = true;
            label1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(label1, 0);
            label1.IsGrayed = false;
            label1.Location = new System.Drawing.Point(0, 6);
            label1.Name = "label1";
            myNormalTablePanel1.SetRow(label1, 0);
            label1.Size = new System.Drawing.Size(75, 17);
            label1.TabIndex = 0;
            label1.Text = "Bezeichnung:";
            // 
            // inputRequiredCheckBox
            // 
            inputRequiredCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            myNormalTablePanel1.SetColumn(inputRequiredCheckBox, 1);
            inputRequiredCheckBox.Location = new System.Drawing.Point(89, 144);
            inputRequiredCheckBox.Name = "inputRequiredCheckBox";
            inputRequiredCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            inputRequiredCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            inputRequiredCheckBox.Properties.Appearance.Options.UseFont = true;
            inputRequiredCheckBox.Properties.Appearance.Options.UseForeColor = true;
            inputRequiredCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            inputRequiredCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            inputRequiredCheckBox.Properties.AutoWidth = true;
            inputRequiredCheckBox.Properties.Caption = "Eingabe erforderlich";
            myNormalTablePanel1.SetRow(inputRequiredCheckBox, 2);
            inputRequiredCheckBox.Size = new System.Drawing.Size(143, 17);
            inputRequiredCheckBox.TabIndex = 4;
            inputRequiredCheckBox.CheckedChanged += inputRequiredCheckBox_CheckedChanged;
            // 
            // myLabelControl1
            // 
            myLabelControl1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl1, 0);
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new System.Drawing.Point(0, 174);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 3);
            myLabelControl1.Size = new System.Drawing.Size(81, 17);
            myLabelControl1.TabIndex = 5;
            myLabelControl1.Text = "Standardwert:";
            // 
            // defaultTextBox
            // 
            myNormalTablePanel1.SetColumn(defaultTextBox, 1);
            defaultTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            defaultTextBox.Location = new System.Drawing.Point(89, 168);
            defaultTextBox.Margin = new System.Windows.Forms.Padding(0);
            defaultTextBox.Name = "defaultTextBox";
            defaultTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            defaultTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            defaultTextBox.Properties.Appearance.Options.UseFont = true;
            defaultTextBox.Properties.Appearance.Options.UseForeColor = true;
            defaultTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            defaultTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            defaultTextBox.Properties.AutoHeight = false;
            defaultTextBox.Properties.NullValuePrompt = null;
            defaultTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(defaultTextBox, 3);
            defaultTextBox.Size = new System.Drawing.Size(221, 30);
            defaultTextBox.TabIndex = 6;
            defaultTextBox.EditValueChanged += defaultTextBox_EditValueChanged;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(inputRequiredCheckBox);
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Controls.Add(defaultTextBox);
            myNormalTablePanel1.Controls.Add(label1);
            myNormalTablePanel1.Controls.Add(optionsTextBox);
            myNormalTablePanel1.Controls.Add(label2);
            myNormalTablePanel1.Controls.Add(nameTextBox);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(310, 198);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // FormElementEditCheckBoxUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = false;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Controls.Add(myNormalTablePanel1);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "FormElementEditCheckBoxUserControl";
            Size = new System.Drawing.Size(310, 198);
            ((System.ComponentModel.ISupportInitialize)optionsTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)inputRequiredCheckBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)defaultTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)defaultTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit optionsTextBox;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label2;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label1;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit inputRequiredCheckBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit defaultTextBox;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
