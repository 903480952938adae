/*
 * Shows a fixed success message with a check icon for the case where the check found no
 * unreferenced files. The model is accepted and its first non-null arrival recorded, but the
 * markup does not use it. After the first render it asks the parent once through NeedUpdateUi to
 * refresh, guarded against re-entry.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned.Content
{
	public sealed class CheckOrphanedFileAssetsWizardFinishedSuccessComponent : RalvenorComponentBase
	{
		[Parameter]
		public CheckOrphanedFileAssetsWizardComponentModel Model
		{
			get; set;
		}

		[Parameter]
		public EventCallback NeedUpdateUi
		{
			get; set;
		}

		[Inject]
		private MainFormContext Context { get; set; }

		private bool _modelFilled;
		private bool _insideUpdateUi;

		private void updateUi()
		{
			if (_insideUpdateUi == true)
			{
				return;
			}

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

			if (firstRender == true)
			{
				updateUi();
			}
		}

		private void checkFillModel()
		{
			if (Model == null)
			{
				return;
			}

			if (_modelFilled == true)
			{
				return;
			}

			_modelFilled = true;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// AddMarkupContent inserts the string as raw HTML in a single frame, so the whole page
			// is static.
			builder.AddMarkupContent(0,
				"<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100\">" +
				"<i class=\"display-1 text-success bi bi-check-circle\"></i>\r\n\t" +
				"<h3>Es gibt keine unreferenzierten Dateien. Alle Dateien sind in Verwendung.</h3></div>");
		}
	}
}
