namespace NorvoFen.RuntimeBase.Logging
{
    /// <summary>
    /// Receives the progress text of a long-running job (build, publish, import) and lets the job
    /// check whether it is asked to stop.
    /// </summary>
    public interface IProgressLogTarget
    {
        /// <summary>
        /// Throws when the user or the program asked the running job to stop.
        /// </summary>
        void CheckAsyncStopProcessing();

        void SetProgressText(string text);

        /// <summary>
        /// The text shown when the job has completed.
        /// </summary>
        void SetCompleteProgressText(string text);

        IProgressLogTargetUser User { get; set; }
    }
}
