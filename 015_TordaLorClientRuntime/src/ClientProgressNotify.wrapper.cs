namespace TordaLor.ClientRuntime;

/// <summary>
/// Delegate zur Abbruchprüfung.
/// </summary>
public delegate bool ClientProgressNotify();

/// <summary>
/// Zusätzlicher Adapter ohne Namenskollision zum vorhandenen <see cref="ClientProgressNotify"/>-Delegate.
/// </summary>
public class ClientProgressNotifyWrapper : IClientProgressNotify
{
	private readonly ClientProgressNotify _handler;

	/// <summary>
	/// Initialisiert eine neue Instanz.
	/// </summary>
	/// <param name="handler">Abbruchprüfung.</param>
	public ClientProgressNotifyWrapper(ClientProgressNotify handler)
	{
		// Rejecting null here guarantees WantCancel never calls through a null delegate later.
		if (handler == null)
			throw new ArgumentNullException(nameof(handler));

		_handler = handler;
	}

	/// <summary>
	/// Every read of WantCancel invokes the handler again. The result is not cached, so the
	/// delegate runs on each poll and may block.
	/// </summary>
	bool IClientProgressNotify.WantCancel => _handler.Invoke();
}
