/*
 * Takes the shared wizard model and a parent refresh callback as parameters and injects the main
 * form context. updateUi passes a refresh request to the parent without awaiting it.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Program.LicensingWizard.Content
{
	public sealed partial class LicensingWizardFinishedErrorComponent : RalvenorComponentBase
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

		private void updateUi()
		{
			NeedUpdateUi.InvokeAsync();
		}
	}
}
