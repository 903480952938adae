/*
 * Runs a worker delegate under a BackgroundWorkerLongProgressGui and reports whether the run was
 * cancelled. The worker wrapper applies the application culture on the background thread and hands
 * the delegate a Cancelable taken from the BackgroundWorker. It sets the flag on cancellation
 * exceptions, and logs and rethrows any other exception. The completion handler rethrows errors
 * that are not cancellations and also sets the flag when the worker reports itself cancelled. The
 * result object is shared by both closures and returned after the progress GUI is disposed.
 */
using System.Windows.Forms;
using System.ComponentModel;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeGui.Progress;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.Main.MainMaui.ContentOperations.General;

/// <summary>
/// Helper for when to show the dialog for long progress.
/// </summary>
internal static class LongProgressHelper
{
    /// <summary>
    /// Calls the callback by showing a dialog for long progress.
    /// </summary>
    /// <param name="worker">The worker.</param>
    /// <param name="owner">the parent window</param>
    /// <param name="cancellationMode">What can be cancelled</param>
    public static LongProgressHelperResult Process(Control? owner, Action<Cancelable?> worker, BackgroundWorkerLongProgressCancellationMode cancellationMode = BackgroundWorkerLongProgressCancellationMode.None, bool wantShowDelay = true)
    {
        var result = new LongProgressHelperResult()
        {
            WasCancelled = false
        };
        var parameters = new BackgroundWorkerLongProgressGuiParameters()
        {
            OwnerForm = owner,
            Worker = (sender, _) =>
            {
                try
                {
                    // The culture is applied inside the worker because it runs on a background
                    // thread.
                    MainHost.Instance.ApplyCulture();
                    var backgroundWorker = (BackgroundWorker)sender;
                    worker?.Invoke(backgroundWorker.GetCancelable());
                }
                catch (OperationCanceledException)
                {
                    result.WasCancelled = true;
                } 
                catch (Exception ex) when (CommonInterfaces.CancelHelper.IsOperationCanceledException(ex))
                {
                    result.WasCancelled = true;
                }
                catch (Exception ex)
                {
                    LogAndTraceHelper.LogError(ex);
                    throw;
                }
                return Task.CompletedTask;
            },
            RunWorkerCompleted = (_, args) =>
            {
                // Cancellation errors are not rethrown here. A cancelled run only sets
                // WasCancelled.
                if (args.Error != null && !CommonInterfaces.CancelHelper.IsOperationCanceledException(args.Error))
                {
                    throw args.Error;
                }
                else if (args.Cancelled)
                {
                    result.WasCancelled = true;
                }
            },
            CancellationMode = cancellationMode
        };
        // With the delay, the dialog appears only if the work runs longer than DefaultShowDelay. A
        // zero threshold shows it at once.
        if (wantShowDelay)
        {
            parameters.ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay;
        }
        else
        {
            parameters.ShowIfWorksLongerThan = TimeSpan.Zero;
        }
        using var d = new BackgroundWorkerLongProgressGui(parameters);

        return result;
    }
}
