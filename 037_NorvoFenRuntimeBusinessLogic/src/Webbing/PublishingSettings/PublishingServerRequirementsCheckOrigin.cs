namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>Where the last check of the publishing server's requirements ran.</summary>
public enum PublishingServerRequirementsCheckOrigin
{
    /// <summary>With the connection test.</summary>
    ConnectionTest,
    /// <summary>The publishing wizard's connection test.</summary>
    WizardTest = ConnectionTest,

    /// <summary>On its own.</summary>
    Requirements,
    ServerRequirementsCheckComponent = Requirements,
}
