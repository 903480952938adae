/*
 * Shows the success screen of the link-check wizard: a green check icon above a fixed German
 * heading saying that all links are in order. The markup never reads the model; the component only
 * takes Model and NeedUpdateUi and, after its first render, asks the host to refresh through
 * NeedUpdateUi.
 */
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.HyperLinkChecking.Content
{
	public sealed class CheckHyperLinksWizardFinishedSuccessComponent : RalvenorComponentBase
	{
		private bool _modelFilled = false;
		private bool _insideUpdateUi = false;

		[Inject]
		private MainFormContext Context { get; set; } = default!;

		[Parameter]
		public CheckHyperLinksWizardComponentModel Model { get; set; } = default!;

		[Parameter]
		public EventCallback NeedUpdateUi { get; set; }

		private void updateUi()
		{
			if (_insideUpdateUi)
				return;

			_insideUpdateUi = true;

			try
			{
				NeedUpdateUi.InvokeAsync();
			}
			finally
			{
				_insideUpdateUi = false;
			}
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			checkFillModel();
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (firstRender)
				updateUi();
		}

		private void checkFillModel()
		{
			if (Model == null)
				return;

			if (_modelFilled)
				return;

			_modelFilled = true;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// The whole screen is added as one static markup block under sequence number 0, so no
			// element of it depends on component state.
			builder.AddMarkupContent(0,
				"<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100\">" +
				"<i class=\"display-1 text-success bi bi-check-circle\"></i>" +
				"<h3>Alle Links sind in Ordnung</h3>" +
				"</div>");
		}
	}
}
