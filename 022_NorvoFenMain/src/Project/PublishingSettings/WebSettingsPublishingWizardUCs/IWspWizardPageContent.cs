/*
 * Page content of the publishing settings wizard: it takes a publishing server and a web address
 * holder, initializes, updates the UI with optional user state, and returns a bool from
 * OnWantNext.
 */
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;

internal interface IWspWizardPageContent
{
    WebPublishingServer PublishingServer { get; set; }
    IWwwAddressHolder WwwAddressHolder { get; set; }

    void Initialize();
    void PerformUpdateUI(object? userState = null);
    bool OnWantNext();
}
