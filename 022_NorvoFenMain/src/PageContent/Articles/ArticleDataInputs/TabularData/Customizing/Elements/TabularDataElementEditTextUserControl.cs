/*
 * Edits one text column of a tabular data article. SetInformation loads the column model's name,
 * multi-line flag and HTML attributes into the editors, and GetInformation writes the trimmed
 * values back into a given model. Each name edit also updates the held model at once and raises
 * NeedUpdatUI so the host can refresh. Picking another type in the type combo box hands control to
 * the base class's SelfSwitchToType.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Elements
{
    public class TabularDataElementEditTextUserControl : TabularDataElementBaseControl, ITabularDataElementControl
    {
        /// <summary>
        /// Model from the last SetInformation call; the name handler writes into it, so it must be
        /// set before any name edit.
        /// </summary>
        private TabularDataColumnModel _element;

        private IContainer components;
        private MyTextEdit nameTextBox;
        private MyLabelControl label1;
        private MyCheckEdit multiLineCheckBox;
        private MyTextEdit htmlTableAttributesTextBox;
        private MyLabelControl myLabelControl3;
        private MyComboBoxEdit elementTypeComboBox;
        private MyLabelControl myLabelControl1;
        private MyNormalTablePanel myNormalTablePanel1;

        public event EventHandler NeedUpdatUI;

        TabularDataColumnModel ITabularDataElementControl.Element
        {
            get { return _element; }
        }

        void ITabularDataElementControl.SetInformation(TabularDataColumnModel element)
        {
            // Assigned first because setting nameTextBox.Text below fires
            // nameTextBox_EditValueChanged, which writes to _element.
            _element = element;

            nameTextBox.Text = element.Name;
            multiLineCheckBox.Checked = element.MultiLine;
            htmlTableAttributesTextBox.Text = element.HtmlAttributes;

            nameTextBox.Focus();
            nameTextBox.Select();
        }

        void ITabularDataElementControl.GetInformation(TabularDataColumnModel element)
        {
            // Trimmed, so " Price " is stored as "Price".
            element.Name = nameTextBox.Text.Trim();
            element.MultiLine = multiLineCheckBox.Checked;
            element.HtmlAttributes = htmlTableAttributesTextBox.Text.Trim();
        }

        bool ITabularDataElementControl.IsValidToStore()
        {
            // Rejects names that trimming in GetInformation would leave empty, such as "   ".
            return !string.IsNullOrWhiteSpace(nameTextBox.Text);
        }

        private void notifyNeedUpdateUI()
        {
            // Reading the event into a local keeps the null check and the call on the same
            // delegate.
            var handler = NeedUpdatUI;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public TabularDataElementEditTextUserControl()
        {
            InitializeComponent();
            // The type list is not filled in the designer.
            if (!NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode)
            {
                ElementTypeFillProtect(delegate()
                {
                    TabularDataElementHelper.FillElementTypes(elementTypeComboBox);
                    // EditText is preselected, and the selection handler switches only when the
                    // chosen type differs from EditText.
                    TabularDataElementHelper.SelectType(elementTypeComboBox, TabularDataColumnType.EditText);
                });
            }
        }

        private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            // Only the name is pushed live; multi-line and attributes reach a model only through
            // GetInformation.
            _element.Name = nameTextBox.Text.Trim();
            notifyNeedUpdateUI();
        }

        private void elementTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ElementTypeChangeProtect(delegate()
            {
                TabularDataColumnType? newType = TabularDataElementHelper.GetSelectedType(elementTypeComboBox);
                // A null selection also differs from EditText, so SelfSwitchToType is called with
                // null.
                if (newType != TabularDataColumnType.EditText)
                {
                    SelfSwitchToType(this, newType);
                }
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            nameTextBox = new MyTextEdit();
            label1 = new MyLabelControl();
            multiLineCheckBox = new MyCheckEdit();
            htmlTableAttributesTextBox = new MyTextEdit();
            myLabelControl3 = new MyLabelControl();
            elementTypeComboBox = new MyComboBoxEdit();
            myLabelControl1 = new MyLabelControl();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)nameTextBox).BeginInit();
            ((ISupportInitialize)nameTextBox.Properties).BeginInit();
            ((ISupportInitialize)multiLineCheckBox.Properties).BeginInit();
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
            nameTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue | ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(nameTextBox, 0);
            nameTextBox.Size = new Size(260, 30);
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
            // multiLineCheckBox
            // 
            myNormalTablePanel1.SetColumn(multiLineCheckBox, 1);
            multiLineCheckBox.Dock = DockStyle.Top;
            multiLineCheckBox.Location = new Point(100, 37);
            multiLineCheckBox.Name = "multiLineCheckBox";
            multiLineCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            multiLineCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            multiLineCheckBox.Properties.Appearance.Options.UseFont = true;
            multiLineCheckBox.Properties.Appearance.Options.UseForeColor = true;
            multiLineCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            multiLineCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            multiLineCheckBox.Properties.AutoWidth = true;
            multiLineCheckBox.Properties.Caption = "Mehrzeilig";
            myNormalTablePanel1.SetRow(multiLineCheckBox, 1);
            multiLineCheckBox.Size = new Size(260, 17);
            multiLineCheckBox.TabIndex = 2;
            // 
            // htmlTableAttributesTextBox
            // 
            myNormalTablePanel1.SetColumn(htmlTableAttributesTextBox, 1);
            htmlTableAttributesTextBox.Dock = DockStyle.Top;
            htmlTableAttributesTextBox.Location = new Point(100, 61);
            htmlTableAttributesTextBox.Name = "htmlTableAttributesTextBox";
            htmlTableAttributesTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            htmlTableAttributesTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            htmlTableAttributesTextBox.Properties.Appearance.Options.UseFont = true;
            htmlTableAttributesTextBox.Properties.Appearance.Options.UseForeColor = true;
            htmlTableAttributesTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            htmlTableAttributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            htmlTableAttributesTextBox.Properties.AutoHeight = false;
            htmlTableAttributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" ...";
            htmlTableAttributesTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue | ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(htmlTableAttributesTextBox, 2);
            htmlTableAttributesTextBox.Size = new Size(260, 30);
            htmlTableAttributesTextBox.TabIndex = 4;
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
            myLabelControl3.Location = new Point(0, 61);
            myLabelControl3.Margin = new Padding(0, 0, 8, 7);
            myLabelControl3.Name = "myLabelControl3";
            myNormalTablePanel1.SetRow(myLabelControl3, 2);
            myLabelControl3.Size = new Size(92, 30);
            myLabelControl3.TabIndex = 3;
            myLabelControl3.Text = "HTML-Attribute:";
            // 
            // elementTypeComboBox
            // 
            myNormalTablePanel1.SetColumn(elementTypeComboBox, 1);
            elementTypeComboBox.DisplayMember = null;
            elementTypeComboBox.Dock = DockStyle.Top;
            elementTypeComboBox.Location = new Point(100, 98);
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
            elementTypeComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue | ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused;
            elementTypeComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            myNormalTablePanel1.SetRow(elementTypeComboBox, 4);
            elementTypeComboBox.Size = new Size(260, 30);
            elementTypeComboBox.TabIndex = 6;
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
            myLabelControl1.Location = new Point(0, 98);
            myLabelControl1.Margin = new Padding(0, 0, 8, 0);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 4);
            myLabelControl1.Size = new Size(24, 30);
            myLabelControl1.TabIndex = 5;
            myLabelControl1.Text = "Typ:";
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel1.Controls.Add(label1);
            myNormalTablePanel1.Controls.Add(nameTextBox);
            myNormalTablePanel1.Controls.Add(multiLineCheckBox);
            myNormalTablePanel1.Controls.Add(myLabelControl3);
            myNormalTablePanel1.Controls.Add(elementTypeComboBox);
            myNormalTablePanel1.Controls.Add(htmlTableAttributesTextBox);
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F)
            });
            myNormalTablePanel1.Size = new Size(360, 128);
            myNormalTablePanel1.TabIndex = 13;
            // 
            // TabularDataElementEditTextUserControl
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
            Name = "TabularDataElementEditTextUserControl";
            Size = new Size(360, 128);
            ((ISupportInitialize)nameTextBox.Properties).EndInit();
            ((ISupportInitialize)nameTextBox).EndInit();
            ((ISupportInitialize)multiLineCheckBox.Properties).EndInit();
            ((ISupportInitialize)htmlTableAttributesTextBox.Properties).EndInit();
            ((ISupportInitialize)htmlTableAttributesTextBox).EndInit();
            ((ISupportInitialize)elementTypeComboBox.Properties).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
