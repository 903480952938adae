using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Elements
{
    partial class TabularDataElementEditNumericUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            nameTextBox = new MyTextEdit();
            label1 = new MyLabelControl();
            htmlTableAttributesTextBox = new MyTextEdit();
            myLabelControl3 = new MyLabelControl();
            elementTypeComboBox = new MyComboBoxEdit();
            myLabelControl1 = new MyLabelControl();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)nameTextBox).BeginInit();
            ((ISupportInitialize)nameTextBox.Properties).BeginInit();
            ((ISupportInitialize)htmlTableAttributesTextBox).BeginInit();
            ((ISupportInitialize)htmlTableAttributesTextBox.Properties).BeginInit();
            ((ISupportInitialize)elementTypeComboBox.Properties).BeginInit();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // nameTextBox
            // 
            myNormalTablePanel1.SetColumn(nameTextBox, 1);
            nameTextBox.Dock = DockStyle.Top;
            nameTextBox.Location = new Point(100, 0);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            nameTextBox.Properties.Appearance.Options.UseFont = true;
            nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nameTextBox.Properties.AutoHeight = false;
            nameTextBox.Properties.NullValuePrompt = "Name";
            nameTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel1.SetRow(nameTextBox, 0);
            nameTextBox.Size = new Size(240, 30);
            nameTextBox.TabIndex = 1;
            nameTextBox.EditValueChanged += nameTextBox_EditValueChanged;
            // 
            // label1
            // 
            label1.Appearance.Font = new Font("Segoe UI", 10F);
            label1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            label1.Appearance.Options.UseFont = true;
            label1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(label1, 0);
            label1.Dock = DockStyle.Left;
            label1.IsGrayed = false;
            label1.Location = new Point(0, 0);
            label1.Margin = new Padding(0, 0, 8, 7);
            label1.Name = "label1";
            myNormalTablePanel1.SetRow(label1, 0);
            label1.Size = new Size(38, 30);
            label1.TabIndex = 0;
            label1.Text = "Name:";
            // 
            // htmlTableAttributesTextBox
            // 
            myNormalTablePanel1.SetColumn(htmlTableAttributesTextBox, 1);
            htmlTableAttributesTextBox.Dock = DockStyle.Top;
            htmlTableAttributesTextBox.Location = new Point(100, 37);
            htmlTableAttributesTextBox.Name = "htmlTableAttributesTextBox";
            htmlTableAttributesTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            htmlTableAttributesTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            htmlTableAttributesTextBox.Properties.Appearance.Options.UseFont = true;
            htmlTableAttributesTextBox.Properties.Appearance.Options.UseForeColor = true;
            htmlTableAttributesTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            htmlTableAttributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            htmlTableAttributesTextBox.Properties.AutoHeight = false;
            htmlTableAttributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" ...";
            htmlTableAttributesTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel1.SetRow(htmlTableAttributesTextBox, 1);
            htmlTableAttributesTextBox.Size = new Size(240, 30);
            htmlTableAttributesTextBox.TabIndex = 3;
            // 
            // myLabelControl3
            // 
            myLabelControl3.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl3.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl3.Appearance.Options.UseFont = true;
            myLabelControl3.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl3, 0);
            myLabelControl3.Dock = DockStyle.Left;
            myLabelControl3.IsGrayed = false;
            myLabelControl3.Location = new Point(0, 37);
            myLabelControl3.Margin = new Padding(0, 0, 8, 7);
            myLabelControl3.Name = "myLabelControl3";
            myNormalTablePanel1.SetRow(myLabelControl3, 1);
            myLabelControl3.Size = new Size(92, 30);
            myLabelControl3.TabIndex = 2;
            myLabelControl3.Text = "HTML-Attribute:";
            // 
            // elementTypeComboBox
            // 
            myNormalTablePanel1.SetColumn(elementTypeComboBox, 1);
            elementTypeComboBox.DisplayMember = null;
            elementTypeComboBox.Dock = DockStyle.Top;
            elementTypeComboBox.Location = new Point(100, 74);
            elementTypeComboBox.Margin = new Padding(0);
            elementTypeComboBox.MaxWidth = 0;
            elementTypeComboBox.MinWidth = 0;
            elementTypeComboBox.Name = "elementTypeComboBox";
            elementTypeComboBox.Properties.AllowFocused = false;
            elementTypeComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            elementTypeComboBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            elementTypeComboBox.Properties.Appearance.Options.UseFont = true;
            elementTypeComboBox.Properties.Appearance.Options.UseForeColor = true;
            elementTypeComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            elementTypeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            elementTypeComboBox.Properties.AutoHeight = false;
            elementTypeComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            elementTypeComboBox.Properties.DropDownRows = 20;
            elementTypeComboBox.Properties.MaxLength = 255;
            elementTypeComboBox.Properties.NullValuePrompt = null;
            elementTypeComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            elementTypeComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            myNormalTablePanel1.SetRow(elementTypeComboBox, 3);
            elementTypeComboBox.Size = new Size(240, 30);
            elementTypeComboBox.TabIndex = 5;
            elementTypeComboBox.SelectedIndexChanged += elementTypeComboBox_SelectedIndexChanged;
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl1, 0);
            myLabelControl1.Dock = DockStyle.Left;
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new Point(0, 74);
            myLabelControl1.Margin = new Padding(0, 0, 8, 0);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 3);
            myLabelControl1.Size = new Size(24, 30);
            myLabelControl1.TabIndex = 4;
            myLabelControl1.Text = "Typ:";
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Controls.Add(elementTypeComboBox);
            myNormalTablePanel1.Controls.Add(label1);
            myNormalTablePanel1.Controls.Add(myLabelControl3);
            myNormalTablePanel1.Controls.Add(htmlTableAttributesTextBox);
            myNormalTablePanel1.Controls.Add(nameTextBox);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F) });
            myNormalTablePanel1.Size = new Size(340, 104);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // TabularDataElementEditNumericUserControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Margin = new Padding(0);
            Name = "TabularDataElementEditNumericUserControl";
            Size = new Size(340, 104);
            ((ISupportInitialize)nameTextBox.Properties).EndInit();
            ((ISupportInitialize)nameTextBox).EndInit();
            ((ISupportInitialize)htmlTableAttributesTextBox.Properties).EndInit();
            ((ISupportInitialize)htmlTableAttributesTextBox).EndInit();
            ((ISupportInitialize)elementTypeComboBox.Properties).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private MyTextEdit nameTextBox;
        private MyLabelControl label1;
        private MyTextEdit htmlTableAttributesTextBox;
        private MyLabelControl myLabelControl3;
        private MyComboBoxEdit elementTypeComboBox;
        private MyLabelControl myLabelControl1;
        private MyNormalTablePanel myNormalTablePanel1;
    }
}
