using System;
using System.Threading;

namespace NorvoFen.RuntimeBase.ThreadPooling
{
    public static class ThreadingHelper
    {
        /// <summary>
        /// Waits until the event is set or the time has passed; an event that was disposed meanwhile
        /// counts as set (the work it waited for is over). True when set.
        /// </summary>
        public static bool SafeWaitOne(this ManualResetEventSlim waitEvent, int millisecondsTimeout)
        {
            if (waitEvent == null) return true;

            try
            {
                return waitEvent.Wait(millisecondsTimeout);
            }
            catch (ObjectDisposedException)
            {
                return true;
            }
        }

        /// <summary>
        /// True when the event is set (or was disposed).
        /// </summary>
        public static bool IsSignaled(this ManualResetEventSlim waitEvent)
        {
            if (waitEvent == null) return true;

            try
            {
                return waitEvent.IsSet;
            }
            catch (ObjectDisposedException)
            {
                return true;
            }
        }
    }
}
