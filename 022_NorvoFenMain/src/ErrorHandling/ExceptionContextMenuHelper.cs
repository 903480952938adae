/*
 * Shows a right-click menu for an exception stored under a link ID. ShowMenu resolves the ID
 * through MainHost, and the DevExpress builder attaches a popup with two commands to the owning
 * form. The details command queues a text view of the exception's trace message. The report
 * command sends log files for that exception on the form's UI thread. No menu appears when neither
 * the control's form nor an active form exists.
 */
using System.Drawing;
using DevExpress.XtraBars;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ErrorHandling.UI.TextView;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Properties;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.ErrorHandling;

internal static class ExceptionContextMenuHelper
{
	public static void ShowMenu(int id, System.Windows.Forms.Control? control, Point mouseLocation)
	{
		var exception = MainHost.Instance.GetExceptionForStoredLinkID(id);
		doShowExceptionDevExpress(exception, control, mouseLocation);
	}

	private static void doShowExceptionDevExpress(Exception exception, System.Windows.Forms.Control? control, Point mouseLocation)
	{
		var form = control?.FindForm() ?? MainHost.GetIntelligentActiveForm();
		if (form is not null)
		{
			// A new BarManager is built and bound to the form on every call, and the popup is
			// created on it.
			var barManager = new BarManager
			{
				AllowGlyphSkinning = true,
				Form = form,
				MenuAnimationType = AnimationType.Slide,
				ShowFullMenus = true
			};

			var contextMenu = new PopupMenu(barManager);

			var viewDetailsBarButton = new BarButtonItem(barManager, Resources.SR_MenuItem_Details);
			viewDetailsBarButton.ItemClick += (_, _) =>
			{
				TextViewComponentHelper.QueueShowTextViewComponentFromWinForms(Logger.MakeTraceMessage(exception), Resources.SR_ErrorMessage, 0, false, "Text anzeigen.");
			};
			contextMenu.AddItem(viewDetailsBarButton);

			var editInStandardEditorBarButton = new BarButtonItem(barManager, Resources.SR_MenuItem_Report);
			editInStandardEditorBarButton.ItemClick += (_, _) =>
			{
				form.InvokeOnUiThread(InvokeMode.AllowAsync, () => LogFileManager.SendLogFilesToElteVan(exception));
			};
			contextMenu.AddItem(editInStandardEditorBarButton);

			// mouseLocation is taken in the control's client coordinates, or in the form's when no
			// control was passed, and converted to screen coordinates for the popup.
			contextMenu.ShowPopup(barManager, control?.PointToScreen(mouseLocation) ?? form.PointToScreen(mouseLocation));
		}
	} 
}
