using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Assets.Files.Edit;

/// <summary>
/// The "Statusinformationen" tab of the file properties: the stored file's name and path and the
/// path it was imported from, each with buttons to open the file and to show it in its folder.
/// Read-only; it is filled when its tab is first shown (NotifyInitializeTabPage).
/// </summary>
public class EditFileFileContentControl : DevExpressXtraUserControlBase
{
    private EditFilePropertiesForm _owner = null!;

    private bool _sourceFileExists;
    private bool _sourceFolderExists;
    private bool _importedFromFileExists;
    private bool _importedFromFolderExists;

    private readonly MyLabelControl fileNameLabel = new();
    private readonly MyTextEdit fileNameTextBox = new();
    private readonly MyLabelControl sourcePathLabel = new();
    private readonly MyButtonEdit sourcePathTextBox = new();
    private readonly MyLabelControl importedFromPathLabel = new();
    private readonly MyButtonEdit importedFromPathTextBox = new();
    private readonly MyLabelControl fileInfoLabel = new();

    public EditFileFileContentControl()
    {
        InitializeComponent();
    }

    public void Initialize(EditFilePropertiesForm owner)
    {
        _owner = owner;
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            // Button 0 opens the file, button 1 shows it in its folder; an action that is not
            // possible is hidden.
            sourcePathTextBox.Properties.Buttons[0].Visible = _sourceFileExists;
            sourcePathTextBox.Properties.Buttons[1].Visible = _sourceFolderExists;
            importedFromPathTextBox.Properties.Buttons[0].Visible = _importedFromFileExists;
            importedFromPathTextBox.Properties.Buttons[1].Visible = _importedFromFolderExists;
        }
    }

    /// <summary>Fills the tab from the file asset and checks which files and folders exist.</summary>
    public void NotifyInitializeTabPage()
    {
        var asset = _owner.FileAsset;
        var source = asset.SourceFilePath;
        var importedFrom = asset.FullImportOriginFilePath;

        _sourceFileExists = source?.Exists ?? false;
        _sourceFolderExists = source?.Directory?.Exists ?? false;
        _importedFromFileExists = importedFrom?.Exists ?? false;
        _importedFromFolderExists = importedFrom?.Directory?.Exists ?? false;

        fileNameTextBox.Text = asset.SourceFileName ?? string.Empty;
        sourcePathTextBox.Text = source?.FullName ?? string.Empty;
        importedFromPathTextBox.Text = importedFrom?.FullName ?? string.Empty;
        fileInfoLabel.Text = _sourceFileExists ? $"{asset.PrintableFileSize}, {asset.FormattedFileChangeDate}" : string.Empty;

        // A file that is missing is shown in red.
        if (!_sourceFileExists)
        {
            sourcePathTextBox.ForeColor = Color.Red;
        }

        if (!_importedFromFileExists)
        {
            importedFromPathTextBox.ForeColor = Color.Red;
        }
    }

    private static void pathButtonClick(string path, ButtonPressedEventArgs e)
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        if (e.Button.Tag as string == "file")
        {
            MainHost.Instance.ShellExecute(path);
        }
        else
        {
            MainHost.Instance.OpenExplorerAndSelectFile(path);
        }
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        var rows = new (MyLabelControl label, Control editor, string text)[]
        {
            (fileNameLabel, fileNameTextBox, "Dateiname"),
            (sourcePathLabel, sourcePathTextBox, "Pfad"),
            (importedFromPathLabel, importedFromPathTextBox, "Importiert von")
        };
        for (var i = 0; i < rows.Length; i++)
        {
            rows[i].label.Text = rows[i].text;
            rows[i].label.Location = new Point(0, i * 52);
            rows[i].label.Size = new Size(380, 18);
            rows[i].editor.Location = new Point(0, i * 52 + 20);
            rows[i].editor.Size = new Size(380, 26);
            rows[i].editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rows[i].editor.TabIndex = i;
            Controls.Add(rows[i].label);
            Controls.Add(rows[i].editor);
        }

        fileInfoLabel.Location = new Point(0, rows.Length * 52);
        fileInfoLabel.Size = new Size(380, 18);
        Controls.Add(fileInfoLabel);

        fileNameTextBox.Properties.ReadOnly = true;
        foreach (var edit in new[] { sourcePathTextBox, importedFromPathTextBox })
        {
            edit.Properties.ReadOnly = true;
            edit.Properties.Buttons.Clear();
            edit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) { Caption = "Datei", ToolTip = "Datei anzeigen", Tag = "file", Visible = false });
            edit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) { Caption = "Ordner", ToolTip = "Ordner anzeigen", Tag = "folder", Visible = false });
        }

        sourcePathTextBox.ButtonClick += (_, e) => pathButtonClick(sourcePathTextBox.Text, e);
        importedFromPathTextBox.ButtonClick += (_, e) => pathButtonClick(importedFromPathTextBox.Text, e);

        Name = "EditFileFileContentControl";
        Size = new Size(385, 281);
        ResumeLayout(false);
    }
}
