using System;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;

namespace NorvoFen.Main.Main.MainWindow.Core
{
	public partial class MainForm
	{
		/// <summary>
		/// The program's dialogs (backups, reminders) are components of the main page: they open over
		/// its modal service, after the current UI work (idle queue).
		/// </summary>
		private static void showOnMainPage(string description, Func<IModalService, Task> show) =>
			runOnMainPage(description, main => show(main.Modal));

		/// <summary>
		/// Work that needs the main page itself (its modal service, its toasts) runs the same way.
		/// </summary>
		private static void runOnMainPage(string description, Func<MainIndex, Task> run)
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync(description, async () =>
			{
				var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
				if (mainForm == null) return;

				await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
					new AsyncActionMessageFromWinFormsModel
					{
						Description = description,
						Action = async (MainIndex main) => await run(main)
					});
			});
		}
	}
}
