/*
 * Shows activation progress text that code outside the component can change, and forwards refresh
 * requests to the parent through the NeedUpdateUi callback.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Program.LicensingWizard.Content
{
	public sealed partial class LicensingWizardProcessingActivatingComponent : RalvenorComponentBase
	{
		[Inject]
		MainFormContext Context { get; set; }

		[Parameter]
		public LicensingWizardComponentModel Model
		{
			get;
			set;
		}

		[Parameter]
		public EventCallback NeedUpdateUi { get; set; }

		private string progressText = "Aktivieren…";

		/// <summary>
		/// The rerender is dispatched through InvokeAsync, so this may be called from any thread.
		/// The returned task lets the caller await the update.
		/// </summary>
		public Task SetProgressTextAsync(string text)
		{
			progressText = text;
			return InvokeAsync(StateHasChanged);
		}

		private async Task updateUi()
		{
			await NeedUpdateUi.InvokeAsync();
		}
	}
}
