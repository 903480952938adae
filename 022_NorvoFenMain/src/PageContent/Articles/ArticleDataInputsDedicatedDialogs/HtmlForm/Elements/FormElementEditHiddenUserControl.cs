using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements;

/// <summary>Edits a hidden field of a form: its name and the value it sends.</summary>
public class FormElementEditHiddenUserControl : DevExpressXtraUserControlBase, IFormElementControl
{
    private readonly MyTextEdit nameTextBox = new() { Dock = DockStyle.Fill };
    private readonly MyTextEdit valueTextBox = new() { Dock = DockStyle.Fill };

    public FormElementEditHiddenUserControl()
    {
        var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2, AutoSize = true };
        panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        panel.Controls.Add(new MyLabelControl { Text = "Bezeichnung:" }, 0, 0);
        panel.Controls.Add(nameTextBox, 1, 0);
        panel.Controls.Add(new MyLabelControl { Text = "Wert:" }, 0, 1);
        panel.Controls.Add(valueTextBox, 1, 1);
        Controls.Add(panel);

        nameTextBox.EditValueChanged += (_, _) =>
        {
            // The name goes to the element at once (the list shows it); the value in FillControlsToItem.
            if (Element != null) Element.Name = nameTextBox.Text.Trim();
            notifyNeedUpdateUI();
        };
        valueTextBox.EditValueChanged += (_, _) => notifyNeedUpdateUI();
    }

    public HtmlFormElementModel? Element { get; private set; }

    void IFormElementControl.Initialize(WebArticle article, HtmlFormElementModel element)
    {
        Element = element;
        nameTextBox.Text = element?.Name;
        valueTextBox.Text = element?.Value;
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
        element.Value = valueTextBox.Text.Trim();
    }

    public bool IsValidToStore()
    {
        var clone = Element?.Clone();
        coreFillControlsToItem(clone);
        return HtmlFormElementValidator.IsValid(clone);
    }

    public event EventHandler? NeedUpdatUI;

    private void notifyNeedUpdateUI() => NeedUpdatUI?.Invoke(this, EventArgs.Empty);
}
