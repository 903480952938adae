/*
 * Describes folder uploads as local-to-remote folder pairs, read back sorted ordinally by remote
 * path, plus an OverwriteExisting flag that starts as true.
 */
using System.Collections.Generic;

namespace SyvaZa.Runtime.Main
{
    public class SendFolderInformation : BaseInformation
    {
        private readonly List<SingleSendFolderInformation> _folders = new();

        public SendFolderInformation()
        {
            // Set in the constructor, so every new instance starts with overwriting on; a caller
            // who wants otherwise must clear it after construction.
            OverwriteExisting = true;
        }

        /// <summary>
        /// Ha false, akkor itt felülírásról nem lesz szó.
        /// </summary>
        /// <value><c>true</c> if overwrite existing; otherwise, <c>false</c>.</value>
        public bool OverwriteExisting { get; set; }

        public IList<SingleSendFolderInformation> Folders
        {
            get
            {
                // An in-place ordinal sort on each read, so "/Web" precedes "/api"; the stored
                // list itself is returned for callers to fill.
                _folders.Sort((x, y) => string.CompareOrdinal(x.RemoteFolderPath, y.RemoteFolderPath));
                return _folders;
            }
        }
    }

    public class SingleSendFolderInformation
    {
        public string LocalFolderPath { get; set; }

        public string RemoteFolderPath { get; set; }
    }
}
