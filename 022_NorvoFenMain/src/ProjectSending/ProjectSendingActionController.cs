using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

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

	/// <summary>
	/// Sends the open project (<paramref name="project"/>, the one the send dialog packs) from a menu action: checks
	/// the connection, then shows the send dialog.
	/// </summary>
	public static void SendProject(WebProject project, bool allowReceiverChange, bool isFromManualAction)
	{
		CheckInternetConnected();

		using var form = new SendProjectForm { AllowReceiverChange = allowReceiverChange, IsFromManualAction = isFromManualAction };
		form.Initialize(null, null);
		form.ShowDialog(MainHost.GetIntelligentActiveForm());
	}
}
