namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>The result of the last check of the publishing server's requirements.</summary>
public enum PublishingServerRequirementsCheckOutcome
{
    Ok,
    Success = Ok,
    Successful = Ok,
    Warning,
    Failed,
}
