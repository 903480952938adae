using System;
using System.Threading;

namespace NorvoFen.RuntimeBase.Sys
{
    /// <summary>
    /// Runs an action when disposed (once), so that a using block can undo or close something.
    /// </summary>
    public sealed class GenericDisposer : IDisposable
    {
        private Action _action;

        public GenericDisposer(Action action)
        {
            _action = action;
        }

        public void Dispose()
        {
            Interlocked.Exchange(ref _action, null)?.Invoke();
        }
    }
}
