namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

/// <summary>The question whether newer project templates are there: the templates the client has, in which versions.</summary>
public sealed class OnlineProjectTemplateLibraryIsUpdatePresentInformation
{
    public SafeApplicationEnvironmentInformation? EnvironmentInfo { get; set; }

    public OnlineProjectTemplateLibrarySingleProjectTemplateInfo[]? ProjectTemplateInfos { get; set; }
}
