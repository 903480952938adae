namespace NorvoFen.Main.ErrorHandling;

/// <summary>
/// Ends the program: the host logs it and exits the process.
/// </summary>
[Serializable]
public sealed class ExitApplicationException : Exception
{
	public ExitApplicationException(string message) : base(message)
	{
	}
}
