/*
 * Describes an upload of single files: each entry pairs a local file with a remote folder and a
 * relative path that serves only as its sort key, and reading Files sorts the live list by that
 * key.
 */
using System.Collections.Generic;
using System.Diagnostics;
using ZetaShortPaths;

namespace SyvaZa.Runtime.Main
{
    public sealed partial class SendFileInformation : BaseInformation
    {
        public IList<SingleSendFileInformation> Files
        {
            get
            {
                // Both keys pass through the backslash-to-forward-slash helper before
                // CompareForSorting, so entries that differ only in separator style are compared
                // alike.
                _files.Sort((x, y) => CompareForSorting(
                    ZspPathHelper.ConvertBackSlashsToForwardSlashs(x.RemoteRelativeFilePathForSorting),
                    ZspPathHelper.ConvertBackSlashsToForwardSlashs(y.RemoteRelativeFilePathForSorting)));

                return _files;
            }
        }

        private readonly List<SingleSendFileInformation> _files = new();

        public bool CompressFilesIfAvailable { get; set; } = true;
    }

    /// <summary>
    /// Shows each entry in the debugger as its local path, an arrow and its remote folder.
    /// </summary>
    [DebuggerDisplay("{LocalFilePath} → {RemoteFolderPath}")]
    public sealed class SingleSendFileInformation
    {
        public string LocalFilePath { get; set; }
        public string RemoteFolderPath { get; set; }
        public string RemoteRelativeFilePathForSorting { get; set; }
    }
}
