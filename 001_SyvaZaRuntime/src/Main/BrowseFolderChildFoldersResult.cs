/*
 * Holds the outcome of a child-folder listing as entries with a name, a path and a has-children
 * flag, read back sorted by name.
 */
using System;
using System.Collections.Generic;

namespace SyvaZa.Runtime.Main
{
    public class BrowseFolderChildFoldersResult : BaseResult
    {
        public IList<SingleBrowseFolderChildFoldersResult> Folders
        {
            get
            {
                // The sort runs in place on every read and compares by code point, so "Zeta"
                // precedes "alpha"; the live list is returned, so entries added later are sorted
                // on the next read.
                _folders.Sort((x, y) => string.CompareOrdinal(x.FolderName, y.FolderName));
                return _folders;
            }
        }

        private readonly List<SingleBrowseFolderChildFoldersResult> _folders = new();
    }

    public class SingleBrowseFolderChildFoldersResult
    {
        public string FolderName { get; set; }

        public string FolderPath { get; set; }

        public bool HasChildFolders { get; set; }
    }
}
