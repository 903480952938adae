using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>
/// Where a website project's output is written (settings/output.xml): the built website in the
/// sub-folder "output", the preview in "preview" of the project folder, unless another output
/// folder is set.
/// </summary>
public sealed partial class WebProjectSettingsOutput : WebProjectSettingsBase
{
    public const string DefaultOutputFolderName = @"output";
    public const string DefaultPreviewFolderName = @"preview";

    public WebProjectSettingsOutput(WebProject webProject) : base(webProject, @"output.xml")
    {
    }

    /// <summary>Another folder for the built website; empty for the default one.</summary>
    public string? OutputFolderPath { get; set; }

    public DirectoryInfo GetOutputBaseFolder() =>
        string.IsNullOrWhiteSpace(OutputFolderPath)
            ? new DirectoryInfo(Path.Combine(baseFolder(), DefaultOutputFolderName))
            : new DirectoryInfo(OutputFolderPath);

    public DirectoryInfo GetPreviewBaseFolder() =>
        new(Path.Combine(baseFolder(), DefaultPreviewFolderName));

    private string baseFolder() =>
        WebProject.BaseFolderPath?.FullName ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");

    protected override void Read(IPersistentPairStorage storage)
    {
        OutputFolderPath = ReadString(storage, nameof(OutputFolderPath));
    }

    protected override void Write(IPersistentPairStorage storage)
    {
        storage.PersistValue(nameof(OutputFolderPath), OutputFolderPath);
    }
}
