namespace NorvoFen.RuntimeBase.Data
{
    /// <summary>
    /// How the programs open project databases (SQL Server Compact): the values their connection strings
    /// take (037's ProjectDatabaseInformationSqlCe) and the interval of the programs' own flushes.
    /// </summary>
    public static partial class SqlCeHelper
    {
        /// <summary>Seconds after which committed changes are written to the database file ("Flush Interval").</summary>
        public static int FlushInterval { get; set; } = 1;

        /// <summary>Seconds between the flushes a program does itself while a project is open.</summary>
        public static int ManualFlushInterval { get; set; } = 60;

        /// <summary>KB the database buffers before it writes ("Max Buffer Size"); 0 keeps the provider's default.</summary>
        public static int MaxBufferSize { get; set; }

        /// <summary>Whether the provider's durability logging is on (the programs log the value with the others).</summary>
        public static bool DurabilityLoggingEnabled { get; set; }

        /// <summary>Seconds a program waits beyond the flush interval when it closes a project database.</summary>
        public static int CloseAdditionalWaitSeconds { get; set; }

        /// <summary>How often a failed flush on closing is tried again, and the pause between the tries.</summary>
        public static int CloseFlushRetryCount { get; set; }

        public static int CloseFlushRetryDelayMilliseconds { get; set; }
    }
}
