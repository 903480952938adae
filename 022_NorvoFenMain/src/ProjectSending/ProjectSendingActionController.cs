using NorvoFen.Main.WebAccess;

namespace NorvoFen.Main.ProjectSending;

/// <summary>
/// Checks run before a project is sent.
/// </summary>
internal static class ProjectSendingActionController
{
	/// <summary>
	/// Diese Methode sollte von einer sendenden Action ausgeführt werden,
	/// wenn der Benutzer Optionen zum Senden gewählt hat. Diese Methode
	/// prüft, ob eine gültige Internetverbindung zum Webserver des Herstellers
	/// besteht.
	/// </summary>
	public static void CheckInternetConnected()
	{


		// Throws if the manufacturer's web server cannot be reached, so sending stops before any
		// backup or zip work is done.
		InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable("Für das Senden Ihres Projekts müssen Sie mit dem Internet verbunden sein.", true, false);
	}
}
