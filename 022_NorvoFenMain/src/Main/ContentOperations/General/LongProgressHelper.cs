/*
 * Runs a worker delegate on a background worker behind a progress GUI and reports whether the work
 * was cancelled. Cancellation shows up either as an OperationCanceledException or as an exception
 * that CancelHelper recognises. Both set WasCancelled instead of propagating. Any other error is
 * logged on the worker thread, then rethrown from RunWorkerCompleted. The empty using block is the
 * whole run: the GUI object is created with the parameters and then disposed, and only after that
 * is the shared result object returned.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Main.ContentOperations.General;

internal static class LongProgressHelper
{
	public static LongProgressHelperResult Process(
		Control owner,
		Action<Cancelable> worker,
		BackgroundWorkerLongProgressCancellationMode cancellationMode
			= BackgroundWorkerLongProgressCancellationMode.None,
		bool wantShowDelay = true)
	{
		var result = new LongProgressHelperResult
		{
			WasCancelled = false
		};

		var parameters = new BackgroundWorkerLongProgressGuiParameters
		{
			OwnerForm = owner,

			Worker = (sender, _) =>
			{
				try
				{
					// The culture is applied on the worker thread, since background threads do not
					// pick up the UI thread's culture settings.
					MainHost.Instance?.ApplyCulture();
					var backgroundWorker = (BackgroundWorker)sender;
					// A null worker is skipped, so the run finishes at once and is not cancelled.
					worker?.Invoke(backgroundWorker.GetCancelable());
				}
				catch (OperationCanceledException)
				{
					result.WasCancelled = true;
				}
				catch (Exception ex) when (CancelHelper.IsOperationCanceledException(ex))
				{
					result.WasCancelled = true;
				}
				catch (Exception ex)
				{
					LogCentral.SafeLogError(ex);
					throw;
				}

				return Task.CompletedTask;
			},

			RunWorkerCompleted = (sender, args) =>
			{
				// Rethrow real errors onto the UI thread
				if (args.Error != null && !CancelHelper.IsOperationCanceledException(args.Error))
				{
					throw args.Error;
				}

				if (args.Cancelled)
				{
					result.WasCancelled = true;
				}
			},

			CancellationMode = cancellationMode
		};

		// With wantShowDelay false the delay is TimeSpan.Zero, which makes the progress UI
		// eligible to appear immediately.
		parameters.ShowIfWorksLongerThan = wantShowDelay
			? BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay
			: TimeSpan.Zero;

		using (new BackgroundWorkerLongProgressGui(parameters))
		{
		}

		return result;
	}
}

internal sealed class LongProgressHelperResult
{
	public bool WasCancelled { get; set; }
}
