namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Configuration;

/// <summary>A tag of a project template (the template selection groups by it).</summary>
public sealed class ProjectTemplateTag
{
    public string? Tag { get; set; }

    public int OrderPosition { get; set; }

    public int RunningIndex { get; set; }
}
