/*
 * Wraps the cumulated update outcome, which the processor sets from Perform's return value.
 */
using NorvoFen.Main.Updating.Cumulated;

namespace NorvoFen.Main.MainMaui.Components.Program.ManualUpdating.Logic;

public sealed class ManualCumulatedUpdateCheckingProcessorResult
{
    public FinishedCumulatedUpdateInfo FinishedInfo { get; set; }
}
