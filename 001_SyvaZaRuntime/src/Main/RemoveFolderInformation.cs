/*
 * Request data listing remote folders to remove, with an OnlyIfEmpty flag that is false unless
 * set.
 */
using System.Collections.Generic;

namespace SyvaZa.Runtime.Main
{
    public class RemoveFolderInformation : BaseInformation
    {
        public IList<string> RemoteFolderPaths => _remoteFolderPaths;

        public bool OnlyIfEmpty { get; set; }

        private readonly List<string> _remoteFolderPaths = new();
    }
}
