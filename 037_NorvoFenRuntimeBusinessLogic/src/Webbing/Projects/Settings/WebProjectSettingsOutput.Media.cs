using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

public sealed partial class WebProjectSettingsOutput
{
    public const string OutputMediaFolderName = @"media";

    /// <summary>Where the images and files are written in the flavour's output (media/ of the preview or output folder).</summary>
    public DirectoryInfo GetOutputMediaFolder(StoreInformation storeInformation) =>
        new(Path.Combine(
            (storeInformation.OutputFlavor.IsPreview() ? GetPreviewBaseFolder() : GetOutputBaseFolder()).FullName,
            OutputMediaFolderName));
}
