namespace NorvoFen.Main.Tools.SqlBrowserClient
{
    /// <summary>
    /// A SQL Server instance as the SQL Server Browser service of its machine announces it.
    /// </summary>
    public sealed record SqlInstance(
        string MachineName,
        string InstanceName,
        bool IsClustered,
        string Version,
        int TcpPort,
        string NamedPipe);
}
