using System.Net;

namespace TordaLor.ClientRuntime;

/// <summary>
/// Repräsentiert eine technische Ausnahme beim Datenaustausch mit dem Hosting-Server.
/// </summary>
internal sealed class HostingServiceException : Exception
{
	/// <summary>
	/// Initialisiert eine neue Ausnahme.
	/// </summary>
	/// <param name="message">Fehlermeldung.</param>
	/// <param name="statusCode">HTTP-Statuscode.</param>
	/// <param name="innerException">Innere Ausnahme.</param>
	/// <param name="errorCode">Optionaler Webserver-Fehlercode.</param>
	public HostingServiceException(string message, HttpStatusCode? statusCode = null, Exception innerException = null, string errorCode = null)
		: base(message, innerException)
	{
		// Both values stay null when the caller omits them. Handlers must not assume a status code
		// or server error code exists just because this exception was thrown.
		StatusCode = statusCode;
		ErrorCode = errorCode;
	}

	/// <summary>
	/// Ruft den HTTP-Statuscode ab.
	/// </summary>
	public HttpStatusCode? StatusCode { get; }

	/// <summary>
	/// Ruft optional den vom Webserver gelieferten Fehlercode ab.
	/// </summary>
	public string ErrorCode { get; }
}
