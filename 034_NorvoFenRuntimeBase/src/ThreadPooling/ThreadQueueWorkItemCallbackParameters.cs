namespace NorvoFen.RuntimeBase.ThreadPooling
{
    /// <summary>
    /// Handed to a queued work item when it runs.
    /// </summary>
    public sealed class ThreadQueueWorkItemCallbackParameters
    {
        internal ThreadQueueWorkItemCallbackParameters(string description)
        {
            Description = description;
        }

        /// <summary>
        /// The description the work item was queued with, as it shows in the log.
        /// </summary>
        public string Description { get; }
    }
}
