/*
 * Edits the label and the required flag of a file-upload form element through a name text box and
 * a check box. Initialize copies the element's Name and IsRequired into the controls. Name edits
 * are written back to Element at once, but the required flag reaches Element only when
 * FillControlsToItem runs. Both controls raise NeedUpdatUI when they change. IsValidToStore checks
 * a filled clone, so validation leaves the live element unchanged.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

#endregion

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements;

public class FormElementEditFileUploadUserControl : DevExpressXtraUserControlBase, IFormElementControl
{
    #region Fields and Properties

    private IContainer components;
    private MyTextEdit nameTextBox;
    private MyCheckEdit inputRequiredCheckBox;
    private MyLabelControl label1;
    private MyNormalTablePanel myNormalTablePanel1;

    #endregion

    public FormElementEditFileUploadUserControl()
    {
        InitializeComponent();
    }

    #region IFormElementControl

    public HtmlFormElementModel Element { get; private set; }

    /// <summary>
    /// Element is set before the controls, so if assigning the text raises the name-change handler,
    /// that handler writes into the new element rather than the previous one. A null element gives
    /// an empty name and an unchecked box.
    /// </summary>
    void IFormElementControl.Initialize(WebArticle article, HtmlFormElementModel element)
    {
        Element = element;
        nameTextBox.Text = element?.Name;
        inputRequiredCheckBox.Checked = element?.IsRequired ?? false;
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();
        coreFillControlsToItem(Element);
    }

    /// <summary>
    /// A null element is ignored. The name is trimmed, so "  Upload " becomes "Upload".
    /// </summary>
    private void coreFillControlsToItem(HtmlFormElementModel element)
    {
        if (element != null)
        {
            element.Name = nameTextBox.Text.Trim();
            element.IsRequired = inputRequiredCheckBox.Checked;
        }
    }

    /// <summary>
    /// Copies the current control values into a clone, so validation sees an unsaved check-box
    /// state without changing Element.
    /// </summary>
    public bool IsValidToStore()
    {
        var dummy = Element.Clone();
        coreFillControlsToItem(dummy);
        return HtmlFormElementValidator.IsValid(dummy);
    }

    public event EventHandler? NeedUpdatUI;

    private void notifyNeedUpdateUI()
    {
        NeedUpdatUI?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region Event Handling

    /// <summary>
    /// Keeps Element.Name in step with each edit, trimmed, and then notifies the host.
    /// </summary>
    private void nameTextBox_EditValueChanged(object sender, EventArgs e)
    {
        if (Element != null)
            Element.Name = nameTextBox.Text.Trim();
        notifyNeedUpdateUI();
    }

    /// <summary>
    /// Only notifies the host. IsRequired is written by FillControlsToItem, or into the clone
    /// during validation.
    /// </summary>
    private void inputRequiredCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        notifyNeedUpdateUI();
    }

    #endregion

    #region Designer

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a grid with an 80-pixel label column and a stretching editor column. The first two
    /// rows are 26 pixels high and hold the name box and the check box.
    /// </summary>
    private void InitializeComponent()
    {
        nameTextBox = new MyTextEdit();
        inputRequiredCheckBox = new MyCheckEdit();
        label1 = new MyLabelControl();
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)nameTextBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inputRequiredCheckBox.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // nameTextBox
        // 
        nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        myNormalTablePanel1.SetColumn(nameTextBox, 1);
        nameTextBox.Location = new Point(83, 0);
        nameTextBox.Name = "nameTextBox";
        nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
        nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        nameTextBox.Properties.Appearance.Options.UseFont = true;
        nameTextBox.Properties.Appearance.Options.UseForeColor = true;
        nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        nameTextBox.Properties.AutoHeight = false;
        nameTextBox.Properties.NullValuePrompt = "Name";
        nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
        myNormalTablePanel1.SetRow(nameTextBox, 0);
        nameTextBox.Size = new Size(195, 30);
        nameTextBox.TabIndex = 1;
        nameTextBox.EditValueChanged += nameTextBox_EditValueChanged;
        // 
        // inputRequiredCheckBox
        // 
        myNormalTablePanel1.SetColumn(inputRequiredCheckBox, 1);
        inputRequiredCheckBox.ImeMode = ImeMode.NoControl;
        inputRequiredCheckBox.Location = new Point(83, 37);
        inputRequiredCheckBox.Margin = new Padding(0);
        inputRequiredCheckBox.Name = "inputRequiredCheckBox";
        inputRequiredCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
        inputRequiredCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        inputRequiredCheckBox.Properties.Appearance.Options.UseFont = true;
        inputRequiredCheckBox.Properties.Appearance.Options.UseForeColor = true;
        inputRequiredCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        inputRequiredCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        inputRequiredCheckBox.Properties.AutoWidth = true;
        inputRequiredCheckBox.Properties.Caption = "Eingabe erforderlich";
        myNormalTablePanel1.SetRow(inputRequiredCheckBox, 1);
        inputRequiredCheckBox.Size = new Size(143, 17);
        inputRequiredCheckBox.TabIndex = 2;
        inputRequiredCheckBox.CheckedChanged += inputRequiredCheckBox_CheckedChanged;
        // 
        // label1
        // 
        label1.Appearance.Font = new Font("Segoe UI", 10F);
        label1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        label1.Appearance.Options.UseFont = true;
        label1.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(label1, 0);
        label1.ImeMode = ImeMode.NoControl;
        label1.IsGrayed = false;
        label1.Location = new Point(0, 6);
        label1.Name = "label1";
        myNormalTablePanel1.SetRow(label1, 0);
        label1.Size = new Size(75, 17);
        label1.TabIndex = 0;
        label1.Text = "Bezeichnung:";
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 80F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel1.Controls.Add(inputRequiredCheckBox);
        myNormalTablePanel1.Controls.Add(nameTextBox);
        myNormalTablePanel1.Controls.Add(label1);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel1.Size = new Size(278, 54);
        myNormalTablePanel1.TabIndex = 12;
        // 
        // FormElementEditFileUploadUserControl
        // 
        Appearance.BackColor = Color.Transparent;
        Appearance.Font = new Font("Segoe UI", 10F);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(myNormalTablePanel1);
        Margin = new Padding(0);
        Name = "FormElementEditFileUploadUserControl";
        Size = new Size(278, 54);
        ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)nameTextBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)inputRequiredCheckBox.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ResumeLayout(false);
    }



    #endregion

}
