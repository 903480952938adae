// Part of the SQL Server Compact stand-in: under Mono, loads the SQLite library (libe_sqlite3.so) from
// the program's folder before first use, so that it is found even when the assemblies run from a
// shadow copy (as test runners do) where the library was not copied along.
using System.IO;
using System.Runtime.InteropServices;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeNative
    {
        private const int RtldNow = 2;
        private const int RtldGlobal = 0x100;

        private static readonly object Sync = new object();
        private static bool _loaded;

        public static void EnsureLoaded()
        {
            lock (Sync)
            {
                if (_loaded)
                {
                    return;
                }

                _loaded = true;
                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libe_sqlite3.so");
                if (Type.GetType("Mono.Runtime") == null || !File.Exists(path))
                {
                    return;
                }

                // The library's soname is libe_sqlite3.so, so the provider's later load by that
                // name finds this already loaded copy.
                try
                {
                    dlopen(path, RtldNow | RtldGlobal);
                }
                catch (DllNotFoundException)
                {
                }
                catch (EntryPointNotFoundException)
                {
                }
            }
        }

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);
    }
}
