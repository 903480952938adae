using System;

namespace SyvaZa.Runtime.Main
{
    /// <summary>
    /// Upload failure that reports which files were already sent before the error.
    /// </summary>
    [Serializable]
    public class SendFileException : Exception
    {
        /// <summary>
        /// Már feltöltött fájlok, feltöltési sorrendben, relatív / server-side útvonalakkal.
        /// </summary>
        public string[] AlreadyProcessedFiles { get; }

        /// <summary>
        /// Reuses the inner exception's message, so innerException must not be null.
        /// </summary>
        public SendFileException(string[] alreadyProcessedFiles, Exception innerException)
            : base(innerException.Message, innerException)
        {
            AlreadyProcessedFiles = alreadyProcessedFiles;
        }
    }
}
