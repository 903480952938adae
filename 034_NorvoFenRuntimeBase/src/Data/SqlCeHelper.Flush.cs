using NorvoFen.Data.Abstract;

namespace NorvoFen.RuntimeBase.Data
{
    public static partial class SqlCeHelper
    {
        private static readonly object FlushLock = new();
        private static DateTime _lastManualFlushUtc = DateTime.UtcNow;

        /// <summary>
        /// Called regularly while a project is open (e.g. when the program is idle): writes the database's committed
        /// changes to its file once <see cref="ManualFlushInterval"/> seconds have passed since the last such flush.
        /// </summary>
        public static void CheckRegularilyFlush(IDataQuerier? querier)
        {
            if (querier == null) return;
            lock (FlushLock)
            {
                if ((DateTime.UtcNow - _lastManualFlushUtc).TotalSeconds < ManualFlushInterval) return;
                _lastManualFlushUtc = DateTime.UtcNow;
            }
            querier.FlushDatabase();
        }
    }
}
