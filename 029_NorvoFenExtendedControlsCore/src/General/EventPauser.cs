/*
 * Sets a control's EventsPaused flag for the lifetime of a using block and clears it again on
 * dispose or finalization. Only a pauser that actually switched the flag from false to true clears
 * it, so nested pausers leave the outer one in charge.
 */
using System;

namespace NorvoFen.ExtendedControls.Core.General
{
    /// <summary>
    /// Pausiert die Events von Controls. Verwendung: using(new EventPauser{ctl}){ ...Aktion...}
    /// </summary>
    public sealed class EventPauser : IDisposable
    {
        /// <summary>
        /// True only when this instance set EventsPaused itself; it stays false when pause is
        /// false, the target is null, or the target was already paused.
        /// </summary>
        private readonly bool _mustUnpause;

        public EventPauser(IEventPausable pausable, bool pause = true)
        {
            if (pause)
            {
                Pausable = pausable;
                if (Pausable == null)
                {
                    _mustUnpause = false;
                }
                else
                {
                    _mustUnpause = !Pausable.EventsPaused;
                    Pausable.EventsPaused = true;
                }
            }
        }

        ~EventPauser()
        {
            GC.SuppressFinalize(this);
            doDispose();
        }

        public IEventPausable Pausable { get; }

        void IDisposable.Dispose()
        {
            doDispose();
            GC.SuppressFinalize(this);
        }

        private void doDispose()
        {
            if (Pausable != null && _mustUnpause)
            {
                Pausable.EventsPaused = false;
            }
        }
    }
}
