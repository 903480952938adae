using System;
using System.IO;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;

namespace NorvoFen.Main.Project.Import;

/// <summary>
/// Asks for what <see cref="ExportContentController"/> exports of the current project: the package's
/// name, the folder it goes into and whether it is written as one file.
/// </summary>
internal sealed class ExportContentForm : Form
{
    private readonly TextBox nameTextBox = new() { Dock = DockStyle.Fill };
    private readonly TextBox folderTextBox = new() { Dock = DockStyle.Fill };
    private readonly CheckBox singleFileCheckBox = new() { Text = "Als einzelne Datei exportieren", AutoSize = true };
    private readonly Button okButton = new() { Text = "Exportieren", DialogResult = DialogResult.OK, AutoSize = true };

    public ExportContentForm()
    {
        Text = "Inhalte exportieren";
        StartPosition = FormStartPosition.CenterParent;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = MaximizeBox = false;
        ShowInTaskbar = false;
        Width = 520;
        Height = 200;

        var browseButton = new Button { Text = "…", AutoSize = true };
        browseButton.Click += (_, _) =>
        {
            using var dialog = new FolderBrowserDialog { SelectedPath = folderTextBox.Text };
            if (dialog.ShowDialog(this) == DialogResult.OK) folderTextBox.Text = dialog.SelectedPath;
        };
        var cancelButton = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, AutoSize = true };

        var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 4, Padding = new Padding(8) };
        table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        table.Controls.Add(new Label { Text = "Name:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
        table.Controls.Add(nameTextBox, 1, 0);
        table.Controls.Add(new Label { Text = "Zielordner:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
        table.Controls.Add(folderTextBox, 1, 1);
        table.Controls.Add(browseButton, 2, 1);
        table.Controls.Add(singleFileCheckBox, 1, 2);
        var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
        buttons.Controls.Add(cancelButton);
        buttons.Controls.Add(okButton);
        table.Controls.Add(buttons, 0, 3);
        table.SetColumnSpan(buttons, 3);
        Controls.Add(table);

        AcceptButton = okButton;
        CancelButton = cancelButton;

        // OK is possible only with a name and a folder, as the export needs both.
        EventHandler update = (_, _) => okButton.Enabled =
            nameTextBox.Text.Trim().Length > 0 && folderTextBox.Text.Trim().Length > 0;
        nameTextBox.TextChanged += update;
        folderTextBox.TextChanged += update;
        update(this, EventArgs.Empty);
    }

    /// <summary>What the user chose, for the current project.</summary>
    public BranchContentExportInformation GetExportInformation() =>
        new()
        {
            WebProject = MainHost.Instance.Project,
            DestinationRootFolderPath = new DirectoryInfo(folderTextBox.Text.Trim()),
            Name = nameTextBox.Text.Trim(),
            ExportAsSingleFile = singleFileCheckBox.Checked
        };
}
