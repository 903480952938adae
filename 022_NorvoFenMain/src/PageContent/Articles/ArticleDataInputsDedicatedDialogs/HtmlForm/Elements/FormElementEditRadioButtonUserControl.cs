using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements;

/// <summary>
/// Edits a group of radio buttons of a form: its name, the options (one per line), the option chosen at first and
/// whether a choice is required.
/// </summary>
public class FormElementEditRadioButtonUserControl : DevExpressXtraUserControlBase, IFormElementControl
{
    private readonly MyTextEdit nameTextBox = new() { Dock = DockStyle.Fill };
    private readonly MyMemoEdit optionsTextBox = new() { Dock = DockStyle.Fill, Height = 100 };
    private readonly MyTextEdit defaultTextBox = new() { Dock = DockStyle.Fill };
    private readonly MyCheckEdit inputRequiredCheckBox = new() { Dock = DockStyle.Fill, Text = "Eingabe erforderlich" };

    public FormElementEditRadioButtonUserControl()
    {
        var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4, AutoSize = true };
        panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        panel.Controls.Add(new MyLabelControl { Text = "Bezeichnung:" }, 0, 0);
        panel.Controls.Add(nameTextBox, 1, 0);
        panel.Controls.Add(new MyLabelControl { Text = "Elemente:" }, 0, 1);
        panel.Controls.Add(optionsTextBox, 1, 1);
        panel.Controls.Add(new MyLabelControl { Text = "Standardwert:" }, 0, 2);
        panel.Controls.Add(defaultTextBox, 1, 2);
        panel.Controls.Add(inputRequiredCheckBox, 1, 3);
        Controls.Add(panel);

        nameTextBox.EditValueChanged += (_, _) =>
        {
            // The name goes to the element at once (the list shows it); the rest in FillControlsToItem.
            if (Element != null) Element.Name = nameTextBox.Text.Trim();
            notifyNeedUpdateUI();
        };
        optionsTextBox.EditValueChanged += (_, _) => notifyNeedUpdateUI();
        defaultTextBox.EditValueChanged += (_, _) => notifyNeedUpdateUI();
        inputRequiredCheckBox.CheckedChanged += (_, _) => notifyNeedUpdateUI();
    }

    public HtmlFormElementModel? Element { get; private set; }

    void IFormElementControl.Initialize(WebArticle article, HtmlFormElementModel element)
    {
        Element = element;
        nameTextBox.Text = element?.Name;
        optionsTextBox.Text = element?.Value;
        defaultTextBox.Text = element?.DefaultValue;
        inputRequiredCheckBox.Checked = element?.IsRequired ?? false;
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();
        coreFillControlsToItem(Element);
    }

    private void coreFillControlsToItem(HtmlFormElementModel? element)
    {
        if (element == null) return;
        element.Name = nameTextBox.Text.Trim();
        element.Value = optionsTextBox.Text.Trim();
        element.DefaultValue = defaultTextBox.Text.Trim();
        element.IsRequired = inputRequiredCheckBox.Checked;
    }

    public bool IsValidToStore()
    {
        // A filled clone is checked, so a failed check leaves the element as it was.
        var clone = Element?.Clone();
        coreFillControlsToItem(clone);
        return HtmlFormElementValidator.IsValid(clone);
    }

    public event EventHandler? NeedUpdatUI;

    private void notifyNeedUpdateUI() => NeedUpdatUI?.Invoke(this, EventArgs.Empty);
}
