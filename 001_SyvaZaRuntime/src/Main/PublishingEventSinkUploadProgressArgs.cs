using System;

namespace SyvaZa.Runtime.Main
{
    /// <summary>
    /// Upload progress with the amounts processed so far.
    /// </summary>
    public class PublishingEventSinkUploadProgressArgs : EventArgs
    {
        public PublishingUploadProgressPhase Phase { get; set; }

        public long ProcessedBytes { get; set; }

        public long TotalBytes { get; set; }

        public int ProcessedFiles { get; set; }

        public int TotalFiles { get; set; }
    }

    public enum PublishingUploadProgressPhase
    {
        PreparingPackage,
        UploadingPackage,
        UploadingFile,
        ProcessingOnServer
    }
}
