using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Configuration;

namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

/// <summary>
/// A project template: a folder holding a website project (content/content.sdf, settings/, media/,
/// layouts/ ... as a project folder) and "infos/" with project.json (<see cref="ProjectTemplateConfiguration"/>)
/// and its preview pictures (preview.png, preview-large.png). A new project is made as a copy of it
/// (<see cref="ProjectTemplateCreationController"/>). Found in the scopes of
/// <see cref="FolderKind.ProjectTemplates"/>; downloads go to FolderStorageManager.GlobalProjectTemplatesFolder.
/// </summary>
public sealed class ProjectTemplate
{
    public const string InfosFolderName = @"infos";
    public const string ConfigurationFileName = @"project.json";
    public const string PreviewImageFileName = @"preview.png";
    public const string PreviewLargeImageFileName = @"preview-large.png";

    private ProjectTemplateConfiguration? _configuration;

    public ProjectTemplate(DirectoryInfo baseFolderPath)
        : this(baseFolderPath, FolderScope.Undefined)
    {
    }

    public ProjectTemplate(DirectoryInfo baseFolderPath, FolderScope scope)
    {
        BaseFolderPath = baseFolderPath ?? throw new ArgumentNullException(nameof(baseFolderPath));
        Scope = scope;
    }

    public DirectoryInfo BaseFolderPath { get; }

    public FolderScope Scope { get; set; }

    public string FolderName => BaseFolderPath.Name;

    public string Name => string.IsNullOrWhiteSpace(Configuration.Name) ? FolderName : Configuration.Name!;

    public string NameForSorting => Name.ToLowerInvariant();

    public FileInfo ConfigurationFilePath => new(Path.Combine(BaseFolderPath.FullName, InfosFolderName, ConfigurationFileName));

    /// <summary>Read once from infos/project.json (a new instance reads it again, e.g. after a download).</summary>
    public ProjectTemplateConfiguration Configuration => _configuration ??= ProjectTemplateConfiguration.Read(ConfigurationFilePath);

    public string PreviewImageFilePath => Path.Combine(BaseFolderPath.FullName, InfosFolderName, PreviewImageFileName);

    /// <summary>The large preview, else the small one.</summary>
    public FileInfo GetPreviewLargeImageFilePath()
    {
        var large = Path.Combine(BaseFolderPath.FullName, InfosFolderName, PreviewLargeImageFileName);
        return new FileInfo(File.Exists(large) ? large : PreviewImageFilePath);
    }

    public static bool IsProjectTemplateFolder(DirectoryInfo folder) =>
        folder.Exists && File.Exists(Path.Combine(folder.FullName, InfosFolderName, ConfigurationFileName));

    public override string ToString() => $"{Name} ({Scope})";
}
