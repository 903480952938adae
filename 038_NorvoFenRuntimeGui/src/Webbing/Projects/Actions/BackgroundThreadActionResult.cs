namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Actions;

/// <summary>
/// What the background step of a WebProjectSimpleActionToPerform hands to its after-step.
/// </summary>
public class BackgroundThreadActionResult
{
	public object Tag { get; set; }
}
