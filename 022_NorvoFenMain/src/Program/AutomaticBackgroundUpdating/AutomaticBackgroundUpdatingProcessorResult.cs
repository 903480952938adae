/*
 * Holds what one background run produced: the update-check result and the outcome of the cumulated
 * download.
 */
using NorvoFen.Main.Program.ManualUpdating.Logic;

namespace NorvoFen.Main.Program.AutomaticBackgroundUpdating
{
	internal sealed class AutomaticBackgroundUpdatingProcessorResult
	{
		public UpdatePresentCheckResult CheckResult { get; set; }

		public FinishedCumulatedUpdateInfo FinishedInfo { get; set; }
	}
}
