namespace NorvoFen.RuntimeBase.ThreadPooling
{
    /// <summary>When a queued work item is taken up.</summary>
    public enum ThreadQueueWorkItemPriority
    {
        /// <summary>In the order it was queued.</summary>
        Normal,

        /// <summary>Only when no item of normal priority waits (e.g. a background update that must not hold up other work).</summary>
        Lowest,
    }
}
