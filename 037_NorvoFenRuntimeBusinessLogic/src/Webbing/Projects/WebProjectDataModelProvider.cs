namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>What a loaded project keeps apart from the rows it writes at once.</summary>
public sealed class WebProjectDataModelProvider
{
    private readonly WebProject _webProject;

    public WebProjectDataModelProvider(WebProject webProject)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    /// <summary>Writes the pending values (the dynamic settings) and the database's pending writes.</summary>
    public void Flush()
    {
        _webProject.SettingsDynamic.Flush();
        _webProject.DatabaseInformation?.FlushSavedData();
    }
}
