namespace NorvoFen.RuntimeBusinessLogic.FolderStorages;

public sealed partial class FolderStorageManager
{
    /// <summary>Working copies while a layout or style file is edited as source (the preview servers' "/source-editing").</summary>
    public DirectoryInfo SourceEditingFolder => get(null, null, Path.Combine(@"Working", @"SourceEditing"));

    /// <summary>Files the external preview serves besides the built website (the preview servers' "/supplemental-external-previewing").</summary>
    public DirectoryInfo ExternalPreviewingFolder => get(null, null, Path.Combine(@"Working", @"ExternalPreviewing"));
}
