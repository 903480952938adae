/*
 * Renders the left navigation bar as a vertical DevExpress menu with a logo toggle, and keeps the
 * selected item in the shared MainFormContext.LeftNavigation.ActiveItem. A change, from a click or
 * from Select, first raises NavigationChanging so a parent can cancel it, then stores the new item
 * and raises NavigationChanged. The first render raises NavigationChanged once for the item
 * already stored. Item visibility depends on whether a project is loaded, so the component listens
 * for project load and close and re-renders on them. It also registers as a command routing target
 * that passes every command on, and undoes both registrations on disposal.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Developer;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

namespace NorvoFen.Main.Shell.UI.Navigation
{
    public class LeftNavigation : RalvenorComponentBase, IUICommandRoutingTarget, IDisposable, IAsyncDisposable
    {
        /// <summary>
        /// Injected, so it is set before OnInitializedAsync runs; doDispose still checks it for
        /// null.
        /// </summary>
        [Inject]
        private MainFormContext Context { get; set; }

        /// <summary>
        /// Cached result of recalculateUpdateUI, read by GetVisible to decide whether the Shop item
        /// is shown.
        /// </summary>
        private bool isOnlineShopActive;

        /// <summary>
        /// Filled by the reference capture in BuildRenderTree once the menu has rendered.
        /// </summary>
        private DxMenu menu { get; set; }

        /// <summary>
        /// Sets isOnlineShopActive only when a project is loaded, the shop settings ask for an
        /// online shop and the context project is the shop master. Recalculate on the context
        /// project runs before IsShopMaster is read.
        /// </summary>
        private void recalculateUpdateUI()
        {
            Project.UI.ProjectContextExtensions.Recalculate(this.Context.Project);
            var shopContext = MainHost.Instance.ShopContext;
            var project = MainHost.Instance.Project;
            var isProjectLoaded = project.IsLoaded;
            this.isOnlineShopActive = isProjectLoaded && new ShopSettingsController(shopContext).WantOnlineShop && this.Context.Project.IsShopMaster;
        }

        /// <summary>
        /// IsExpanded starts as true, so the first render carries "zp-extended"; each logo click
        /// flips it, giving an empty class on the next render.
        /// </summary>
        private string ExpandedStateClass
        {
            get
            {
                return IsExpanded ? "zp-extended" : string.Empty;
            }
        }

        /// <summary>
        /// Hooks project load and close so project-dependent items are refreshed, registers with
        /// the routing engine, and computes the shop flag before the first render.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            this.Context.Communication.OnProjectLoaded.Add(this.OnProjectLoaded, true);
            this.Context.Communication.OnProjectClosed.Add(this.OnProjectClosed, true);
            await base.OnInitializedAsync();
            UICommandRoutingEngine.Current.AddTarget(this);
            this.recalculateUpdateUI();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            // Only the first render reports the initial item: IsFirstCall is true, Previous is
            // null and no NavigationChanging is raised, so a parent can show the content for the
            // item already stored in the context.
            if (firstRender)
            {
                LogAndTraceHelper.LogInfo($"Left navigation changed from '' to '{this.Context.LeftNavigation.ActiveItem}'.");
                var argumentsRendered = new LeftNavigationChangedEventArgs(
                    isFirstCall: firstRender,
                    previous: null,
                    current: this.Context.LeftNavigation.ActiveItem,
                    menuChangeMode: Navigation.MenuChangeMode.Programmatically);
                await this.NavigationChanged.InvokeAsync(argumentsRendered);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed constants so Blazor's diff can match the same elements
            // across renders.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "zp-navigation");
            builder.AddAttribute(2, "class", this.ExpandedStateClass);

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "id", "zp-logo");
            builder.OpenElement(5, "a");
            // The callback's receiver is this component, so a logo click toggles IsExpanded on it.
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.OnExpandMenu));
            builder.AddMarkupContent(7, "<img alt=\"NorvoFen-Logo\" src=\"images/zp-icon.svg\">");
            builder.AddMarkupContent(8, "<span>NorvoFen</span>");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "id", "zp-navigation-items");
            builder.OpenComponent<DxMenu>(11);
            builder.AddComponentParameter(12, "Orientation", Orientation.Vertical);
            // Each item's Name carries its MenuItemKind name, which OnMenuClick parses back into
            // the enum value.
            builder.AddComponentParameter(13, "ItemClick", EventCallback.Factory.Create<MenuItemClickEventArgs>(this, async e => await this.OnMenuClick(e)));
            // Passed as a RenderFragment built by BuildMenuItems, so visibility and the active
            // class are recomputed whenever the menu renders.
            builder.AddAttribute(14, "Items", (RenderFragment)this.BuildMenuItems);
            builder.AddComponentReferenceCapture(15, value => this.menu = (DxMenu)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenComponent<FreewareInfo>(16);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Items are emitted in menu order; beginGroup is true for Pages, Shop and Program, which
        /// start new groups.
        /// </summary>
        private void BuildMenuItems(RenderTreeBuilder builder)
        {
            this.AddMenuItem(builder, 0, MenuItemKind.Websites, "bi bi-wallet2", false);
            this.AddMenuItem(builder, 1, MenuItemKind.Pages, "bi bi-stickies", true);
            this.AddMenuItem(builder, 2, MenuItemKind.Settings, "bi bi-sliders", false);
            this.AddMenuItem(builder, 3, MenuItemKind.Recycler, "bi bi-trash", false);
            this.AddMenuItem(builder, 4, MenuItemKind.Publish, "bi bi-cloud-arrow-up", false);
            this.AddMenuItem(builder, 5, MenuItemKind.Developer, "bi bi-brush", false);
            this.AddMenuItem(builder, 6, MenuItemKind.Shop, "bi bi-cart", true);
            this.AddMenuItem(builder, 7, MenuItemKind.Program, "bi bi-grid", true);
            this.AddMenuItem(builder, 8, MenuItemKind.Help, "bi bi-question-circle", false);
        }

        private void AddMenuItem(RenderTreeBuilder builder, int sequence, MenuItemKind item, string iconCssClass, bool beginGroup)
        {
            // The region gives each item its own sequence-number scope, so every call can reuse 0
            // to 7 without clashing with the other items.
            builder.OpenRegion(sequence);
            builder.OpenComponent<DxMenuItem>(0);
            builder.AddComponentParameter(1, "Visible", this.GetVisible(item));
            builder.AddComponentParameter(2, "Text", this.GetText(item));
            builder.AddComponentParameter(3, "Name", this.GetName(item));
            builder.AddComponentParameter(4, "IconCssClass", iconCssClass);
            builder.AddComponentParameter(5, "CssClass", this.GetCssClass(item));
            builder.AddComponentParameter(6, "zp-tooltip", this.GetText(item));
            // BeginGroup is only set when requested; other items keep the menu's default.
            if (beginGroup)
            {
                builder.AddComponentParameter(7, "BeginGroup", true);
            }
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void OnExpandMenu()
        {
            this.IsExpanded = !this.IsExpanded;
        }

        /// <summary>
        /// Clicking the item that is already active returns before any log or event.
        /// </summary>
        private async Task OnMenuClick(MenuItemClickEventArgs e)
        {
            var previouslyActiveItem = this.Context.LeftNavigation.ActiveItem;
            var clickedMenuItem = GetMenuItemKind(e.ItemInfo.Name);

            if (previouslyActiveItem == clickedMenuItem)
            {
                return;
            }

            LogAndTraceHelper.LogInfo($"Left navigation changing from '{previouslyActiveItem}' to '{clickedMenuItem}'.");
            var argsBefore = new LeftNavigationChangingEventArgs(
                current: previouslyActiveItem,
                newly: clickedMenuItem);
            await this.NavigationChanging.InvokeAsync(argsBefore);

            // A NavigationChanging handler can set Cancel; the active item then stays as it was
            // and NavigationChanged is not raised.
            if (argsBefore.Cancel)
            {
                LogAndTraceHelper.LogInfo($"Changing left navigation from '{previouslyActiveItem}' to '{clickedMenuItem}' was cancelled.");
                return;
            }

            // Stored before NavigationChanged is raised, so its handlers already see the new item
            // in the context.
            this.Context.LeftNavigation.ActiveItem = clickedMenuItem;

            LogAndTraceHelper.LogInfo($"Left navigation changed from '{previouslyActiveItem}' to '{clickedMenuItem}'.");
            var argumentsClicked = new LeftNavigationChangedEventArgs(
                isFirstCall: false,
                previous: previouslyActiveItem,
                current: clickedMenuItem,
                menuChangeMode: Navigation.MenuChangeMode.UserClick);
            await this.NavigationChanged.InvokeAsync(argumentsClicked);
        }

        [Parameter]
        public EventCallback<LeftNavigationChangingEventArgs> NavigationChanging { get; set; }

        [Parameter]
        public EventCallback<LeftNavigationChangedEventArgs> NavigationChanged { get; set; }

        /// <summary>
        /// Example: with Pages active, the Pages item gets "zp-navigation-item
        /// zp-navigation-item-pages zp-active" and Help gets "zp-navigation-item
        /// zp-navigation-item-help".
        /// </summary>
        private string GetCssClass(MenuItemKind item)
        {
            var classes = new List<string>
            {
                "zp-navigation-item",
                "zp-navigation-item-" + GetTestSlug(item)
            };

            if (item == this.Context.LeftNavigation.ActiveItem)
            {
                classes.Add("zp-active");
            }

            return string.Join(" ", classes);
        }

        /// <summary>
        /// Listed kinds map to fixed slugs; any other kind falls back to its lowercased enum name.
        /// </summary>
        private static string GetTestSlug(MenuItemKind item)
        {
            return item switch
            {
                MenuItemKind.Websites => "websites",
                MenuItemKind.Pages => "pages",
                MenuItemKind.Settings => "settings",
                MenuItemKind.Publish => "publish",
                MenuItemKind.Shop => "shop",
                MenuItemKind.Developer => "developer",
                MenuItemKind.Program => "program",
                MenuItemKind.Recycler => "recycler",
                MenuItemKind.Help => "help",
                _ => item.ToString().ToLowerInvariant()
            };
        }

        /// <summary>
        /// Websites, Settings, Program and Help are always shown; Pages, Recycler and Publish need
        /// a loaded project; Developer also needs the developer main menu option. A value outside
        /// these cases throws.
        /// </summary>
        private bool GetVisible(MenuItemKind item)
        {
            var isProjectLoaded = MainHost.Instance.Project.IsLoaded;
            switch (item)
            {
                case MenuItemKind.Websites:
                    return true;
                case MenuItemKind.Pages:
                    return isProjectLoaded;
                case MenuItemKind.Recycler:
                    return isProjectLoaded;
                case MenuItemKind.Settings:
                    return true;
                case MenuItemKind.Publish:
                    return isProjectLoaded;
                case MenuItemKind.Shop:
                    // Recomputes the shop flag each time the Shop item is rendered, so it follows
                    // current shop settings without a separate notification.
                    recalculateUpdateUI();
                    return isProjectLoaded && this.isOnlineShopActive;
                case MenuItemKind.Developer:
                    return isProjectLoaded && DeveloperOptionsHelper.IsDeveloperMainMenuVisible();
                case MenuItemKind.Program:
                case MenuItemKind.Help:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(item), item, null);
            }
        }

        private string GetText(MenuItemKind item)
        {
            return item.GetEnumDisplayName();
        }

        private string GetName(MenuItemKind item)
        {
            return item.ToString();
        }

        /// <summary>
        /// Reverses GetName, ignoring case; a name matching no member makes Enum.Parse throw.
        /// </summary>
        private MenuItemKind GetMenuItemKind(string name)
        {
            MenuItemKind mik = Enum.Parse<MenuItemKind>(name, true);
            return mik;
        }

        /// <summary>
        /// The component joins command routing but handles nothing: the enabled check and execution
        /// both return ContinueRouting, and the update hooks are empty.
        /// </summary>
        bool IUICommandRoutingTarget.IsCommandRoutingActive => true;
        System.Windows.Forms.Control IUICommandRoutingTarget.ObservableControl => null;

        UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args) => UICommandResultInformation.ContinueRouting;

        UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs args) => UICommandResultInformation.ContinueRouting;

        void IUICommandRoutingTarget.DoUpdateUI(UpdateUIInformation information)
        {
        }

        void IUICommandRoutingTarget.PerformUpdateUI(object userState)
        {
        }

        /// <summary>
        /// Both dispose paths run the same cleanup, undoing the registrations made in
        /// OnInitializedAsync.
        /// </summary>
        public void Dispose()
        {
            this.doDispose();
        }

        public async ValueTask DisposeAsync()
        {
            this.doDispose();
            await Task.CompletedTask;
        }

        private void doDispose()
        {
            UICommandRoutingEngine.Current.RemoveTarget(this);
            if (this.Context != null)
            {
                this.Context.Communication.OnProjectLoaded.Remove(this.OnProjectLoaded);
                this.Context.Communication.OnProjectClosed.Remove(this.OnProjectClosed);
            }
        }

        /// <summary>
        /// InvokeAsync moves StateHasChanged onto the renderer's dispatcher, so callers outside it
        /// can trigger a re-render.
        /// </summary>
        public async Task Refresh()
        {
            await this.InvokeAsync(this.StateHasChanged);
        }

        private bool IsExpanded { get; set; } = true;

        /// <summary>
        /// Same cancel-then-commit order as OnMenuClick, but reports
        /// MenuChangeMode.Programmatically and re-renders explicitly so the active class moves to
        /// the new item.
        /// </summary>
        public async Task Select(MenuItemKind mik)
        {
            if (this.Context.LeftNavigation.ActiveItem == mik)
            {
                return;
            }

            var previouslyActiveItem = this.Context.LeftNavigation.ActiveItem;

            LogAndTraceHelper.LogInfo($"Programmatically: Left navigation changing from '{previouslyActiveItem}' to '{mik}'.");
            var argsBefore = new LeftNavigationChangingEventArgs(
                current: previouslyActiveItem,
                newly: mik);
            await this.NavigationChanging.InvokeAsync(argsBefore);

            if (argsBefore.Cancel)
            {
                LogAndTraceHelper.LogInfo($"Programmatically: Changing left navigation from '{previouslyActiveItem}' to '{mik}' was cancelled.");
                return;
            }

            this.Context.LeftNavigation.ActiveItem = mik;

            LogAndTraceHelper.LogInfo($"Programmatically: Left navigation changed from '{previouslyActiveItem}' to '{mik}'.");
            var argumentsClicked = new LeftNavigationChangedEventArgs(
                isFirstCall: false,
                previous: previouslyActiveItem,
                current: mik,
                menuChangeMode: Navigation.MenuChangeMode.Programmatically);
            await this.NavigationChanged.InvokeAsync(argumentsClicked);
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// The returned task is discarded; the refresh itself runs on the renderer's dispatcher.
        /// </summary>
        private void OnProjectLoaded(object? sender, EventArgs e)
        {
            _ = this.RefreshAfterProjectStateChangedAsync();
        }


        private void OnProjectClosed(object? sender, EventArgs e)
        {
            _ = this.RefreshAfterProjectStateChangedAsync();
        }

        /// <summary>
        /// Recomputes the shop flag and re-renders inside the dispatcher, so project-dependent
        /// items appear or disappear after a load or close.
        /// </summary>
        private Task RefreshAfterProjectStateChangedAsync()
        {
            return this.InvokeAsync(() =>
            {
                this.recalculateUpdateUI();
                this.StateHasChanged();
            });
        }
    }
}
