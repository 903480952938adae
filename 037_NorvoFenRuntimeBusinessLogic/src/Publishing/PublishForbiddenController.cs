using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Publishing;

/// <summary>
/// Whether the maker's backend disabled the publishing of a project (a web notification result):
/// kept in the project's dynamic settings, checked before each publish.
/// </summary>
public sealed class PublishForbiddenController
{
    public const string DisabledSettingName = @"publishDisabled";
    public const string AdditionalJsonSettingName = @"publishDisabledJson";

    private readonly WebProject _project;

    public PublishForbiddenController(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    /// <summary>Stores whether publishing is disabled, with the dialog data the backend sent along.</summary>
    public void StorePublishingDisabled(bool isDisabled, string? additionalJson)
    {
        var settings = _project.SettingsDynamic;
        settings.PersistValue(DisabledSettingName, isDisabled ? "true" : "false");
        settings.PersistValue(AdditionalJsonSettingName, isDisabled ? additionalJson : null);
        settings.Flush();
    }

    public bool IsPublishingDisabled =>
        string.Equals(_project.SettingsDynamic.RetrieveValue(DisabledSettingName, null) as string, "true", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// When publishing is disabled, runs <paramref name="beforeThrow"/> and throws
    /// PublishForbiddenException.
    /// </summary>
    public void CheckThrowForbidden(Action? beforeThrow)
    {
        if (!IsPublishingDisabled) return;
        var additionalJson = _project.SettingsDynamic.RetrieveValue(AdditionalJsonSettingName, null) as string;
        beforeThrow?.Invoke();
        throw new PublishForbiddenException(@"Das Veröffentlichen dieses Projekts ist zurzeit nicht erlaubt.", additionalJson);
    }
}
