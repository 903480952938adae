namespace NorvoFen.Main.ErrorHandling;

/// <summary>
/// The user lacks the permission for an action; the host shows the message as a warning and logs nothing.
/// </summary>
[Serializable]
public sealed class PermissionException : Exception
{
	public PermissionException(string message) : base(message)
	{
	}
}
