using System;

namespace SyvaZa.Runtime.Main
{
    /// <summary>
    /// Receives the engine's log lines and upload notifications; the sender is the engine.
    /// </summary>
    public interface IPublishingEventSink
    {
        void OnLog(object sender, PublishingEventSinkLogArgs args);

        /// <summary>
        /// Raised before each file (or batch) upload starts.
        /// </summary>
        void OnStartUpload(object sender, EventArgs args);

        /// <summary>
        /// Raised while uploading; the args are a PublishingEventSinkUploadProgressArgs when the
        /// engine knows the amounts, otherwise empty.
        /// </summary>
        void OnUploadProgress(object sender, EventArgs args);

        void OnEndUpload(object sender, PublishingEventSinkEndUploadArgs args);

        /// <summary>
        /// Raised after each file of a batch.
        /// </summary>
        void OnBatchUploadProgress(object sender, EventArgs args);
    }
}
