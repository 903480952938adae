using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Configuration;

/// <summary>
/// A project template's "infos/project.json": {"name","description","version","urlPart","minLic",
/// "isSelectable","isProtected","orderPosition","runningIndex","tags":[{"tag","orderPosition","runningIndex"}]}.
/// </summary>
public sealed class ProjectTemplateConfiguration
{
    public string? Name { get; set; }

    public string? Description { get; set; }

    /// <summary>The template's version (0.0: none, e.g. a template not yet downloaded).</summary>
    [JsonIgnore]
    public Version Version { get; set; } = new(0, 0);

    [JsonProperty("version")]
    public string? VersionText
    {
        get => Version.ToString();
        set => Version = System.Version.TryParse(value, out var v) ? v : new Version(0, 0);
    }

    /// <summary>The template's part in addresses (e.g. of its online preview).</summary>
    public string? UrlPart { get; set; }

    public MinimumLayoutLicense MinLic { get; set; }

    /// <summary>Offered in the template selection (false: e.g. the boilerplate for imports).</summary>
    public bool IsSelectable { get; set; } = true;

    public bool IsProtected { get; set; }

    public int OrderPosition { get; set; }

    public int RunningIndex { get; set; }

    public List<ProjectTemplateTag> Tags { get; set; } = new();

    public static ProjectTemplateConfiguration Read(FileInfo file) =>
        file.Exists
            ? JsonConvert.DeserializeObject<ProjectTemplateConfiguration>(File.ReadAllText(file.FullName)) ?? new ProjectTemplateConfiguration()
            : new ProjectTemplateConfiguration();
}
