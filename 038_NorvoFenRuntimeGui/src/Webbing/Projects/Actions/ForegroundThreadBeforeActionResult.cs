namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Actions;

/// <summary>
/// What the foreground step of a WebProjectSimpleActionToPerform hands on: whether the action
/// goes on, and a value (such as a chosen folder) for the background step.
/// </summary>
public class ForegroundThreadBeforeActionResult
{
	public bool Continue { get; set; } = true;

	public object Tag { get; set; }
}
