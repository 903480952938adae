using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.Main.ProjectSending;

/// <summary>
/// Ermöglicht den Zugriff auf den "Notifyer", welcher das Logfenster aktualisieren kann.
/// </summary>
public sealed class ProjectSendingGuiNotifyInteractions
{
	/// <summary>
	/// Delegat zum Schreiben eines Statustextes in den Log-Bereich des Haupt-GUI.
	/// </summary>
	public Action<string> GuiNotifyLog { get; set; }


	/// <summary>
	/// Delegat zum Ein-/Ausschalten des Abbruchknopfes im Log-Bereich des Haupt-GUI.
	/// </summary>
	public Action<bool> EnableCancelButton { get; set; }


	/// <summary>
	/// Delegat zum Prüfen, ob ein Abbruchvorgang eingetroffen ist.
	/// </summary>
	public Func<bool> CheckCancel { get; set; }
}



/// <summary>
/// Erweiterungsmethoden für NorvoFen.Main.ProjectSending.ProjectSendingGuiNotifyInteractions.
/// </summary>
public static class ProjectSendingGuiNotifyInteractionsExtensions
{
	/// <summary>
	/// Erzeugt ein Cancelable aus den eingebetteten Funktionalitäten.
	/// </summary>
	public static Cancelable GetCancelable(this ProjectSendingGuiNotifyInteractions info)
	{


		// Reports Canceled only when CheckCancel returns true; with no info or no delegate it
		// always reports NotCanceled.
		return new Cancelable((_) =>
		{
			if (info?.CheckCancel?.Invoke() != true)
			{
				return CancelMode.NotCanceled;
			}
			return CancelMode.Canceled;
		});
	}
}
