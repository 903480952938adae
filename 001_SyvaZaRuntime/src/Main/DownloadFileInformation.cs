/*
 * Describes file downloads as pairs of a remote file and a local target folder, read back sorted
 * by remote path.
 */
using System.Collections.Generic;

namespace SyvaZa.Runtime.Main
{
    public class DownloadFileInformation : BaseInformation
    {
        public IList<SingleDownloadFileInformation> Files
        {
            get
            {
                // Sorts the live list in place on each read, by ordinal comparison, so "B.txt"
                // precedes "a.txt"; callers add to the same list they read.
                _files.Sort((x, y) => string.CompareOrdinal(x.RemoteFilePath, y.RemoteFilePath));
                return _files;
            }
        }

        private readonly List<SingleDownloadFileInformation> _files = new();
    }

    public class SingleDownloadFileInformation
    {
        public string LocalFolderPath { get; set; }

        public string RemoteFilePath { get; set; }
    }
}
