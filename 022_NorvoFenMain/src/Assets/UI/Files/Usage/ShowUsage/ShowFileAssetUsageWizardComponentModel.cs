/*
 * Holds the wizard's shared state: the current step, error details for the failure step, the
 * usages found, the row selected in the results grid, and a result object that is created once and
 * never replaced.
 */
#region

using System;
using System.Collections.Generic;
using NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage.Content;

#endregion

namespace NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage;

public sealed class ShowFileAssetUsageWizardComponentModel
{
    public ShowFileAssetUsageWizardComponentStateMachineState CurrentState { get; set; }

    public Exception ProcessingException { get; set; }
    public string ErrorTitle { get; set; }
    public string ErrorText { get; set; }

    public ShowFileAssetUsageWizardComponentResult Result { get; } = new();

    public List<ShowFileAssetUsageResultItemViewModel> FoundItems { get; set; } = new();

    public ShowFileAssetUsageResultItemViewModel SelectedItem { get; set; }
}
