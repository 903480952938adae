namespace NorvoFen.RuntimeBase.ThreadPooling
{
    /// <summary>
    /// Called after a piece of work that was handed to the thread pool has run.
    /// </summary>
    public delegate void ThreadQueuePostExecuteCallback(ThreadQueueWorkItemCallbackParameters parameters);
}
