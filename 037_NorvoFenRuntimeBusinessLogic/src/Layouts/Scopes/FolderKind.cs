namespace NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

/// <summary>What is searched for in the scoped folders.</summary>
public enum FolderKind
{
    Layouts,
    LayoutVariants,
    Article,
    ProjectTemplates,
}
