/*
 * Code-behind for the wizard's error page: it gets the shared wizard model and forwards refresh
 * requests to the parent through NeedUpdateUi without awaiting them.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Websites.UI.Importing.Content;

public sealed partial class WebsiteImportWizardFinishedErrorComponent : RalvenorComponentBase
{
	[Parameter] public WebsiteImportWizardComponentModel Model { get; set; } = null!;
	[Parameter] public EventCallback NeedUpdateUi { get; set; }

	[Inject] private MainFormContext Context { get; set; } = null!;

	private void updateUi()
	{
		_ = NeedUpdateUi.InvokeAsync();
	}
}
