#pragma warning disable CS0108, CS0114, CS1591
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Elements {
    partial class TabularDataElementEditListUserControl {
        private System.ComponentModel.IContainer components = null;

        private MyTextEdit nameTextBox;
        private MyLabelControl label1;
        private MyLabelControl myLabelControl2;
        private MyMemoEdit optionsTextBox;
        private MyTextEdit htmlTableAttributesTextBox;
        private MyLabelControl myLabelControl3;
        private MyComboBoxEdit elementTypeComboBox;
        private MyLabelControl myLabelControl1;
        private MyNormalTablePanel myNormalTablePanel1;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            nameTextBox = new MyTextEdit();
            label1 = new MyLabelControl();
            myLabelControl2 = new MyLabelControl();
            optionsTextBox = new MyMemoEdit();
            htmlTableAttributesTextBox = new MyTextEdit();
            myLabelControl3 = new MyLabelControl();
            elementTypeComboBox = new MyComboBoxEdit();
            myLabelControl1 = new MyLabelControl();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)nameTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)optionsTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)optionsTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)htmlTableAttributesTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)htmlTableAttributesTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)elementTypeComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // nameTextBox
            // 
            myNormalTablePanel1.SetColumn(nameTextBox, 1);
            nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            nameTextBox.Location = new System.Drawing.Point(100, 0);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            nameTextBox.Properties.Appearance.Options.UseFont = true;
            nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nameTextBox.Properties.AutoHeight = false;
            nameTextBox.Properties.NullValuePrompt = "Name";
            nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel1.SetRow(nameTextBox, 0);
            nameTextBox.Size = new System.Drawing.Size(341, 30);
            nameTextBox.TabIndex = 1;
            nameTextBox.EditValueChanged += nameTextBox_EditValueChanged;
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
            label1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            label1.Name = "label1";
            myNormalTablePanel1.SetRow(label1, 0);
            label1.Size = new System.Drawing.Size(38, 17);
            label1.TabIndex = 0;
            label1.Text = "Name:";
            // 
            // myLabelControl2
            // 
            myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl2.Appearance.Options.UseFont = true;
            myLabelControl2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl2, 0);
            myLabelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            myLabelControl2.IsGrayed = false;
            myLabelControl2.Location = new System.Drawing.Point(0, 37);
            myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            myLabelControl2.Name = "myLabelControl2";
            myNormalTablePanel1.SetRow(myLabelControl2, 1);
            myLabelControl2.Size = new System.Drawing.Size(92, 17);
            myLabelControl2.TabIndex = 2;
            myLabelControl2.Text = "Listenwerte:";
            // 
            // optionsTextBox
            // 
            myNormalTablePanel1.SetColumn(optionsTextBox, 1);
            optionsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            optionsTextBox.Location = new System.Drawing.Point(100, 37);
            optionsTextBox.Name = "optionsTextBox";
            optionsTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            optionsTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            optionsTextBox.Properties.Appearance.Options.UseFont = true;
            optionsTextBox.Properties.Appearance.Options.UseForeColor = true;
            optionsTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            optionsTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            optionsTextBox.Properties.NullValuePrompt = "Mehrere Werte durch Strichpunkt trennen";
            optionsTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel1.SetRow(optionsTextBox, 1);
            optionsTextBox.Size = new System.Drawing.Size(341, 39);
            optionsTextBox.TabIndex = 3;
            // 
            // htmlTableAttributesTextBox
            // 
            myNormalTablePanel1.SetColumn(htmlTableAttributesTextBox, 1);
            htmlTableAttributesTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            htmlTableAttributesTextBox.Location = new System.Drawing.Point(100, 83);
            htmlTableAttributesTextBox.Name = "htmlTableAttributesTextBox";
            htmlTableAttributesTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            htmlTableAttributesTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            htmlTableAttributesTextBox.Properties.Appearance.Options.UseFont = true;
            htmlTableAttributesTextBox.Properties.Appearance.Options.UseForeColor = true;
            htmlTableAttributesTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            htmlTableAttributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            htmlTableAttributesTextBox.Properties.AutoHeight = false;
            htmlTableAttributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" ...";
            htmlTableAttributesTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel1.SetRow(htmlTableAttributesTextBox, 2);
            htmlTableAttributesTextBox.Size = new System.Drawing.Size(341, 30);
            htmlTableAttributesTextBox.TabIndex = 5;
            // 
            // myLabelControl3
            // 
            myLabelControl3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl3.Appearance.Options.UseFont = true;
            myLabelControl3.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl3, 0);
            myLabelControl3.IsGrayed = false;
            myLabelControl3.Location = new System.Drawing.Point(0, 89);
            myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            myLabelControl3.Name = "myLabelControl3";
            myNormalTablePanel1.SetRow(myLabelControl3, 2);
            myLabelControl3.Size = new System.Drawing.Size(92, 17);
            myLabelControl3.TabIndex = 4;
            myLabelControl3.Text = "HTML-Attribute:";
            // 
            // elementTypeComboBox
            // 
            myNormalTablePanel1.SetColumn(elementTypeComboBox, 1);
            elementTypeComboBox.DisplayMember = null;
            elementTypeComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            elementTypeComboBox.Location = new System.Drawing.Point(100, 120);
            elementTypeComboBox.Margin = new System.Windows.Forms.Padding(0);
            elementTypeComboBox.MaxWidth = 0;
            elementTypeComboBox.MinWidth = 0;
            elementTypeComboBox.Name = "elementTypeComboBox";
            elementTypeComboBox.Properties.AllowFocused = false;
            elementTypeComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            elementTypeComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            elementTypeComboBox.Properties.Appearance.Options.UseFont = true;
            elementTypeComboBox.Properties.Appearance.Options.UseForeColor = true;
            elementTypeComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            elementTypeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            elementTypeComboBox.Properties.AutoHeight = false;
            elementTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            elementTypeComboBox.Properties.DropDownRows = 20;
            elementTypeComboBox.Properties.MaxLength = 255;
            elementTypeComboBox.Properties.NullValuePrompt = null;
            elementTypeComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            elementTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel1.SetRow(elementTypeComboBox, 3);
            elementTypeComboBox.Size = new System.Drawing.Size(341, 30);
            elementTypeComboBox.TabIndex = 7;
            elementTypeComboBox.SelectedIndexChanged += elementTypeComboBox_SelectedIndexChanged;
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
            myLabelControl1.Location = new System.Drawing.Point(0, 126);
            myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 3);
            myLabelControl1.Size = new System.Drawing.Size(24, 17);
            myLabelControl1.TabIndex = 6;
            myLabelControl1.Text = "Typ:";
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(label1);
            myNormalTablePanel1.Controls.Add(myLabelControl2);
            myNormalTablePanel1.Controls.Add(nameTextBox);
            myNormalTablePanel1.Controls.Add(myLabelControl3);
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Controls.Add(optionsTextBox);
            myNormalTablePanel1.Controls.Add(htmlTableAttributesTextBox);
            myNormalTablePanel1.Controls.Add(elementTypeComboBox);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(441, 150);
            myNormalTablePanel1.TabIndex = 13;
            // 
            // TabularDataElementEditListUserControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "TabularDataElementEditListUserControl";
            Size = new System.Drawing.Size(441, 150);
            ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)optionsTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)optionsTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)htmlTableAttributesTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)htmlTableAttributesTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)elementTypeComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
#pragma warning restore CS0108, CS0114, CS1591
