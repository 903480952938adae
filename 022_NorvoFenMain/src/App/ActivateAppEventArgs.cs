/*
 * Event data for an application activation change: whether the app was activated, plus a thread
 * ID.
 */
namespace NorvoFen.Main.App;

public sealed class ActivateAppEventArgs : EventArgs
{
	public ActivateAppEventArgs(bool activated, int threadID)
	{
		this.Activated = activated;
		this.ThreadID = threadID;
	}

	public bool Activated { get; }

	public int ThreadID { get; }
}
