/*
 * Code-behind for the wizard's processing page, which shows a progress text and a footer text that
 * callers can replace while the import runs.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Websites.UI.Importing.Content;

public sealed partial class WebsiteImportWizardProcessingComponent : RalvenorComponentBase
{
	[Parameter] public WebsiteImportWizardComponentModel Model { get; set; } = null!;
	[Parameter] public EventCallback NeedUpdateUi { get; set; }

	[Inject] private MainFormContext Context { get; set; } = null!;

	private string progressText = "Importieren.";
	private string footerText = string.Empty;

	/// <summary>
	/// Stores both texts and re-renders through InvokeAsync, so callers outside the renderer's
	/// context can update the page.
	/// </summary>
	public Task SetProgressTextAsync(string text, string footer)
	{
		progressText = text;
		footerText = footer;
		return InvokeAsync(StateHasChanged);
	}

	private async Task updateUi()
	{
		await NeedUpdateUi.InvokeAsync();
	}
}
