using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.Shop.UI.Filling.Content
{
	/// <summary>
	/// Shows progress while the blocking shop filling step is running.
	/// </summary>
	public sealed class ShopActivateAndFillWizardProgressComponent : NorvoFen.Main.UI.Base.RalvenorComponentBase
	{
		/// <summary>
		/// Guards against re-entry while the host callback is still running, so a render triggered
		/// by it cannot call it again.
		/// </summary>
		private bool _insideUpdateUi;

		private string _progressText = "Shop wird eingerichtet…";

		/// <summary>
		/// Controller reference.
		/// </summary>
		[Inject]
		private Shell.MainWindow.Context.MainFormContext Context
														{ get; set; }

		/// <summary>
		/// Model reference.
		/// </summary>
		[Parameter]
		public ShopActivateAndFillWizardComponentModel Model
														{ get; set; }

		/// <summary>
		/// NeedUpdateUi callback.
		/// </summary>
		[Parameter]
		public EventCallback NeedUpdateUi
														{ get; set; }

		/// <summary>
		/// Updates the progress text from background code.
		/// </summary>
		public Task SetProgressTextAsync(string text)
		{
			// Background code may call this off the renderer's thread, so the re-render is
			// marshalled through InvokeAsync.
			_progressText = text;

			return InvokeAsync(StateHasChanged);
		} ////	Method

		private async Task updateUi()
		{
			if (_insideUpdateUi)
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
		} ////	Method

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			// The host is told only once, after the first render, that the progress page is on
			// screen.
			if (firstRender)
			{
				await updateUi();
			}
		} ////	Method

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");
			builder.OpenComponent<NorvoFen.Main.UI.Shared.LoadingSpinner>(2);
			builder.AddComponentParameter(3, "AlternativeText", _progressText);
			builder.CloseComponent();
			builder.CloseElement();
		} ////	Method
	} ////	Class
}
