/*
 * Holds the wizard's state: the current step, the steps visited, error details, the chosen
 * template, the new website name and the creation results.
 */
using NorvoFen.Main.Websites.UI.Creation.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

namespace NorvoFen.Main.Websites.UI.Creation;

public sealed class WebsiteCreateWizardComponentModel
{
    private WebsiteCreateWizardComponentStateMachineState currentState;

    public WebsiteCreateWizardComponentStateMachineState CurrentState
    {
        get { return currentState; }
        set
        {
            currentState = value;
            // Every state that is set is recorded, and the HashSet ignores states already present.
            // Mounted starts with WelcomePage and never shrinks.
            Mounted.Add(currentState);
        }
    }

    public HashSet<WebsiteCreateWizardComponentStateMachineState> Mounted { get; } = [WebsiteCreateWizardComponentStateMachineState.WelcomePage];

    public bool ProcessingError { get; set; }

    public string? ProcessingErrorTitle { get; set; }

    public string? ProcessingErrorText { get; set; }

    public Exception? ProcessingErrorException { get; set; }
    public WebsiteCreateWizardComponentResult Result { get; } = new();
    public ProjectTemplate? ProjectTemplate { get; set; }

    public string? NewWebsiteName { get; set; }
    public WebsiteCreateHighLevelManager.CreateResult? CreateResult { get; set; }
}
