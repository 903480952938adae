/*
 * Request data holding a live, initially empty list of remote file paths to remove.
 */
using System.Collections.Generic;

namespace SyvaZa.Runtime.Main
{
    public class RemoveFileInformation : BaseInformation
    {
        public IList<string> RemoteFilePaths => _remoteFilePaths;

        private readonly List<string> _remoteFilePaths = new();
    }
}
