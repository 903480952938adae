namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Loading;

/// <summary>
/// Whether the maker's backend disabled the loading of a project (a web notification result):
/// kept in the project's dynamic settings, checked after each load.
/// </summary>
public sealed class ProjectLoadForbiddenController
{
    public const string DisabledSettingName = @"projectLoadDisabled";
    public const string AdditionalJsonSettingName = @"projectLoadDisabledJson";

    private readonly WebProject _project;

    public ProjectLoadForbiddenController(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    /// <summary>Stores whether loading is disabled, with the dialog data the backend sent along.</summary>
    public void StoreProjectLoadDisabled(bool isDisabled, string? additionalJson)
    {
        var settings = _project.SettingsDynamic;
        settings.PersistValue(DisabledSettingName, isDisabled ? "true" : "false");
        settings.PersistValue(AdditionalJsonSettingName, isDisabled ? additionalJson : null);
        settings.Flush();
    }

    public bool IsProjectLoadDisabled =>
        string.Equals(_project.SettingsDynamic.RetrieveValue(DisabledSettingName, null) as string, "true", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// When loading is disabled, runs <paramref name="beforeThrow"/> (which unloads the project)
    /// and throws ProjectLoadForbiddenException.
    /// </summary>
    public void CheckThrowForbidden(Action? beforeThrow)
    {
        if (!IsProjectLoadDisabled) return;
        var additionalJson = _project.SettingsDynamic.RetrieveValue(AdditionalJsonSettingName, null) as string;
        var folder = _project.BaseFolderPath?.FullName;
        beforeThrow?.Invoke();
        throw new ProjectLoadForbiddenException($"Das Laden des Projekts „{folder}“ ist zurzeit nicht erlaubt.", additionalJson);
    }
}

public sealed class ProjectLoadForbiddenException : Exception
{
    public ProjectLoadForbiddenException(string message, string? additionalJson) : base(message)
    {
        AdditionalJson = additionalJson;
    }

    /// <summary>The dialog data the backend sent when it disabled the loading; null for none.</summary>
    public string? AdditionalJson { get; }
}
