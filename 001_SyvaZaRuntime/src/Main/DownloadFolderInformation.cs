/*
 * Describes folder downloads as pairs of a remote folder and a local target folder, read back
 * sorted by remote path.
 */
using System.Collections.Generic;

namespace SyvaZa.Runtime.Main
{
    public class DownloadFolderInformation : BaseInformation
    {
        public IList<SingleDownloadFolderInformation> Folders
        {
            get
            {
                // Sorting happens in place on every read and is ordinal, so "/Z" comes before
                // "/a"; the returned list is the stored one, not a copy.
                _folders.Sort((x, y) => string.CompareOrdinal(x.RemoteFolderPath, y.RemoteFolderPath));
                return _folders;
            }
        }

        private readonly List<SingleDownloadFolderInformation> _folders = new();
    }

    public class SingleDownloadFolderInformation
    {
        public string LocalFolderPath { get; set; }

        public string RemoteFolderPath { get; set; }
    }
}
