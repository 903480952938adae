/*
 * Holds the state shared by the wizard's steps: the current step, any processing error with its
 * display title and text, which link kinds to check (both on by default), and the found and
 * selected items.
 */
using System;
using System.Collections.Generic;

using NorvoFen.Main.HyperLinkChecking.Content;

namespace NorvoFen.Main.HyperLinkChecking;

public sealed class CheckHyperLinksWizardComponentModel
{
    public CheckHyperLinksWizardComponentStateMachineState CurrentState { get; set; }
    public Exception ProcessingException { get; set; }

    public string ErrorTitle { get; set; }
    public string ErrorText { get; set; }

    public bool CheckInternalHyperLinks { get; set; } = true;
    public bool CheckExternalHyperLinks { get; set; } = true;

    public List<CheckHyperLinksResultItemViewModel> FoundItems { get; set; } = [];

    public CheckHyperLinksResultItemViewModel SelectedItem { get; set; }
    /// <summary>
    /// Result has no setter, so the steps fill in this one instance rather than replacing it.
    /// </summary>
    public CheckHyperLinksWizardComponentResult Result { get; } = new();
}
