namespace SyvaZa.Runtime.Main
{
    /// <summary>
    /// Common base for all request types passed to the engine.
    /// </summary>
    public class BaseInformation
    {
        /// <value>The local root folder path.</value>
        public string LocalRootFolderPath { get; set; }
    }
}
