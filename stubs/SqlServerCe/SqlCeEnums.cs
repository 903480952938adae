// Stand-in for SQL Server Compact's option enums of SqlCeEngine.
namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        DeleteCorruptedRows = 0,
        RecoverCorruptedRows = 1,
        RecoverAllPossibleRows = 2,
        RecoverAllOrFail = 3
    }

    public enum VerifyOption
    {
        Default = 0,
        Enhanced = 1
    }
}
