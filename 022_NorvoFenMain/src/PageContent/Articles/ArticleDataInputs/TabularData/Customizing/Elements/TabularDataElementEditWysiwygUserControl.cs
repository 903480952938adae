/*
 * Edits a tabular-data column of type Wysiwyg: a name, free-form HTML attributes and a type
 * selector. The host hands a column model to SetInformation, which fills the fields and keeps the
 * model; GetInformation copies the trimmed fields back, and IsValidToStore only requires a
 * non-blank name. Name edits are also written into the kept model at once and announced through
 * NeedUpdatUI, while the attributes are copied only by GetInformation. Choosing another type in
 * the combo hands over to SelfSwitchToType.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using Zeta.VoyagerLibrary.Core.Tools.Text;

#endregion

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Elements;

public class TabularDataElementEditWysiwygUserControl : TabularDataElementBaseControl, ITabularDataElementControl
{
    /// <summary>
    /// Null until SetInformation runs; the name handler writes into it.
    /// </summary>
    TabularDataColumnModel _element;

    IContainer? components = null;
    MyTextEdit nameTextBox;
    MyLabelControl label1;
    MyTextEdit htmlTableAttributesTextBox;
    MyLabelControl myLabelControl2;
    MyLabelControl myLabelControl1;
    MyComboBoxEdit elementTypeComboBox;
    MyNormalTablePanel myNormalTablePanel1;

    public TabularDataElementEditWysiwygUserControl()
    {
        this.InitializeComponent();

        // The type list is filled only at run time, not in the designer, and is preset to Wysiwyg
        // to match this control.
        if (!DesignModeHelper.IsDesignMode)
        {
            this.ElementTypeFillProtect(() =>
                                        {
                                            this.elementTypeComboBox.FillElementTypes();
                                            this.elementTypeComboBox.SelectType(TabularDataColumnType.Wysiwyg);
                                        });
        }
    }

    #region ITabularDataElementControl Members

    TabularDataColumnModel? ITabularDataElementControl.Element {get {return this._element;} }

    void ITabularDataElementControl.SetInformation(TabularDataColumnModel element)
    {
        // Assigned before the text boxes are set, because setting Text can raise EditValueChanged,
        // whose handler writes to _element.
        this._element = element;

        this.nameTextBox.Text = element.Name;
        this.htmlTableAttributesTextBox.Text = element.HtmlAttributes;

        this.nameTextBox.Focus();
        this.nameTextBox.Select();
    }

    void ITabularDataElementControl.GetInformation(TabularDataColumnModel element)
    {
        element.Name = this.nameTextBox.Text.Trim();
        element.HtmlAttributes = this.htmlTableAttributesTextBox.Text.Trim();
    }

    bool ITabularDataElementControl.IsValidToStore()
    {
        // Whitespace-only names count as empty, so a name of "  " is rejected.
        bool ret = !string.IsNullOrWhiteSpace(this.nameTextBox.Text);

        return ret;
    }

    #endregion

    #region Events

    public new event EventHandler? NeedUpdatUI;

    void notifyNeedUpdateUI()
    {
        this.NeedUpdatUI?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region Private Events

    void nameTextBox_EditValueChanged(object? sender, EventArgs e)
    {
        this._element!.Name = this.nameTextBox.Text.Trim();
        this.notifyNeedUpdateUI();
    }

    void elementTypeComboBox_SelectedIndexChanged(object? sender, EventArgs e)
    {
        this.ElementTypeChangeProtect(() =>
                                      {
                                          var newType = this.elementTypeComboBox.GetSelectedType();


                                          // Picking Wysiwyg again changes nothing; any other
                                          // choice replaces this editor through SelfSwitchToType.
                                          if (newType != TabularDataColumnType.Wysiwyg)
                                              SelfSwitchToType(this, newType);
                                      });
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components is not null) this.components.Dispose();

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Lays out a two-column table with labels in column 0 and editors in column 1. Rows 0 and 1
    /// hold the name and the attributes, row 2 stretches, and row 3 keeps the type combo at the
    /// bottom.
    /// </summary>
    void InitializeComponent()
    {
        this.nameTextBox = new MyTextEdit();
        this.label1 = new MyLabelControl();
        this.htmlTableAttributesTextBox = new MyTextEdit();
        this.myLabelControl2 = new MyLabelControl();
        this.myLabelControl1 = new MyLabelControl();
        this.elementTypeComboBox = new MyComboBoxEdit();
        this.myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)this.nameTextBox).BeginInit();
        ((ISupportInitialize)this.nameTextBox.Properties).BeginInit();
        ((ISupportInitialize)this.htmlTableAttributesTextBox).BeginInit();
        ((ISupportInitialize)this.htmlTableAttributesTextBox.Properties).BeginInit();
        ((ISupportInitialize)this.elementTypeComboBox.Properties).BeginInit();
        ((ISupportInitialize)this.myNormalTablePanel1).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();

        this.myNormalTablePanel1.SetColumn(this.nameTextBox, 1);
        this.nameTextBox.Dock = DockStyle.Top;
        this.nameTextBox.Location = new Point(100, 0);
        this.nameTextBox.Name = "nameTextBox";
        this.nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
        this.nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.nameTextBox.Properties.Appearance.Options.UseFont = true;
        this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
        this.nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.nameTextBox.Properties.AutoHeight = false;
        this.nameTextBox.Properties.NullValuePrompt = "Name";
        this.nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue |
                                                          DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue |
                                                          DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
        this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
        this.nameTextBox.Size = new Size(198, 30);
        this.nameTextBox.TabIndex = 1;
        this.nameTextBox.EditValueChanged += this.nameTextBox_EditValueChanged;

        this.label1.Appearance.Font = new Font("Segoe UI", 10F);
        this.label1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.label1.Appearance.Options.UseFont = true;
        this.label1.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.label1, 0);
        this.label1.Dock = DockStyle.Left;
        this.label1.IsGrayed = false;
        this.label1.Location = new Point(0, 0);
        this.label1.Margin = new Padding(0, 0, 8, 7);
        this.label1.Name = "label1";
        this.myNormalTablePanel1.SetRow(this.label1, 0);
        this.label1.Size = new Size(38, 30);
        this.label1.TabIndex = 0;
        this.label1.Text = "Name:";

        this.myNormalTablePanel1.SetColumn(this.htmlTableAttributesTextBox, 1);
        this.htmlTableAttributesTextBox.Dock = DockStyle.Top;
        this.htmlTableAttributesTextBox.Location = new Point(100, 37);
        this.htmlTableAttributesTextBox.Name = "htmlTableAttributesTextBox";
        this.htmlTableAttributesTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
        this.htmlTableAttributesTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.htmlTableAttributesTextBox.Properties.Appearance.Options.UseFont = true;
        this.htmlTableAttributesTextBox.Properties.Appearance.Options.UseForeColor = true;
        this.htmlTableAttributesTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.htmlTableAttributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.htmlTableAttributesTextBox.Properties.AutoHeight = false;
        this.htmlTableAttributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" ...";
        this.htmlTableAttributesTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue |
                                                                         DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue |
                                                                         DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
        this.myNormalTablePanel1.SetRow(this.htmlTableAttributesTextBox, 1);
        this.htmlTableAttributesTextBox.Size = new Size(198, 30);
        this.htmlTableAttributesTextBox.TabIndex = 3;

        this.myLabelControl2.Appearance.Font = new Font("Segoe UI", 10F);
        this.myLabelControl2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.myLabelControl2.Appearance.Options.UseFont = true;
        this.myLabelControl2.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 0);
        this.myLabelControl2.Dock = DockStyle.Left;
        this.myLabelControl2.IsGrayed = false;
        this.myLabelControl2.Location = new Point(0, 37);
        this.myLabelControl2.Margin = new Padding(0, 0, 8, 7);
        this.myLabelControl2.Name = "myLabelControl2";
        this.myNormalTablePanel1.SetRow(this.myLabelControl2, 1);
        this.myLabelControl2.Size = new Size(92, 30);
        this.myLabelControl2.TabIndex = 2;
        this.myLabelControl2.Text = "HTML-Attribute:";

        this.myLabelControl1.Appearance.Font = new Font("Segoe UI", 10F);
        this.myLabelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.myLabelControl1.Appearance.Options.UseFont = true;
        this.myLabelControl1.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
        this.myLabelControl1.Dock = DockStyle.Left;
        this.myLabelControl1.IsGrayed = false;
        this.myLabelControl1.Location = new Point(0, 74);
        this.myLabelControl1.Margin = new Padding(0, 0, 8, 0);
        this.myLabelControl1.Name = "myLabelControl1";
        this.myNormalTablePanel1.SetRow(this.myLabelControl1, 3);
        this.myLabelControl1.Size = new Size(24, 30);
        this.myLabelControl1.TabIndex = 4;
        this.myLabelControl1.Text = "Typ:";

        this.myNormalTablePanel1.SetColumn(this.elementTypeComboBox, 1);
        this.elementTypeComboBox.DisplayMember = null;
        this.elementTypeComboBox.Dock = DockStyle.Top;
        this.elementTypeComboBox.Location = new Point(100, 74);
        this.elementTypeComboBox.Margin = new Padding(0);
        this.elementTypeComboBox.MaxWidth = 0;
        this.elementTypeComboBox.MinWidth = 0;
        this.elementTypeComboBox.Name = "elementTypeComboBox";
        this.elementTypeComboBox.Properties.AllowFocused = false;
        this.elementTypeComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
        this.elementTypeComboBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.elementTypeComboBox.Properties.Appearance.Options.UseFont = true;
        this.elementTypeComboBox.Properties.Appearance.Options.UseForeColor = true;
        this.elementTypeComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.elementTypeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.elementTypeComboBox.Properties.AutoHeight = false;
        this.elementTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        this.elementTypeComboBox.Properties.DropDownRows = 20;
        this.elementTypeComboBox.Properties.MaxLength = 255;
        this.elementTypeComboBox.Properties.NullValuePrompt = null;
        this.elementTypeComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue |
                                                                  DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue |
                                                                  DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
        this.elementTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.myNormalTablePanel1.SetRow(this.elementTypeComboBox, 3);
        this.elementTypeComboBox.Size = new Size(198, 30);
        this.elementTypeComboBox.TabIndex = 5;
        this.elementTypeComboBox.SelectedIndexChanged += this.elementTypeComboBox_SelectedIndexChanged;

        this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
        {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
        });
        this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
        this.myNormalTablePanel1.Controls.Add(this.elementTypeComboBox);
        this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
        this.myNormalTablePanel1.Controls.Add(this.label1);
        this.myNormalTablePanel1.Controls.Add(this.htmlTableAttributesTextBox);
        this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
        this.myNormalTablePanel1.Dock = DockStyle.Fill;
        this.myNormalTablePanel1.Location = new Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
        {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)
        });
        this.myNormalTablePanel1.Size = new Size(298, 104);
        this.myNormalTablePanel1.TabIndex = 12;

        this.Appearance.BackColor = Color.Transparent;
        this.Appearance.Font = new Font("Segoe UI", 10F);
        this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new SizeF(7F, 17F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Name = "TabularDataElementEditWysiwygUserControl";
        this.Size = new Size(298, 104);
        ((ISupportInitialize)this.nameTextBox.Properties).EndInit();
        ((ISupportInitialize)this.nameTextBox).EndInit();
        ((ISupportInitialize)this.htmlTableAttributesTextBox.Properties).EndInit();
        ((ISupportInitialize)this.htmlTableAttributesTextBox).EndInit();
        ((ISupportInitialize)this.elementTypeComboBox.Properties).EndInit();
        ((ISupportInitialize)this.myNormalTablePanel1).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.myNormalTablePanel1.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
