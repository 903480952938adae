using System;
using System.ComponentModel;

namespace NorvoFen.RuntimeBase.BackgroundThreading
{
    /// <summary>
    /// The end of a work item of <see cref="QueuingBackgroundWorkerController"/>: its result, error or
    /// cancellation as the worker reports them, and the argument it was started with.
    /// </summary>
    public sealed class ExtendedRunWorkerCompletedEventArgs : RunWorkerCompletedEventArgs
    {
        public ExtendedRunWorkerCompletedEventArgs(object result, Exception error, bool cancelled, object argument)
            : base(result, error, cancelled)
        {
            Argument = argument;
        }

        public object Argument { get; }
    }
}
