/*
 * Event data for a finished upload: each file's local info, remote path and int size, plus the
 * transfer's total duration.
 */
using System;
using System.IO;

namespace SyvaZa.Runtime.Main
{
    public class PublishingEventSinkEndUploadArgs : EventArgs
    {
        public OneFile[] Files { get; set; }

        public TimeSpan TransferDuration { get; set; }

        public sealed class OneFile
        {
            public FileInfo LocalFilePath { get; set; }

            public string RemoteFilePath { get; set; }

            public int FileSize { get; set; }
        }
    }
}
