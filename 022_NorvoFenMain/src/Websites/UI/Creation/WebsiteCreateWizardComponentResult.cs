/*
 * Carries the project creation result back from the wizard.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;

namespace NorvoFen.Main.Websites.UI.Creation;

public sealed class WebsiteCreateWizardComponentResult
{
    public WebProjectCreateResult? Result { get; set; }
}
