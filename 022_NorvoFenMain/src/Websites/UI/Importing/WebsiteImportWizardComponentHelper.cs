/*
 * Extension that opens the import wizard as a Blazored modal, passes the load method as the
 * LoadProject parameter and waits for the dialog to close. The call runs inside
 * ModalRefCountGuard.GuardCallAsync, and the modal's ModalResult is returned unchanged.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Startup;
using NorvoFen.Main.Websites.UI.Importing.Content;
using NorvoFen.Main.Tools.GuiTools.WinForms;
using NorvoFen.Main.UI.Modals;
using System;

using Blazored.Modal.Services;
using Blazored.Modal;
using System.Threading.Tasks;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.Startup;

namespace NorvoFen.Main.Websites.UI.Importing
{
	public static class WebsiteImportWizardComponentHelper
	{
		public static async Task<ModalResult> ShowWebsiteImportWizardComponent(this IModalService modal, HighLevelLoadMethod loadProject)
		{
			var modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				// A custom layout lets the wizard component supply its own frame; the title passed
				// below is empty.
				var options = new ModalOptions { UseCustomLayout = true };
				var parameters = new ModalParameters
				                 {
					                 { "LoadProject", loadProject },
				                 };
				var modalRef = modal.Show<WebsiteImportWizardComponent>(string.Empty, parameters, options);
				var result = await modalRef.Result;
				return result;
			});
			return modalResult;
		}
	}
}
