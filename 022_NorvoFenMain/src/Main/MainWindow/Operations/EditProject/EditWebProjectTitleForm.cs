using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Main.MainWindow.Operations.EditProject;

/// <summary>
/// Edits the open project's website name (SettingsGeneral.WebName). OK stores a changed name; the caller reads
/// whether it changed and whether the title settings are to be opened next.
/// </summary>
public class EditWebProjectTitleForm : DevExpressXtraFormBase
{
    private readonly TextBox _titleTextBox = new() { Dock = DockStyle.Top };
    private readonly CheckBox _settingsCheckBox = new() { Dock = DockStyle.Top, Text = "Anschließend die Titel-Einstellungen bearbeiten" };

    public EditWebProjectTitleForm()
    {
        Text = "Website-Name bearbeiten";
        ClientSize = new Size(420, 130);
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;

        var okButton = new MySimpleButton { Text = "OK", DialogResult = DialogResult.OK };
        var cancelButton = new MySimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
        var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(8) };
        bottom.Controls.Add(cancelButton);
        bottom.Controls.Add(okButton);
        okButton.Click += buttonOK_Click;
        AcceptButton = okButton;
        CancelButton = cancelButton;

        Controls.Add(_settingsCheckBox);
        Controls.Add(_titleTextBox);
        Controls.Add(new Label { Dock = DockStyle.Top, Text = "Name der Website:" });
        Controls.Add(bottom);

        Load += (_, _) => _titleTextBox.Text = MainHost.Instance.Project.SettingsGeneral.WebName ?? string.Empty;
    }

    /// <summary>True when OK stored another name.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool AnythingChanged { get; private set; }

    /// <summary>True when the title settings are to be edited after the dialog.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool WantSettings => _settingsCheckBox.Checked;

    private void buttonOK_Click(object? sender, EventArgs e)
    {
        var settings = MainHost.Instance.Project.SettingsGeneral;
        var title = _titleTextBox.Text.Trim();
        if (title == (settings.WebName ?? string.Empty)) return;

        settings.WebName = title.Length == 0 ? null : title;
        settings.Store();
        AnythingChanged = true;
    }
}
