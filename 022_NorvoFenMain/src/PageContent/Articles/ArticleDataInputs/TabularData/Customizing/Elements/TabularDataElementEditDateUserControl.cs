/*
 * Editor for an EditDate column. It shows the column's name and HTML attributes and copies them to
 * and from a TabularDataColumnModel through ITabularDataElementControl. Name edits are also
 * written straight into the held model and announced through NeedUpdatUI. Choosing another type in
 * the combo hands the column to the parent editor, which swaps in a different editor.
 */
using System;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using DevExpress.XtraEditors.Controls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Elements
{
    public class TabularDataElementEditDateUserControl : TabularDataElementBaseControl, ITabularDataElementControl
    {
        private TabularDataColumnModel _element;

        private System.ComponentModel.IContainer components = null;
        private MyTextEdit nameTextBox;
        private MyLabelControl label1;
        private MyTextEdit htmlTableAttributesTextBox;
        private MyLabelControl myLabelControl2;
        private MyComboBoxEdit elementTypeComboBox;
        private MyLabelControl myLabelControl1;
        private MyNormalTablePanel myNormalTablePanel1;

        public TabularDataElementEditDateUserControl()
        {
            InitializeComponent();

            // In the designer, the combo stays empty.
            if (DesignModeHelper.IsDesignMode)
                return;

            // Filling inside the protect block means any SelectedIndexChanged raised during the
            // fill is ignored by the handler below.
            ElementTypeFillProtect(delegate ()
            {
                // Typ-ComboBox befüllen.
                TabularDataElementHelper.FillElementTypes(elementTypeComboBox);

                // Diesen Typ anwählen.
                TabularDataElementHelper.SelectType(elementTypeComboBox, TabularDataColumnType.EditDate);
            });
        }

        TabularDataColumnModel ITabularDataElementControl.Element
        {
            get
            {
                return _element;
            }
        }

        /// <summary>
        /// The field is assigned before any Text is set. Setting Text can raise EditValueChanged,
        /// and its handler writes into _element.
        /// </summary>
        void ITabularDataElementControl.SetInformation(TabularDataColumnModel element)
        {
            this._element = element;

            this.nameTextBox.Text = element.Name;
            this.htmlTableAttributesTextBox.Text = element.HtmlAttributes;

            nameTextBox.Focus();
            nameTextBox.Select();
        }

        /// <summary>
        /// Both values are trimmed. HTML attributes reach the model only here, while the name is
        /// also written on every edit.
        /// </summary>
        void ITabularDataElementControl.GetInformation(TabularDataColumnModel element)
        {
            element.Name = this.nameTextBox.Text.Trim();
            element.HtmlAttributes = this.htmlTableAttributesTextBox.Text.Trim();
        }

        /// <summary>
        /// A name that is empty or only whitespace, such as "  ", blocks storing.
        /// </summary>
        bool ITabularDataElementControl.IsValidToStore()
        {
            return !string.IsNullOrWhiteSpace(nameTextBox.Text);
        }

        public event EventHandler NeedUpdatUI;

        private void notifyNeedUpdateUI()
        {
            NeedUpdatUI?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs on each edit. For example, " Datum " is stored as "Datum" before listeners are told
        /// to refresh.
        /// </summary>
        private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            _element.Name = this.nameTextBox.Text.Trim();

            notifyNeedUpdateUI();
        }

        /// <summary>
        /// Reselecting EditDate does nothing. Any other type is passed to the parent editor.
        /// </summary>
        private void elementTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ElementTypeChangeProtect(delegate ()
            {
                var newTyp = TabularDataElementHelper.GetSelectedType(elementTypeComboBox);
                if (newTyp != TabularDataColumnType.EditDate)
                {
                    this.SelfSwitchToType(this, newTyp);
                }
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Four-row layout: name, attributes, a relative spacer row that pushes the type combo
        /// down, then the type combo.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameTextBox = new MyTextEdit();
            this.label1 = new MyLabelControl();
            this.htmlTableAttributesTextBox = new MyTextEdit();
            this.myLabelControl2 = new MyLabelControl();
            this.elementTypeComboBox = new MyComboBoxEdit();
            this.myLabelControl1 = new MyLabelControl();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.htmlTableAttributesTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.htmlTableAttributesTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.nameTextBox, 1);
            this.nameTextBox.Dock = DockStyle.Top;
            this.nameTextBox.Location = new System.Drawing.Point(100, 0);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.nameTextBox.Properties.Appearance.Options.UseFont = true;
            this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextBox.Properties.AutoHeight = false;
            this.nameTextBox.Properties.NullValuePrompt = "Name";
            this.nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
            this.nameTextBox.Size = new System.Drawing.Size(173, 30);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.EditValueChanged += new System.EventHandler(this.nameTextBox_EditValueChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label1, 0);
            this.label1.Dock = DockStyle.Left;
            this.label1.IsGrayed = false;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new Padding(0, 0, 8, 7);
            this.label1.Name = "label1";
            this.myNormalTablePanel1.SetRow(this.label1, 0);
            this.label1.Size = new System.Drawing.Size(38, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // htmlTableAttributesTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.htmlTableAttributesTextBox, 1);
            this.htmlTableAttributesTextBox.Dock = DockStyle.Top;
            this.htmlTableAttributesTextBox.Location = new System.Drawing.Point(100, 37);
            this.htmlTableAttributesTextBox.Name = "htmlTableAttributesTextBox";
            this.htmlTableAttributesTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.htmlTableAttributesTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.htmlTableAttributesTextBox.Properties.Appearance.Options.UseFont = true;
            this.htmlTableAttributesTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.htmlTableAttributesTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.htmlTableAttributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.htmlTableAttributesTextBox.Properties.AutoHeight = false;
            this.htmlTableAttributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" ...";
            this.htmlTableAttributesTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.htmlTableAttributesTextBox, 1);
            this.htmlTableAttributesTextBox.Size = new System.Drawing.Size(173, 30);
            this.htmlTableAttributesTextBox.TabIndex = 3;
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 0);
            this.myLabelControl2.Dock = DockStyle.Left;
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new System.Drawing.Point(0, 37);
            this.myLabelControl2.Margin = new Padding(0, 0, 8, 7);
            this.myLabelControl2.Name = "myLabelControl2";
            this.myNormalTablePanel1.SetRow(this.myLabelControl2, 1);
            this.myLabelControl2.Size = new System.Drawing.Size(92, 30);
            this.myLabelControl2.TabIndex = 2;
            this.myLabelControl2.Text = "HTML-Attribute:";
            // 
            // elementTypeComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.elementTypeComboBox, 1);
            this.elementTypeComboBox.DisplayMember = null;
            this.elementTypeComboBox.Dock = DockStyle.Top;
            this.elementTypeComboBox.Location = new System.Drawing.Point(100, 74);
            this.elementTypeComboBox.Margin = new Padding(0);
            this.elementTypeComboBox.MaxWidth = 0;
            this.elementTypeComboBox.MinWidth = 0;
            this.elementTypeComboBox.Name = "elementTypeComboBox";
            this.elementTypeComboBox.Properties.AllowFocused = false;
            this.elementTypeComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.elementTypeComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.elementTypeComboBox.Properties.Appearance.Options.UseFont = true;
            this.elementTypeComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.elementTypeComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.elementTypeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.elementTypeComboBox.Properties.AutoHeight = false;
            this.elementTypeComboBox.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.elementTypeComboBox.Properties.DropDownRows = 20;
            this.elementTypeComboBox.Properties.MaxLength = 255;
            this.elementTypeComboBox.Properties.NullValuePrompt = null;
            this.elementTypeComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.elementTypeComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.elementTypeComboBox, 3);
            this.elementTypeComboBox.Size = new System.Drawing.Size(173, 30);
            this.elementTypeComboBox.TabIndex = 5;
            this.elementTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.elementTypeComboBox_SelectedIndexChanged);
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.Dock = DockStyle.Left;
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 74);
            this.myLabelControl1.Margin = new Padding(0, 0, 8, 0);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 3);
            this.myLabelControl1.Size = new System.Drawing.Size(24, 30);
            this.myLabelControl1.TabIndex = 4;
            this.myLabelControl1.Text = "Typ:";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.label1);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Controls.Add(this.elementTypeComboBox);
            this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.htmlTableAttributesTextBox);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(273, 104);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // TabularDataElementEditDateUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new Padding(0);
            this.Name = "TabularDataElementEditDateUserControl";
            this.Size = new System.Drawing.Size(273, 104);
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.htmlTableAttributesTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.htmlTableAttributesTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
