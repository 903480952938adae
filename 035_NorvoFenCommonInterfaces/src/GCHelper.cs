using System;
using System.Runtime;

namespace NorvoFen.CommonInterfaces
{
    public static class GCHelper
    {
        public enum GCOptions
        {
            /// <summary>A collection the runtime may skip when it sees no gain.</summary>
            Optimized,

            /// <summary>A full, blocking collection that also compacts the large object heap.</summary>
            Forced,
        }

        /// <summary>
        /// Frees unused memory (after a project was closed or a large job ended); never throws.
        /// </summary>
        public static void SafeSimpleCollect(GCOptions options = GCOptions.Optimized)
        {
            try
            {
                if (options == GCOptions.Forced)
                {
                    GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true, true);
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
                else
                {
                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Optimized, false);
                }
            }
            catch (Exception x)
            {
                LogAndTraceHelper.LogWarn(x, @"Garbage collection failed.");
            }
        }
    }
}
