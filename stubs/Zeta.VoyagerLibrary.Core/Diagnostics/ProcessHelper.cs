// Stand-in for Zeta.VoyagerLibrary.Core.Tools.ProcessHelper of the maker's library (written from
// its callers): the processes that the current process started (its children, and theirs). The
// parent of each process is read from the system: the tool help snapshot on Windows, /proc elsewhere.
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Zeta.VoyagerLibrary.Core.Tools;

public static class ProcessHelper
{
    /// <summary>
    /// The running child processes of the current process; <paramref name="recursive"/> adds
    /// their children, and so on.
    /// </summary>
    public static Process[] GetChildProcesses(bool recursive)
    {
        var parents = readParentIds();
        var own = Process.GetCurrentProcess().Id;

        var result = new List<Process>();
        var pending = new Queue<int>();
        pending.Enqueue(own);
        var seen = new HashSet<int> { own };
        while (pending.Count > 0)
        {
            var parent = pending.Dequeue();
            foreach (var child in parents.Where(p => p.Value == parent).Select(p => p.Key))
            {
                if (!seen.Add(child)) continue;
                try
                {
                    result.Add(Process.GetProcessById(child));
                }
                catch (ArgumentException)
                {
                    // Ended in the meantime.
                    continue;
                }

                if (recursive) pending.Enqueue(child);
            }
        }

        return result.ToArray();
    }

    private static Dictionary<int, int> readParentIds()
    {
        var parents = new Dictionary<int, int>();
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
            var snapshot = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS, 0);
            if (snapshot == IntPtr.Zero || snapshot == new IntPtr(-1)) return parents;
            try
            {
                var entry = new PROCESSENTRY32 { dwSize = (uint)Marshal.SizeOf(typeof(PROCESSENTRY32)) };
                for (var ok = Process32First(snapshot, ref entry); ok; ok = Process32Next(snapshot, ref entry))
                {
                    parents[(int)entry.th32ProcessID] = (int)entry.th32ParentProcessID;
                }
            }
            finally
            {
                CloseHandle(snapshot);
            }
        }
        else if (Directory.Exists(@"/proc"))
        {
            foreach (var folder in Directory.GetDirectories(@"/proc"))
            {
                if (!int.TryParse(Path.GetFileName(folder), out var pid)) continue;
                try
                {
                    // "pid (name) state ppid ...": the name may hold spaces and parentheses.
                    var stat = File.ReadAllText(Path.Combine(folder, @"stat"));
                    var fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                    if (fields.Length > 1 && int.TryParse(fields[1], out var ppid)) parents[pid] = ppid;
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        return parents;
    }

    private const uint TH32CS_SNAPPROCESS = 0x00000002;

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct PROCESSENTRY32
    {
        public uint dwSize;
        public uint cntUsage;
        public uint th32ProcessID;
        public IntPtr th32DefaultHeapID;
        public uint th32ModuleID;
        public uint cntThreads;
        public uint th32ParentProcessID;
        public int pcPriClassBase;
        public uint dwFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string szExeFile;
    }

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern IntPtr CreateToolhelp32Snapshot(uint dwFlags, uint th32ProcessID);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "Process32FirstW")]
    private static extern bool Process32First(IntPtr hSnapshot, ref PROCESSENTRY32 lppe);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "Process32NextW")]
    private static extern bool Process32Next(IntPtr hSnapshot, ref PROCESSENTRY32 lppe);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool CloseHandle(IntPtr hObject);
}
