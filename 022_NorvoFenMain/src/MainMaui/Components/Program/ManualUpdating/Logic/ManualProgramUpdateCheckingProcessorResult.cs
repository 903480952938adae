/*
 * Carries the service's answer, or a not-present result after a failed call.
 */
using ServiceReferenceCheckUpdate;

namespace NorvoFen.Main.MainMaui.Components.Program.ManualUpdating.Logic;

internal sealed class ManualProgramUpdateCheckingProcessorResult
{
    public UpdatePresentCheckResult CheckResult { get; set; }
}
