/*
 * Renders the shop menu panel as a hand-built Blazor render tree, with buttons that open modal
 * editors, a validation wizard and exports. recalculateUpdateUI derives the visibility flags for
 * the optional buttons and columns from the project and the shop settings. It runs when parameters
 * are set, when visibility changes, when the project is loaded or closed, and after a modal
 * reports saved changes. The modal handlers that can save all funnel into
 * RefreshAfterShopModalSavedAsync, which marks command state dirty, rebuilds the shop if it was
 * modified, recomputes the flags and rerenders. The project event handlers subscribed in
 * OnInitializedAsync are removed again in Dispose.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Project.UI;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shop.UI.Settings;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Shop.UI;

public class ShopOptionsMainMenu : MainComponentRootPanelsBase, IDisposable
{
    /// <summary>
    /// Set by recalculateUpdateUI: true only when inline editing allows changes, the publisher
    /// controller exists and is idle, and the online shop is not active.
    /// </summary>
    private bool canActivateShop;
    /// <summary>
    /// True when the project is loaded, the shop settings want an online shop and the project is
    /// the shop master; the other flags below are gated on it.
    /// </summary>
    private bool isOnlineShopActive;
    /// <summary>
    /// Despite the name, this is the negation of the calculated simple-shop mode while the shop is
    /// active; it shows the legal-entities button.
    /// </summary>
    private bool hasMultipleLegalEntites;
    private bool showShopAttributes;
    /// <summary>
    /// Controls the whole administration column; it equals the loaded-and-active condition.
    /// </summary>
    private bool showShopSubAdministration;
    /// <summary>
    /// A subset of showShopSubAdministration, used for the payment and shipment buttons nested
    /// inside that column.
    /// </summary>
    private bool showSimpleShopSubAdministration;

    [Parameter]
    public EventCallback WantCloseMe { get; set; }

	[Inject]
    private MainFormContext Context { get; set; }

	/// <summary>
	/// Each access constructs a new coordinator from MainHost's current shop context, folder search
	/// context and project, so no state survives between two reads of this property.
	/// </summary>
	private ShopSettingsEditCoordinator settingsCoordinator
	{
		get
        {
            return new ShopSettingsEditCoordinator (MainHost.Instance.ShopContext, MainHost.Instance.FolderScopeSearchContext, MainHost.Instance.Project);
        }
	}

    /// <summary>
    /// Recomputes every flag field from current state without rendering; callers must trigger
    /// StateHasChanged themselves.
    /// </summary>
    private void recalculateUpdateUI()
    {
        // Runs first so that IsShopMaster and InlineEditingAllowsChanges, read below, reflect the
        // recalculated project.
        Context.Project.Recalculate();

        BuildPublishUIController cPublisherUIController = BuildPublishUIController.Instance;

        // A missing publisher controller counts as not idle, which blocks canActivateShop.
        bool tIsIdle = cPublisherUIController is not null && cPublisherUIController.IsIdle;

        // Each flag below builds its own ShopSettingsController over this context. Example: with
        // the project loaded, an online shop wanted, shop master set and simple mode calculated,
        // the shop is active, hasMultipleLegalEntites is false and both administration flags are
        // true.
        ShopContext tLocalShopContext = MainHost.Instance.ShopContext;
        WebProject tWebProject = MainHost.Instance.Project;
        // An unloaded project forces every shop flag to false except canActivateShop, which does
        // not read this value.
        bool tProjectIsLoaded = tWebProject.IsLoaded;

        // Shop are active?
        this.isOnlineShopActive = tProjectIsLoaded && new ShopSettingsController (tLocalShopContext).WantOnlineShop && Context.Project.IsShopMaster;

        // Only activate if idle, shop mode inactive and inline editing is allowed!
        this.canActivateShop = Context.Project.InlineEditingAllowsChanges & tIsIdle && !this.isOnlineShopActive;

        // Are multiple legal entites used?
        this.hasMultipleLegalEntites = tProjectIsLoaded && this.isOnlineShopActive && !new ShopSettingsController(tLocalShopContext).CalculatedUseSimpleOnlineShop;

        // Can articles attributes be managed?
        this.showShopAttributes = tProjectIsLoaded && this.isOnlineShopActive && new ShopSettingsController(tLocalShopContext).WantOnlineShopAttributes;

        // Can shop be updated?
        this.showShopSubAdministration = tProjectIsLoaded && this.isOnlineShopActive;

        // Can shop be updated in simple mode?
        this.showSimpleShopSubAdministration = this.showShopSubAdministration && new ShopSettingsController(tLocalShopContext).CalculatedUseSimpleOnlineShop;
    }

    /// <summary>
    /// Subscribes to project load and close notifications so that the flags follow project changes;
    /// Dispose removes the same handlers.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        this.Context.Communication.OnProjectLoaded.Add(OnProjectLoaded, true);
        this.Context.Communication.OnProjectClosed.Add(OnProjectClosed, true);

        await base.OnInitializedAsync();
    }

    /// <summary>
    /// The flags are recalculated before the base call, so the render that follows sees current
    /// values.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
		recalculateUpdateUI ();

        await base.OnParametersSetAsync();
    }

	/// <summary>
	/// Refreshes the flags when the panel is shown or hidden, because project state may have
	/// changed while it was not visible.
	/// </summary>
	protected override async Task OnVisibilityChanged ()
	{
		recalculateUpdateUI ();

		await base.OnVisibilityChanged ();
	}

    /// <summary>
    /// Closing is delegated to the parent through the WantCloseMe callback; the component does not
    /// hide itself.
    /// </summary>
    private async Task CloseMe()
    {
        await this.WantCloseMe.InvokeAsync();
    }

    /// <summary>
    /// Exceptions from the dashboard are reported through MainHost rather than allowed to escape
    /// the click callback.
    /// </summary>
    private async Task ExecuteShowLiveDashboard()
    {
        try
        {
            await UI.Dashboard.ShopDashboardComponentHelper.ShowShopDashboardAsync (Modal, Swal, UI.Dashboard.ShopDashboardShower.Mode.Dashboard);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException (ex);
        }
    }

    /// <summary>
    /// Opens the article and category manager. The menu refreshes only when the result reports
    /// saved changes.
    /// </summary>
    private async Task ExecuteShowArticles()
    {
        CategoriesAndArticles.ShopCategoriesAndArticlesComponentResult? result = await CategoriesAndArticles.ShopCategoriesAndArticlesComponentHelper.ShowShopCategoriesAndArticlesComponent (Modal, "Artikel und Kategorien", null, null, CategoriesAndArticles.ShopCategoriesAndArticlesComponentMode.Manage);

        // A null result and a false or null SavedChanges both compare unequal to true, so all of
        // them skip the refresh.
        if (result?.SavedChanges != true)
        {
            return;
        }

        await RefreshAfterShopModalSavedAsync();
    }

	private async Task ExecuteShowCoupons ()
	{
        // Yields once so that the click handler's task returns to the renderer before the modal is
        // awaited.
        await Task.Yield ();

        Discounts.ShopDiscountsComponentResult result = await Discounts.ShopDiscountsComponentHelper.ShowShopDiscountsComponent (Modal, "Gutscheine", null);

        if (result?.SavedChanges != true)
		{
			return;
		}

        await RefreshAfterShopModalSavedAsync ();
	}

    private async Task ExecuteShowShopSettings()
    {
        Settings.ShopSettingsComponentResult result = await UI.Settings.ShopSettingsComponentHelper.ShowShopSettingsComponent (Modal, null);

        if (result?.SavedChanges != true)
        {
            return;
        }

        await RefreshAfterShopModalSavedAsync();
    }

    private async Task ExecuteShowShopTexts()
    {
        Texts.ShopTextsComponentResult result = await UI.Texts.ShopTextsComponentHelper.ShowShopTextsComponent (Modal);

        if (result?.SavedChanges != true)
        {
            return;
        }

        await RefreshAfterShopModalSavedAsync ();
    }

    /// <summary>
    /// The validation wizard's result is not inspected, so no refresh follows it.
    /// </summary>
    private async Task ExecuteValidateShop()
    {
        await Validation.ShopValidateWizardComponentHelper.ShowShopValidateWizardComponent (Modal);
    }

    /// <summary>
    /// Exceptions are routed to MainHost.NotifyAboutException, the same as the other export and
    /// dashboard actions.
    /// </summary>
    private async Task ExecuteExportExcel()
    {
        try
        {
            await Export.ShopExportComponentHelper.ExportExcelDataAsync (Context.MainForm);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException (ex);
        }
    }

	/// <summary>
	/// Same reporting pattern as the Excel export, for the full local shop export.
	/// </summary>
	private async Task ExecuteExportAll ()
	{
		try
        {
			await Export.ShopExportComponentHelper.ExportFullLocalShopAsync (Context.MainForm);
			}
		catch (Exception ex)
			{
			MainHost.Instance.NotifyAboutException (ex);
			}
	}

    /// <summary>
    /// The button for this handler renders only while hasMultipleLegalEntites is true.
    /// </summary>
    private async Task ExecuteShowLegalEntities()
    {
        LegalEntities.ShopLegalEntitiesComponentResult result = await LegalEntities.ShopLegalEntitiesComponentHelper.ShowShopLegalEntitiesComponent (Modal, null);

        if (result?.SavedChanges != true)
        {
            return;
        }

        await RefreshAfterShopModalSavedAsync();
    }

    /// <summary>
    /// Opens the option-value editor for the "view" group and, after a save, stores the settings
    /// again with the layout-changed flag set.
    /// </summary>
    private async Task ExecuteShowLayoutOptionValues()
    {
        await Task.Yield();

        OptionValues.ShopOptionValuesComponentResult result = await OptionValues.ShopOptionValuesComponentHelper.ShowShopOptionValuesComponent (Modal, "view", "Layout");

        if (result?.SavedChanges != true)
		{
			return;
		}

        // Load and Store run on two separate coordinator instances, because each property access
        // builds a new one. The stored model is the freshly loaded settings, with
        // WereLayoutValuesChanged true and FontsChanged false.
        this.settingsCoordinator.Store(new ShopSettingsEditStoreInformation() { Model = this.settingsCoordinator.Load(), WereLayoutValuesChanged = true, FontsChanged = false});

        await RefreshAfterShopModalSavedAsync();
    }

	/// <summary>
	/// Same flow as the layout editor for the "email" group, but with no settings re-store after a
	/// save.
	/// </summary>
	private async Task ExecuteShowEmailOptionValues ()
	{
		await Task.Yield ();

        OptionValues.ShopOptionValuesComponentResult result = await OptionValues.ShopOptionValuesComponentHelper.ShowShopOptionValuesComponent (Modal, "email", "E-Mail-Server");

		if (result?.SavedChanges != true)
			{
			return;
			}

		await RefreshAfterShopModalSavedAsync ();
	}

    /// <summary>
    /// Requires the simple-mode legal entity from the loaded settings, and returns silently when
    /// there is none. The button for this handler appears only in simple mode.
    /// </summary>
    private async Task ExecuteShowPaymentMethods()
    {
        ShopLegalEntityModel tShopLegalEntityModel = this.settingsCoordinator.Load().SimpleModeLegalEntity;
        if (tShopLegalEntityModel == null)
            return;

        await Task.Yield();

        PaymentMethods.ShopPaymentMethodsComponentResult result = await UI.PaymentMethods.ShopPaymentMethodsComponentHelper.ShowShopPaymentMethodsComponent (Modal, tShopLegalEntityModel, "Zahlungsarten", null);

        if (result?.SavedChanges != true)
        {
            return;
        }

        await RefreshAfterShopModalSavedAsync();
    }

    /// <summary>
    /// Mirrors ExecuteShowPaymentMethods, but opens the shipment cost sets for the simple-mode
    /// legal entity.
    /// </summary>
    private async Task ExecuteShowShipmentCosts()
    {
        ShopLegalEntityModel tShopLegalEntityModel = this.settingsCoordinator.Load ().SimpleModeLegalEntity;
        if (tShopLegalEntityModel == null)
        {
            return;
        }

        await Task.Yield ();

        ShipmentCosts.ShopShipmentCostSetsComponentResult result = await UI.ShipmentCosts.ShopShipmentCostSetsComponentHelper.ShowShopShipmentCostSetsComponent (Modal, tShopLegalEntityModel, "Versandarten", null);

        if (result?.SavedChanges != true)
        {
            return;
        }

        await RefreshAfterShopModalSavedAsync ();
    }

	/// <summary>
	/// Opens the article attribute sets editor. The button appears only when showShopAttributes is
	/// set.
	/// </summary>
	private async Task ExecuteShowShopAttributes()
	{
        await Task.Yield();

        ArticleAttributes.ShopArticleAttributeSetsComponentResult result = await UI.ArticleAttributes.ShopArticleAttributeSetsComponentHelper.ShowShopArticleAttributeSetsComponent(Modal, "Attribute", null);

        if (result?.SavedChanges != true)
		{
			return;
		}

        await RefreshAfterShopModalSavedAsync();
    }

    /// <summary>
    /// Shared post-save path, run in order: mark routed command state dirty, rebuild the shop if it
    /// was modified, recompute the flags, then rerender through InvokeAsync so StateHasChanged runs
    /// on the renderer's dispatcher.
    /// </summary>
    private async Task RefreshAfterShopModalSavedAsync()
    {
        UICommandRoutingEngine.Current.NotifyStateDirty();
        EditShopController.BuildIfModified();
        this.recalculateUpdateUI();
        await this.InvokeAsync(StateHasChanged);
    }

	/// <summary>
	/// Emits nothing unless Visible is set. The sequence numbers are fixed constants per source
	/// position, as Blazor diffing requires, so conditional blocks keep their numbers whether or
	/// not they render. The layout is a breadcrumb followed by a grid with a Shop column, an
	/// optional administration column and an Export column.
	/// </summary>
	protected override void BuildRenderTree (RenderTreeBuilder __builder)
	{
		if (Visible)
		{
			__builder.OpenElement (0, "div");
			__builder.AddAttribute (1, "id", "zp-settings");
			__builder.OpenElement (2, "div");
			__builder.AddAttribute (3, "id", "zp-breadcrumb");
			__builder.OpenElement (4, "div");
			// The close anchor is emitted only when the base class's ShowCloseButton is set; the
			// breadcrumb label renders either way.
			if (ShowCloseButton)
			{
				__builder.OpenElement (5, "a");
				__builder.AddAttribute (6, "class", "zp-close");
				__builder.AddAttribute (7, "data-testid", "zp-main-close");
				// The lambda discards the mouse arguments and awaits CloseMe.
				__builder.AddAttribute<MouseEventArgs> (8, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, async (MouseEventArgs _) =>
				{
					await CloseMe ();
				} ));
				__builder.AddMarkupContent (9, "<i class=\"bi bi-x-lg\"></i>");
				__builder.CloseElement ();
			}
			__builder.AddMarkupContent (10, "<span>Shop</span>");
			__builder.CloseElement ();
			__builder.CloseElement ();
			__builder.AddMarkupContent (11, "\r\n\t\t");
			__builder.OpenElement (12, "div");
			__builder.AddAttribute (13, "id", "zp-content");
			__builder.AddAttribute (14, "class", "zp-scrollbar");
			__builder.OpenElement (15, "div");
			__builder.AddAttribute (16, "class", "zp-grid");
			__builder.OpenElement (17, "div");
			__builder.AddAttribute (18, "class", "zp-column");
			__builder.AddMarkupContent (19, "<p>Shop</p>\r\n\t\t\t\t\t");
			__builder.OpenElement (20, "a");
			__builder.AddAttribute (21, "class", "btn btn-primary text-start");
			__builder.AddAttribute<MouseEventArgs> (22, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteShowLiveDashboard));
			__builder.AddMarkupContent (23, "<i class=\"bi bi-speedometer2\"></i>Live-Dashboard");
			__builder.CloseElement ();
			__builder.AddMarkupContent (24, "\r\n\t\t\t\t\t");
			__builder.OpenElement (25, "a");
			__builder.AddAttribute (26, "class", "btn btn-primary text-start");
			__builder.AddAttribute (27, "data-testid", "zp-shop-menu-articles");
			__builder.AddAttribute<MouseEventArgs> (28, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteShowArticles));
			__builder.AddMarkupContent (29, "<i class=\"bi bi-tags\"></i>Artikel");
			__builder.CloseElement ();
			__builder.AddMarkupContent (30, "\r\n\t\t\t\t\t");
			__builder.OpenElement (31, "a");
			__builder.AddAttribute (32, "class", "btn btn-primary text-start");
			__builder.AddAttribute<MouseEventArgs> (33, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteShowCoupons));
			__builder.AddMarkupContent (34, "<i class=\"bi bi-receipt\"></i>Gutscheine");
			__builder.CloseElement ();
			// Conditional buttons sit inside the Shop column, between the always-present buttons.
			if (hasMultipleLegalEntites)
			{
				__builder.OpenElement (35, "a");
				__builder.AddAttribute (36, "class", "btn btn-primary text-start");
				__builder.AddAttribute<MouseEventArgs> (37, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteShowLegalEntities));
				__builder.AddMarkupContent (38, "<i class=\"bi bi-globe2\"></i>Mandanten");
				__builder.CloseElement ();
			}
			__builder.OpenElement (39, "a");
			__builder.AddAttribute (40, "class", "btn btn-primary text-start");
			__builder.AddAttribute<MouseEventArgs> (41, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteShowShopSettings));
			__builder.AddMarkupContent (42, "<i class=\"bi bi-wrench\"></i>Einstellungen");
			__builder.CloseElement ();
			__builder.AddMarkupContent (43, "\r\n\t\t\t\t\t");
			__builder.OpenElement (44, "a");
			__builder.AddAttribute (45, "class", "btn btn-primary text-start");
			__builder.AddAttribute (46, "data-testid", "zp-shop-menu-texts");
			__builder.AddAttribute<MouseEventArgs> (47, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteShowShopTexts));
			__builder.AddMarkupContent (48, "<i class=\"bi bi-layout-text-sidebar\"></i>Texte");
			__builder.CloseElement ();
			if (showShopAttributes)
			{
				__builder.OpenElement (49, "a");
				__builder.AddAttribute (50, "class", "btn btn-primary text-start");
				__builder.AddAttribute<MouseEventArgs> (51, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteShowShopAttributes));
				__builder.AddMarkupContent (52, "<i class=\"bi bi-bookmarks\"></i>Attribute");
				__builder.CloseElement ();
			}
			__builder.OpenElement (53, "a");
			__builder.AddAttribute (54, "class", "btn btn-primary text-start");
			__builder.AddAttribute<MouseEventArgs> (55, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteValidateShop));
			__builder.AddMarkupContent (56, "<i class=\"bi bi-cart-check\"></i>Shop überprüfen");
			__builder.CloseElement ();
			// Closes the Shop column opened at sequence 17.
			__builder.CloseElement ();
			// The whole administration column, with its Layout and E-Mail buttons, exists only
			// while the online shop is active and the project is loaded.
			if (showShopSubAdministration)
			{
				__builder.OpenElement (57, "div");
				__builder.AddAttribute (58, "class", "zp-column");
				__builder.AddMarkupContent (59, "<p>Verwaltung</p>\r\n\t\t\t\t\t\t");
				__builder.OpenElement (60, "a");
				__builder.AddAttribute (61, "class", "btn btn-primary text-start");
				__builder.AddAttribute (62, "data-testid", "zp-shop-menu-layout-options");
				__builder.AddAttribute<MouseEventArgs> (63, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteShowLayoutOptionValues));
				__builder.AddMarkupContent (64, "<i class=\"bi bi-layout-text-window\"></i>Layout");
				__builder.CloseElement ();
				__builder.AddMarkupContent (65, "\r\n\t\t\t\t\t\t");
				__builder.OpenElement (66, "a");
				__builder.AddAttribute (67, "class", "btn btn-primary text-start");
				__builder.AddAttribute (68, "data-testid", "zp-shop-menu-email-options");
				__builder.AddAttribute<MouseEventArgs> (69, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteShowEmailOptionValues));
				__builder.AddMarkupContent (70, "<i class=\"bi bi-envelope\"></i>E-Mail-Server");
				__builder.CloseElement ();
				// The payment and shipment buttons are nested inside the administration column and
				// additionally need simple mode.
				if (showSimpleShopSubAdministration)
				{
					__builder.OpenElement (71, "a");
					__builder.AddAttribute (72, "class", "btn btn-primary text-start");
					__builder.AddAttribute<MouseEventArgs> (73, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteShowPaymentMethods));
					__builder.AddMarkupContent (74, "<i class=\"bi bi-credit-card\"></i>Zahlungsarten");
					__builder.CloseElement ();
					__builder.AddMarkupContent (75, "\r\n\t\t\t\t\t\t\t");
					__builder.OpenElement (76, "a");
					__builder.AddAttribute (77, "class", "btn btn-primary text-start");
					__builder.AddAttribute<MouseEventArgs> (78, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteShowShipmentCosts));
					__builder.AddMarkupContent (79, "<i class=\"bi bi-truck\"></i>Versandarten");
					__builder.CloseElement ();
				}
				__builder.CloseElement ();
			}
			// The Export column is rendered regardless of shop state.
			__builder.OpenElement (80, "div");
			__builder.AddAttribute (81, "class", "zp-column");
			__builder.AddMarkupContent (82, "<p>Export</p>\r\n\t\t\t\t\t");
			__builder.OpenElement (83, "a");
			__builder.AddAttribute (84, "class", "btn btn-primary text-start");
			__builder.AddAttribute<MouseEventArgs> (85, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteExportExcel));
			__builder.AddMarkupContent (86, "<i class=\"bi bi-box-arrow-up\"></i>Excel-Export");
			__builder.CloseElement ();
			__builder.AddMarkupContent (87, "\r\n\t\t\t\t\t");
			__builder.OpenElement (88, "a");
			__builder.AddAttribute (89, "class", "btn btn-primary text-start");
			__builder.AddAttribute<MouseEventArgs> (90, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, ExecuteExportAll));
			__builder.AddMarkupContent (91, "<i class=\"bi bi-box-arrow-up\"></i>Alles exportieren");
			__builder.CloseElement ();
			// These four closes end, in order, the Export column, the grid, the zp-content div and
			// the outer zp-settings div.
			__builder.CloseElement ();
			__builder.CloseElement ();
			__builder.CloseElement ();
			__builder.CloseElement ();
		}
	}

    /// <summary>
    /// These are synchronous event handlers, so the returned task is discarded and the refresh
    /// proceeds fire-and-forget.
    /// </summary>
    private void OnProjectLoaded(object sender, EventArgs e)
    {
        _ = RecalculateAndRefreshAsync ();
    }

    private void OnProjectClosed(object sender, EventArgs e)
    {
        _ = RecalculateAndRefreshAsync ();
    }

    /// <summary>
    /// InvokeAsync makes the recalculation and the render run on the component's dispatcher,
    /// whichever thread raised the project event.
    /// </summary>
    private Task RecalculateAndRefreshAsync()
    {
        return InvokeAsync(() =>
        {
            recalculateUpdateUI();
            StateHasChanged();
        });
    }

	/// <summary>
	/// When Context was never injected, nothing was subscribed, so there is nothing to remove.
	/// </summary>
	public void Dispose ()
	{
        // Safety checks
        if (this.Context == null)
		{
			return;
		}

		// Removes the same method groups added in OnInitializedAsync, so the service no longer
		// calls back into a disposed component.
		this.Context.Communication.OnProjectLoaded.Remove (OnProjectLoaded);
		this.Context.Communication.OnProjectClosed.Remove (OnProjectClosed);
	}
}
