/*
 * Shows the failure screen of the link-check wizard: a heading, a red cross icon and the error
 * text taken from the shared model. When no error title is set, a fixed German heading meaning
 * that the link check failed is used instead. After the first render it asks the host to refresh
 * through NeedUpdateUi.
 */
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.HyperLinkChecking.Content
{
	public sealed class CheckHyperLinksWizardFinishedErrorComponent : RalvenorComponentBase
	{
		private bool _modelFilled = false;
		private bool _insideUpdateUi = false;

		[Inject]
		private MainFormContext Context { get; set; }

		[Parameter]
		public CheckHyperLinksWizardComponentModel Model { get; set; }

		[Parameter]
		public EventCallback NeedUpdateUi { get; set; }

		private void updateUi()
		{
			// Stops re-entry while the callback is still running synchronously; the finally block
			// clears the flag even when the invoke throws.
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
			// Model can still be null before parameters arrive, so both values are read
			// null-conditionally; a null ErrorText renders as an empty heading.
			var title = string.IsNullOrEmpty(Model?.ErrorTitle) ? "Linkprüfung fehlgeschlagen" : Model.ErrorTitle;

			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100");

			builder.OpenElement(2, "h3");
			builder.AddContent(3, title);
			builder.CloseElement();

			builder.AddMarkupContent(4, "<i class=\"display-1 text-danger bi bi-x-circle\"></i>");

			builder.OpenElement(5, "h3");
			builder.AddContent(6, Model?.ErrorText);
			builder.CloseElement();

			builder.CloseElement();
		}
	}
}
