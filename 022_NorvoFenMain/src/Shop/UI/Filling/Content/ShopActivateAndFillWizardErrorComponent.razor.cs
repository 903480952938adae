/*
 * Renders the wizard's error page by handing the model's error title, message and details to the
 * shared WizardFinishedErrorState component, together with a fixed default title. The
 * null-conditional reads pass nulls instead of throwing when no Model is set.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.Shop.UI.Filling.Content
{
	/// <summary>
	/// Shows the processing error page.
	/// </summary>
	public sealed class ShopActivateAndFillWizardErrorComponent : NorvoFen.Main.UI.Base.RalvenorComponentBase
	{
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

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<NorvoFen.Main.UI.Shared.WizardFinishedErrorState>(0);
			// The sequence numbers 0 to 4 are fixed literals, which Blazor's render-tree diffing
			// relies on to match parameters between renders.
			builder.AddComponentParameter(1, "Title", Model?.ProcessingErrorTitle);
			builder.AddComponentParameter(2, "DefaultTitle", "Shop-Einrichtung fehlgeschlagen");
			builder.AddComponentParameter(3, "Message", Model?.ProcessingErrorText);
			builder.AddComponentParameter(4, "Details", Model?.ProcessingErrorDetails);
			builder.CloseComponent();
		} ////	Method
	} ////	Class
}
