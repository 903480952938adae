/*
 * Shows the in-progress screen of the link-check wizard as a centred loading spinner whose
 * alternative text can change while the check runs. The text starts as a fixed German message
 * meaning checking and is replaced through SetProgressText. Like the other wizard screens, it asks
 * the host to refresh through NeedUpdateUi after its first render.
 */
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.HyperLinkChecking.Content
{
	public sealed class CheckHyperLinksWizardProgressComponent : RalvenorComponentBase
	{
		private bool _modelFilled = false;
		private bool _insideUpdateUi = false;

		private string progressText = "Überprüfen…";

		[Inject]
		private MainFormContext Context { get; set; }

		[Parameter]
		public CheckHyperLinksWizardComponentModel Model { get; set; }

		[Parameter]
		public EventCallback NeedUpdateUi { get; set; }

		/// <summary>
		/// StateHasChanged is posted through InvokeAsync so that callers outside the renderer's
		/// synchronization context can still change the text.
		/// </summary>
		public void SetProgressText(string text)
		{
			progressText = text;
			InvokeAsync(StateHasChanged);
		}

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
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");

			builder.OpenComponent<LoadingSpinner>(2);
			// progressText reaches the spinner only as its AlternativeText parameter.
			builder.AddComponentParameter(3, "AlternativeText", progressText);
			builder.CloseComponent();

			builder.CloseElement();
		}
	}
}
