namespace NorvoFen.TaskBarBuddy.WebAccess;

/// <summary>
/// Turns the boolean checks into exceptions for callers that cannot continue offline.
/// </summary>
internal static class InternetConnectionCheckerHelper
{
	#region Methods
	
	/// <summary>
	/// Checks for internet connection.
	/// </summary>
	/// <param name="reason">Reason.</param>
	/// <param name="throwIfNoInternetConnection">Throw or just return `false`.</param>
	/// <returns>`true` if connected.</returns>
	/// <exception cref="MustHaveInternetConnectionException">If `throwIfNoInternetConnection` is `true`.</exception>
	public static bool CheckOrThrowIfNotConnected(string reason, bool throwIfNoInternetConnection = true, bool forceCheck = false)
	{
		// With the default forceCheck false, a result up to two minutes old may be returned.
		if (InternetConnectionChecker.IsConnectedToInternet(forceCheck)) return true;
		
		if (!throwIfNoInternetConnection) return false;
			
		throw new MustHaveInternetConnectionException(reason);
	}

	/// <summary>
	/// Throws the same exception type as the plain internet check, so callers cannot tell from the
	/// type which stage failed.
	/// </summary>
	public static bool CheckOrThrowZetaWebServerNotAvailable(string reason, bool throwIfNoInternetConnection = true,
		bool forceCheck = false)
	{
		if (InternetConnectionChecker.IsZetaWebServerAvailable(forceCheck)) return true;
		
		if (!throwIfNoInternetConnection) return false;
			
		throw new MustHaveInternetConnectionException(reason);
	}

	#endregion
}
