using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SyvaZa.Runtime.Helper
{
    /// <summary>
    /// Logs on to a network share (e.g. \\server\share) with other credentials, and drops that
    /// logon again on Restore. Uses the Windows networking API; other systems have none.
    /// </summary>
    internal class NetworkConnection
    {
        private string? _connectedRemoteName;

        public void Use(string remoteName, string userName, string password)
        {
            Restore();

            if (string.IsNullOrEmpty(remoteName))
            {
                return;
            }

            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                throw new PlatformNotSupportedException("Logging on to a network share needs Windows.");
            }

            var resource = new NetResource
            {
                Type = ResourceTypeDisk,
                RemoteName = remoteName.TrimEnd('\\')
            };

            var result = WNetAddConnection2(resource, password, userName, 0);
            if (result != 0)
            {
                throw new Win32Exception(result);
            }

            _connectedRemoteName = resource.RemoteName;
        }

        public void Restore()
        {
            var remoteName = _connectedRemoteName;
            if (remoteName == null)
            {
                return;
            }

            _connectedRemoteName = null;
            WNetCancelConnection2(remoteName, 0, true);
        }

        private const int ResourceTypeDisk = 1;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NetResource
        {
            public int Scope;
            public int Type;
            public int DisplayType;
            public int Usage;
            public string? LocalName;
            public string? RemoteName;
            public string? Comment;
            public string? Provider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(NetResource netResource, string password, string userName, int flags);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetCancelConnection2(string name, int flags, bool force);
    }
}
