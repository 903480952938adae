using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

public sealed partial class WebProjectSettingsPublishing
{
    /// <summary>Keeps the result of a check of the server's requirements (in the dynamic settings) and writes it.</summary>
    public void StoreServerRequirementsCheckResult(
        PublishingServerRequirementsCheckOutcome outcome,
        PublishingServerRequirementsCheckOrigin origin,
        DateTime checkedUtc,
        string? fingerprint)
    {
        WebProject.CheckThrowCanStoreSettings();
        LastServerRequirementsCheckOutcome = outcome;
        LastServerRequirementsCheckOrigin = origin;
        LastServerRequirementsCheckUtc = checkedUtc;
        LastServerRequirementsCheckFingerprint = fingerprint;
        WebProject.SettingsDynamic.Flush(false);
    }
}
