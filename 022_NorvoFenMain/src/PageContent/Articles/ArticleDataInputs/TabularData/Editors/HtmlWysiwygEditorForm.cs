using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Editors;

/// <summary>Edits an HTML text (e.g. a table cell) in the browser based editor, in a dialog of its own.</summary>
public class HtmlWysiwygEditorForm : DevExpressXtraFormBase
{
    private readonly BrowserBasedHtmlEditor _editor;
    private string? _html;

    public HtmlWysiwygEditorForm()
    {
        Text = "Text bearbeiten";
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(800, 560);
        MinimizeBox = false;
        ShowInTaskbar = false;

        _editor = new BrowserBasedHtmlEditor { Dock = DockStyle.Fill };

        var okButton = new MySimpleButton { Text = "OK", Dock = DockStyle.Right, Width = 100 };
        var cancelButton = new MySimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 100 };
        okButton.Click += okButton_Click;
        var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(0, 6, 0, 0) };
        buttonPanel.Controls.Add(okButton);
        buttonPanel.Controls.Add(cancelButton);

        Controls.Add(_editor);
        Controls.Add(buttonPanel);
        CancelButton = cancelButton;
    }

    /// <summary>The text to edit (before the dialog is shown).</summary>
    public async Task SetHtml(string? html)
    {
        _html = html;
        await _editor.SetControlValueAsync(html ?? string.Empty);
    }

    /// <summary>The edited text once the dialog was closed with OK; else the text it was given.</summary>
    public string? GetHtml() => _html;

    private async void okButton_Click(object? sender, EventArgs e)
    {
        try
        {
            // The editor hands its text out asynchronously, so the dialog closes only when it has it.
            _html = await _editor.GetControlValueAsync();
            DialogResult = DialogResult.OK;
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }
}
