using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

/// <summary>
/// A request that the next build of a project builds everything again (e.g. after the layout
/// changed), kept in the project's dynamic settings until a build takes it.
/// </summary>
public sealed class RebuildCompanion
{
    private const string FlagName = @"nextBuildHasRebuildAllFlag";

    private readonly WebProject _webProject;

    public RebuildCompanion(WebProject webProject)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public void SetNextBuildHasRebuildAllFlag()
    {
        _webProject.SettingsDynamic.PersistValue(FlagName, @"true");
        _webProject.SettingsDynamic.Flush();
    }

    public bool GetNextBuildHasRebuildAllFlag() =>
        string.Equals(_webProject.SettingsDynamic.RetrieveValue(FlagName, null) as string, @"true", StringComparison.OrdinalIgnoreCase);

    public bool GetAndResetNextBuildHasRebuildAllFlag()
    {
        var result = GetNextBuildHasRebuildAllFlag();
        if (result)
        {
            _webProject.SettingsDynamic.PersistValue(FlagName, null);
            _webProject.SettingsDynamic.Flush();
        }

        return result;
    }
}
