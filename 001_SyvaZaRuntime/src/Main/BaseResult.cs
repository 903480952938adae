namespace SyvaZa.Runtime.Main
{
    /// <summary>
    /// Common base for all operation results.
    /// </summary>
    public abstract class BaseResult
    {
        /// <summary>
        /// Was it cancelled
        /// </summary>
        /// <value><c>true</c> if was cancelled; otherwise, <c>false</c>.</value>
        public bool WasCancelled { get; internal set; }
    }
}
