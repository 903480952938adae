namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove;

/// <summary>
/// How the connection to the SQL Server logs on.
/// </summary>
public enum SqlServerProjectMoveAuthenticationType
{
	Windows,
	SqlServer
}
