namespace NorvoFen.RuntimeBase.Data
{
    /// <summary>
    /// How the programs open project databases (SQL Server Compact): the values their connection strings
    /// take (037's ProjectDatabaseInformationSqlCe) and the interval of the programs' own flushes.
    /// </summary>
    public static class SqlCeHelper
    {
        /// <summary>Seconds after which committed changes are written to the database file ("Flush Interval").</summary>
        public static int FlushInterval { get; set; } = 1;

        /// <summary>Seconds between the flushes a program does itself while a project is open.</summary>
        public static int ManualFlushInterval { get; set; } = 60;

        /// <summary>KB the database buffers before it writes ("Max Buffer Size"); 0 keeps the provider's default.</summary>
        public static int MaxBufferSize { get; set; }
    }
}
