/*
 * Renders the wizard's success page: a check icon with the model's success text, followed by three
 * numbered buttons for the next steps. The first two open the shop settings or article and
 * category modals. When one of those modals reports saved changes, the button marks the command
 * routing state dirty and rebuilds the edited shop. The third queues an online command for later
 * execution.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shop.UI.CategoriesAndArticles;
using NorvoFen.Main.Shop.UI.Settings;
using static NorvoFen.Main.AppHost.MainHost;

namespace NorvoFen.Main.Shop.UI.Filling.Content
{
	/// <summary>
	/// Shows the success page.
	/// </summary>
	public sealed class ShopActivateAndFillWizardSuccessComponent : NorvoFen.Main.UI.Base.RalvenorComponentBase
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

		private async Task ShowShopConfiguration()
		{
			// A null result, as well as a result without saved changes, skips the refresh below.
			ShopSettingsComponentResult result = await Modal.ShowShopSettingsComponent();

			if (result?.SavedChanges == true)
			{
				// The command state is marked dirty first, and only then is the shop rebuilt, and
				// only when it was modified.
				UICommandRoutingEngine.Current.NotifyStateDirty();
				EditShopController.BuildIfModified();
			}
		} ////	Method

		private async Task ShowShopArticles()
		{
			// The two nulls and the Manage mode open the full management view under the given
			// title.
			ShopCategoriesAndArticlesComponentResult result = await Modal.ShowShopCategoriesAndArticlesComponent
			(
				"Artikel und Kategorien",
				null,
				null,
				ShopCategoriesAndArticlesComponentMode.Manage
			);

			if (result?.SavedChanges == true)
			{
				UICommandRoutingEngine.Current.NotifyStateDirty();
				EditShopController.BuildIfModified();
			}
		} ////	Method

		private void OpenManual()
		{
			// The command goes onto the host's idle queue with a descriptive label, so it runs
			// later instead of inside the click handler.
			Instance.IdleQueueProcessor.Add
			(
				"Online-Command 'activate-onlineshop-after-wizard-read-more'.",
				() => Instance.ExecuteOnlineCommand("activate-onlineshop-after-wizard-read-more")
			);
		} ////	Method

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Every sequence number in this method is a distinct hard-coded literal. New elements
			// need new unused literals rather than computed values, or Blazor's diffing mismatches
			// nodes.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "shop-activate-success h-100");

			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "shop-activate-success__summary");
			builder.AddMarkupContent(4, "<i class=\"bi bi-check-circle text-success\"></i>");
			builder.OpenElement(5, "h3");
			// Falls back to the default text when Model or its SuccessMessage is null.
			builder.AddContent(6, Model?.SuccessMessage ?? "Shop erfolgreich eingerichtet");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(7, "div");
			builder.AddAttribute(8, "class", "shop-activate-success__actions");
			builder.AddAttribute(9, "aria-label", "Nächste Schritte");
			builder.AddMarkupContent(10, "<h4>Nächste Schritte:</h4>");

			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "class", "shop-activate-success__step");
			builder.AddMarkupContent(13, "<span>1.</span>");
			builder.OpenElement(14, "button");
			builder.AddAttribute(15, "type", "button");
			builder.AddAttribute(16, "class", "btn btn-primary");
			// EventCallback.Factory binds the handler to this component, so Blazor re-renders it
			// after the async handler completes.
			builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowShopConfiguration));
			builder.AddContent(18, "Shop konfigurieren");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(19, "div");
			builder.AddAttribute(20, "class", "shop-activate-success__step");
			builder.AddMarkupContent(21, "<span>2.</span>");
			builder.OpenElement(22, "button");
			builder.AddAttribute(23, "type", "button");
			builder.AddAttribute(24, "class", "btn btn-primary");
			builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowShopArticles));
			builder.AddContent(26, "Artikel und Kategorien einrichten");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(27, "div");
			builder.AddAttribute(28, "class", "shop-activate-success__step");
			builder.AddMarkupContent(29, "<span>3.</span>");
			builder.OpenElement(30, "button");
			builder.AddAttribute(31, "type", "button");
			builder.AddAttribute(32, "class", "btn btn-primary");
			builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenManual));
			builder.AddContent(34, "Infos im Handbuch lesen");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
		} ////	Method
	} ////	Class
}
