namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove;

/// <summary>
/// The pages of the wizard that moves a project between SQL Server Compact and SQL Server, in their order.
/// </summary>
public enum SqlServerProjectMoveWizardComponentStateMachineState
{
	WelcomePage,
	Connection,
	NewDatabase,
	Processing,
	FinishedSuccess,
	FinishedError,
	UserCancelled
}
