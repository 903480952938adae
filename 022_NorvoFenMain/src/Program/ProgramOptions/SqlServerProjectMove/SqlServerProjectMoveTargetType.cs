namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove;

/// <summary>
/// Where the project's database is moved to.
/// </summary>
public enum SqlServerProjectMoveTargetType
{
	SqlCe,
	SqlServer
}
