using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned.Content
{
	/// <summary>
	/// Displays a progress indicator for the "check orphaned file assets" wizard.
	/// 
	/// This component shows a <see cref="LoadingSpinner"/> and a short progress text while the wizard is processing.
	/// It allows other server-side code to update the informational text via <see cref="SetProgressTextAsync(string)"/>.
	/// </summary>
	public sealed class CheckOrphanedFileAssetsWizardProgressComponent : RalvenorComponentBase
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

		private string progressText = "Überprüfen…";
		private bool _modelFilled;
		private bool _insideUpdateUi;

		/// <summary>
		/// Can be called from outside the render thread; InvokeAsync moves the re-render onto the
		/// component's dispatcher.
		/// </summary>
		public Task SetProgressTextAsync(string text)
		{
			progressText = text;
			return InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Unlike the other content components this awaits the parent callback, so the flag stays
		/// set until the parent has finished.
		/// </summary>
		private async Task updateUi()
		{
			if (_insideUpdateUi == true)
			{
				return;
			}

			_insideUpdateUi = true;
			try
			{
				await NeedUpdateUi.InvokeAsync();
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
				// Awaited so the first-render lifecycle waits for the parent's refresh to
				// complete.
				await updateUi();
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
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");
			builder.OpenComponent<LoadingSpinner>(2);
			// The progress text is shown through the spinner's alternative text, so each
			// SetProgressTextAsync call replaces it.
			builder.AddComponentParameter(3, "AlternativeText", progressText);
			builder.CloseComponent();
			builder.CloseElement();
		}
	}
}
