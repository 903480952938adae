namespace NorvoFen.RuntimeBase.ThreadPooling
{
    /// <summary>
    /// What to wait for before going on (closing a project, ending the pool).
    /// </summary>
    public enum WaitFinishedInfo
    {
        /// <summary>Do not wait.</summary>
        None,

        /// <summary>Wait until the queued and running work items of the program are done.</summary>
        MainGroup,

        /// <summary>Wait until all queued and running work items are done.</summary>
        All,
    }
}
