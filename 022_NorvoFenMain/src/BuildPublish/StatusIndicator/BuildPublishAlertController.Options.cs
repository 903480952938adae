namespace NorvoFen.Main.BuildPublish.StatusIndicator;

/// <summary>The actions of the program options on the build and publish alerts.</summary>
public sealed partial class BuildPublishAlertController
{
    /// <summary>
    /// What the user switched off is shown again: the optional build and publish toasts (the only
    /// dismissal that is stored).
    /// </summary>
    public void DeleteAllPersistedDismisses()
    {
        ShowOptionalBuildPublishToasts = true;
    }

    /// <summary>Shows a sample toast, to check how alerts look (a diagnostic of the options).</summary>
    public void ShowDummyAlert()
    {
        doShowAlertControl(new AlertInformation
        {
            Kind = BuildPublishAlertKind.BeforeGeneratePreview,
            Text = "Dies ist ein Beispiel für eine Meldung beim Erzeugen und Veröffentlichen.",
            CanDismiss = true,
        });
    }
}
