/*
 * Shows the wizard's failure page by handing the model's error title, error text and exception to
 * the shared error view. The lifecycle hooks only record the first non-null model and, after the
 * first render, ask the parent once through NeedUpdateUi to refresh.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned.Content
{
	/// <summary>
	/// Displays the wizard's error state. The component forwards the title, message and
	/// optional details to the reusable <see cref="WizardFinishedErrorState"/> component provided by the UI layer.
	/// </summary>
	public sealed class CheckOrphanedFileAssetsWizardFinishedErrorComponent : RalvenorComponentBase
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

		/// <summary>
		/// Guards against re-entry: if the parent's callback leads straight back here, the nested
		/// call returns at once. The finally resets the flag even when the callback throws.
		/// </summary>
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

		/// <summary>
		/// Sets a one-time flag when a model first arrives and does nothing else; a null model or
		/// later parameter sets leave it unchanged.
		/// </summary>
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
			builder.OpenComponent<WizardFinishedErrorState>(0);
			builder.AddComponentParameter(1, "Title", Model?.ErrorTitle);
			builder.AddComponentParameter(2, "DefaultTitle", "Überprüfung fehlgeschlagen");
			builder.AddComponentParameter(3, "Message", Model?.ErrorText);
			// ToString gives the exception's type, message and stack trace; with no model or no
			// exception this passes null.
			builder.AddComponentParameter(4, "Details", Model?.ProcessingException?.ToString());
			builder.CloseComponent();
		}
	}
}
