namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>A project folder as the editor's page tree and the page pickers show it.</summary>
public class WebProjectFolderCompact : VisualPageInfo
{
    public WebProjectFolderCompact(WebProjectFolder folder) : base(folder)
    {
    }
}
