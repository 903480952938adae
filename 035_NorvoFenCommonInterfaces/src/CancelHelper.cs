using System;
using System.ComponentModel;
using System.Threading;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.CommonInterfaces
{
    /// <summary>
    /// Stops a long operation when it was asked to stop: through a Cancelable, a cancellation token
    /// or the background worker it runs on. Stopping is an OperationCanceledException, which the
    /// callers tell from real errors with IsOperationCanceledException.
    /// </summary>
    public static class CancelHelper
    {
        /// <summary>
        /// Throws OperationCanceledException when the cancelable says cancel; userState tells what
        /// the operation is doing. Without a cancelable nothing happens.
        /// </summary>
        public static void CheckThrowCancel(Cancelable cancelable, object userState = null)
        {
            cancelable?.CheckThrowCancel(userState);
        }

        /// <summary>
        /// Throws OperationCanceledException when the background worker was asked to cancel.
        /// </summary>
        public static void CheckThrowCancel(this BackgroundWorker backgroundWorker)
        {
            if (backgroundWorker is { WorkerSupportsCancellation: true, CancellationPending: true })
            {
                throw new OperationCanceledException(@"Operation canceled.");
            }
        }

        public static Cancelable ToCancelable(this CancellationToken cancellationToken)
        {
            return new Cancelable(cancellationToken);
        }

        /// <summary>
        /// True when the exception, or one it wraps, tells that the operation was canceled.
        /// </summary>
        public static bool IsOperationCanceledException(this Exception exception)
        {
            for (var x = exception; x != null; x = x.InnerException)
            {
                if (x is OperationCanceledException) return true;

                if (x is AggregateException aggregate)
                {
                    foreach (var inner in aggregate.InnerExceptions)
                    {
                        if (inner.IsOperationCanceledException()) return true;
                    }
                }
            }

            return false;
        }
    }
}
