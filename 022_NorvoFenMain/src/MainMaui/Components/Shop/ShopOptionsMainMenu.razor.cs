/*
 * Renders the shop menu panel: a breadcrumb with a close icon, then a shop column and an export
 * column of buttons. Each button queues one EditShopController call on the host's idle queue, with
 * the main form as owner. recalculateUpdateUI derives flags from the project and the shop
 * settings. These flags decide whether the legal-entities and attributes buttons appear. The flags
 * are recomputed on every parameter set and visibility change, and on project load or close. The
 * load and close handlers are added in OnInitializedAsync and removed in Dispose. Nothing renders
 * while Visible is false.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Project;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Shop;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
namespace NorvoFen.Main.MainMaui.Components.Shop;

public class ShopOptionsMainMenu : MainComponentRootPanelsBase, IDisposable
{
#pragma warning disable CS0169, CS0649, CS0108, CA1051, BL0007
    private bool canActivateShop;
    /// <summary>
    /// True only when a project is loaded, the settings want an online shop, and the project is the
    /// shop master; both flags below require it.
    /// </summary>
    private bool isOnlineShopActive;
    /// <summary>
    /// Shows the legal-entities button; true when the online shop is active and the settings do not
    /// compute a simple online shop.
    /// </summary>
    private bool hasMultipleLegalEntites;
    /// <summary>
    /// Shows the attributes button; true when the online shop is active and the settings want shop
    /// attributes.
    /// </summary>
    private bool showShopAttributes;

    [Inject]
    private MainFormContext Context { get;  set; }

    [Parameter]
    public EventCallback WantCloseMe { get; set; }

    /// <summary>
    /// Recalculate runs first, so InlineEditingAllowsChanges and IsShopMaster are read after it.
    /// Each flag builds its own ShopSettingsController from the host's shop context.
    /// </summary>
    private void recalculateUpdateUI()
    {
        Context.Project.Recalculate();
        // False when no controller instance exists as well as when it is busy.
        var c = BuildPublishUIController.Instance?.IsIdle == true;
        var shopContext = MainHost.Instance.ShopContext;
        var project = MainHost.Instance.Project;
        var pl = project.IsLoaded;
        // The && chain short-circuits, so the shop settings are not consulted while no project is
        // loaded.
        isOnlineShopActive = pl && new ShopSettingsController(shopContext).WantOnlineShop && Context.Project.IsShopMaster;
        // The non-short-circuit & binds tighter than &&, so this reads (allows changes & idle) &&
        // not active. For example, true, true and inactive give true.
        canActivateShop = Context.Project.InlineEditingAllowsChanges & c && !isOnlineShopActive;
        hasMultipleLegalEntites = pl && isOnlineShopActive && !new ShopSettingsController(shopContext).CalculatedUseSimpleOnlineShop;
        showShopAttributes = pl && isOnlineShopActive && new ShopSettingsController(shopContext).WantOnlineShopAttributes;
    }

    protected override async Task OnInitializedAsync()
    {
        // Both handlers are removed again in Dispose.
        Context.Communication.OnProjectLoaded.Add(OnProjectLoaded, true);
        Context.Communication.OnProjectClosed.Add(OnProjectClosed, true);

        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        // Flags are refreshed on each parameter set, so the render that follows sees current
        // values.
        recalculateUpdateUI();
        await base.OnParametersSetAsync();
    }

    protected override async Task OnVisibilityChanged()
    {
        // Recomputed when the panel's visibility changes, so reopening the panel shows buttons
        // that match the current project.
        recalculateUpdateUI();
        await base.OnVisibilityChanged();
    }

    private async Task CloseMe()
    {
        await WantCloseMe.InvokeAsync();
    }

    /// <summary>
    /// Each Execute method queues its dialog or export on the idle queue under a descriptive name.
    /// Context.MainForm is read when the item runs, not when the button is clicked.
    /// </summary>
    private void ExecuteShowLiveDashboard()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Shop-Dashboard.", () =>
        {
            EditShopController.ShowDashboard(Context.MainForm);
        });
    }

    private void ExecuteShowArticles()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Shop-Artikel.", () =>
        {
            EditShopController.ShowShopArticles(null, true, Context.MainForm);
        });
    }

    private void ExecuteShowCoupons()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Shop-Gutscheine.", () =>
        {
            EditShopController.ShowShopDiscounts(Context.MainForm);
        });
    }

    private void ExecuteShowShopSettings()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Shop-Einstellungen.", () =>
        {
            EditShopController.ShowShopConfiguration(Context.MainForm);
        });
    }

    private void ExecuteShowShopTexts()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Shop-Texte.", () =>
        {
            EditShopController.ShowShopTexts(Context.MainForm);
        });
    }

    private void ExecuteValidateShop()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Shop validieren.", () =>
        {
            EditShopController.ValidateShop(Context.MainForm);
        });

    }

    private void ExecuteExportExcel()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Shop-Excel-Export.", () =>
        {
            EditShopController.ExportExcelData(Context.MainForm);
        });
    }

    private void ExecuteExportAll()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Shop-Komplett-Export.", () =>
        {
            EditShopController.ExportFullLocalShop(Context.MainForm);
        });
    }

    private void ExecuteShowLegalEntities()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Shop-Mandanten.", () =>
        {
            EditShopController.ShowLegalEntities(Context.MainForm);
        });
    }

    private void ExecuteShowShopAttributes()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Shop-Attribute.", () =>
        {
            EditShopController.ShowArticleAttributeSets(Context.MainForm);
        });
    }

    public void Dispose()
    {
        // Guards against a context that was never injected, in which case nothing was subscribed.
        if (Context is null) return;
        Context.Communication.OnProjectLoaded.Remove(OnProjectLoaded);
        Context.Communication.OnProjectClosed.Remove(OnProjectClosed);
    }

    private void OnProjectLoaded(object sender, EventArgs e)
    {
        // The returned task is discarded; the work is routed through InvokeAsync in
        // RecalculateAndRefreshAsync.
        RecalculateAndRefreshAsync();
    }

    private void OnProjectClosed(object sender, EventArgs e)
    {
        RecalculateAndRefreshAsync();
    }

    /// <summary>
    /// Recalculation and StateHasChanged run through InvokeAsync on the component's dispatcher,
    /// since project events arrive outside the render cycle.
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
    /// Uses four sequence numbers, sequence through sequence+3, so callers space buttons at least
    /// four apart; for example, 19 uses 19–22 and the next markup takes 23. The caption is inserted
    /// into raw markup.
    /// </summary>
    private void addMenuButton(RenderTreeBuilder builder, int sequence, Action action, string iconClass, string caption)
    {
        builder.OpenElement(sequence, "a");
        builder.AddAttribute(sequence + 1, "class", "btn btn-primary text-start");
        builder.AddAttribute(sequence + 2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, action));
        builder.AddMarkupContent(sequence + 3, $"<i class=\"bi {iconClass}\"></i>{caption}");
        builder.CloseElement();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While hidden, no markup is emitted at all, though the flags are still recomputed on
        // visibility changes.
        if (!Visible) return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "zp-settings");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "id", "zp-breadcrumb");
        builder.OpenElement(4, "div");
        builder.OpenElement(5, "a");
        builder.AddAttribute(6, "class", "zp-close");
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseMe));
        builder.AddMarkupContent(8, "<i class=\"bi bi-x-lg\"></i>");
        builder.CloseElement();
        builder.AddMarkupContent(9, "<span>Shop</span>");
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(10, "\n\t\t");

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "id", "zp-content");
        builder.AddAttribute(13, "class", "zp-scrollbar");
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "zp-grid");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "zp-column");
        builder.AddMarkupContent(18, "<p>Shop</p>\n\t\t\t\t\t");
        addMenuButton(builder, 19, ExecuteShowLiveDashboard, "bi-speedometer2", "Live-Dashboard");
        builder.AddMarkupContent(23, "\n\t\t\t\t\t");
        addMenuButton(builder, 24, ExecuteShowArticles, "bi-tags", "Artikel");
        builder.AddMarkupContent(28, "\n\t\t\t\t\t");
        addMenuButton(builder, 29, ExecuteShowCoupons, "bi-receipt", "Gutscheine");
        // Optional buttons keep fixed sequence numbers (33 and 46), so the diff lines up the later
        // buttons whether or not these are present.
        if (hasMultipleLegalEntites)
        {
            addMenuButton(builder, 33, ExecuteShowLegalEntities, "bi-globe2", "Mandanten");
        }
        addMenuButton(builder, 37, ExecuteShowShopSettings, "bi-wrench", "Einstellungen");
        builder.AddMarkupContent(41, "\n\t\t\t\t\t");
        addMenuButton(builder, 42, ExecuteShowShopTexts, "bi-layout-text-sidebar", "Texte");
        if (showShopAttributes)
        {
            addMenuButton(builder, 46, ExecuteShowShopAttributes, "bi-bookmarks", "Attribute");
        }
        addMenuButton(builder, 50, ExecuteValidateShop, "bi-cart-check", "Shop überprüfen");
        builder.CloseElement();

        builder.AddMarkupContent(54, "\n\t\t\t\t");

        builder.OpenElement(55, "div");
        builder.AddAttribute(56, "class", "zp-column");
        builder.AddMarkupContent(57, "<p>Export</p>\n\t\t\t\t\t");
        addMenuButton(builder, 58, ExecuteExportExcel, "bi-box-arrow-up", "Excel-Export");
        builder.AddMarkupContent(62, "\n\t\t\t\t\t");
        addMenuButton(builder, 63, ExecuteExportAll, "bi-box-arrow-up", "Alles exportieren");
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
