namespace NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

/// <summary>What is searched for in the scoped folders.</summary>
public enum FolderKind
{
    Layouts,
    LayoutVariants,
    Article,
    ProjectTemplates,
    Images,
    Fonts,

    /// <summary>A folder of the program's own installed resources (e.g. a shipped layout's base folder).</summary>
    InstalledResourceFolder,

    /// <summary>Other names of the same kinds, as the programs use them.</summary>
    Layout = Layouts,
    PresentationAndTemplateFolder = Layouts,
    Variant = LayoutVariants,
    Variants = LayoutVariants,
    ProjectTemplate = ProjectTemplates,

    /// <summary>The project templates a website import starts from (see ProjectTemplateSelectionController.GetImportBoilerplateProjectTemplate).</summary>
    ImportTemplates = ProjectTemplates,
}
