/*
 * Shared state of the usage wizard, read and written by its step pages: the current state (which
 * starts on the welcome page), the result to return, error details, the found rows, and the row
 * focused in the results grid.
 */
#nullable enable
using System;
using System.Collections.Generic;
using NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage.Content;

// ReSharper disable ArrangeNamespaceBody

namespace NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage;

public sealed class ShowImageAssetUsageWizardComponentModel
{
    public ShowImageAssetUsageWizardComponentStateMachineState CurrentState { get; set; }
        = ShowImageAssetUsageWizardComponentStateMachineState.WelcomePage;

    /// <summary>
    /// Get-only, so one result instance lives with the model and is filled in place.
    /// </summary>
    public ShowImageAssetUsageWizardComponentResult Result { get; } = new();

    public Exception? ProcessingException { get; set; }

    public string? ErrorTitle { get; set; }
    public string? ErrorText { get; set; }

    public List<ShowImageAssetUsageResultItemViewModel> FoundItems { get; set; } = [];

    /// <summary>
    /// Set by the results grid whenever the focused row changes.
    /// </summary>
    public ShowImageAssetUsageResultItemViewModel? SelectedItem { get; set; }
}
