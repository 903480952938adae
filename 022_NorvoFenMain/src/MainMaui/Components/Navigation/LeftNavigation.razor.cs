/*
 * Renders the collapsible left sidebar: a logo link that toggles expansion, a vertical DevExpress
 * menu whose items show or hide with project state, and a freeware info block. The active item
 * lives in the injected MainFormContext's LeftNavigation, so user clicks and Select follow one
 * sequence: raise NavigationChanging, stop if a handler sets Cancel, store the new item, then
 * raise NavigationChanged. Project load and close events recompute the shop flag and re-render
 * through the dispatcher. The component joins the command routing engine on init, and leaves it
 * and drops its project handlers on dispose.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Developer;
using NorvoFen.Main.MainMaui.Components.Project;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.Main.MainMaui.Components.Navigation
{
	public class LeftNavigation : RalvenorComponentBase, IUICommandRoutingTarget, IDisposable, IAsyncDisposable
	{
		[Inject]
		private MainFormContext Context { get; set; } = null!;

		private bool IsExpanded { get; set; } = true;

		private DxMenu menu = null!;

		private bool isOnlineShopActive;

		/// <summary>
		/// Refreshes the project context first, then sets the shop flag only when a project is
		/// loaded, the shop settings want an online shop and the project is the shop master;
		/// GetVisible reads this flag for the Shop item.
		/// </summary>
		private void recalculateUpdateUI()
		{
			Context.Project.Recalculate();
			ShopContext ctx = MainHost.Instance.ShopContext;
			bool isLoaded = MainHost.Instance.Project.IsLoaded;
			isOnlineShopActive = isLoaded && new ShopSettingsController(ctx).WantOnlineShop && Context.Project.IsShopMaster;
		}

		/// <summary>
		/// While expanded the outer div gets "zp-extended"; collapsed it gets an empty class.
		/// </summary>
		private string ExpandedStateClass
		{
			get
			{
				if (!this.IsExpanded)
					return string.Empty;

				return "zp-extended";
			}
		}

		/// <summary>
		/// The render tree is built by hand, and Blazor's diff matches elements by these sequence
		/// numbers, so keep each number unique and unchanged at its call site when adding elements.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "zp-navigation");
			builder.AddAttribute(2, "class", this.ExpandedStateClass);

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "id", "zp-logo");
			builder.OpenElement(5, "a");
			builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.OnExpandMenu));
			builder.AddMarkupContent(7, "<img alt=\"NorvoFen-Logo\" src=\"images/zp-icon.svg\">");
			builder.AddMarkupContent(8, "<span>NorvoFen</span>");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(9, "div");
			builder.AddAttribute(10, "id", "zp-navigation-items");
			builder.OpenComponent<DxMenu>(11);
			builder.AddAttribute(12, "Orientation", Orientation.Vertical);
			builder.AddAttribute(13, "ItemClick", EventCallback.Factory.Create<MenuItemClickEventArgs>(this, this.OnMenuClick));
			// addMenuItem wraps each item in its own region, so these indexes 0 to 8 only need to
			// be unique within this fragment; the true flags start visual groups at Pages, Shop
			// and Program.
			builder.AddAttribute(14, "Items", (RenderFragment)(items =>
			{
				this.addMenuItem(items, 0, MenuItemKind.Websites, "bi bi-wallet2", false);
				this.addMenuItem(items, 1, MenuItemKind.Pages, "bi bi-stickies", true);
				this.addMenuItem(items, 2, MenuItemKind.Settings, "bi bi-sliders", false);
				this.addMenuItem(items, 3, MenuItemKind.Recycler, "bi bi-trash", false);
				this.addMenuItem(items, 4, MenuItemKind.Publish, "bi bi-cloud-arrow-up", false);
				this.addMenuItem(items, 5, MenuItemKind.Developer, "bi bi-brush", false);
				this.addMenuItem(items, 6, MenuItemKind.Shop, "bi bi-cart", true);
				this.addMenuItem(items, 7, MenuItemKind.Program, "bi bi-grid", true);
				this.addMenuItem(items, 8, MenuItemKind.Help, "bi bi-question-circle", false);
			}));
			builder.AddComponentReferenceCapture(15, value => this.menu = (DxMenu)value);
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenComponent<FreewareInfo>(16);
			builder.CloseComponent();

			builder.CloseElement();
		}

		/// <summary>
		/// Opening a region gives the item its own sequence space, so every item can reuse 0 to 7.
		/// Name holds the enum name, which OnMenuClick parses back, and Text is the display name,
		/// reused as the tooltip; BeginGroup is added only when requested.
		/// </summary>
		private void addMenuItem(RenderTreeBuilder builder, int sequence, MenuItemKind item, string iconCssClass, bool beginGroup)
		{
			builder.OpenRegion(sequence);
			builder.OpenComponent<DxMenuItem>(0);
			builder.AddAttribute(1, "Visible", this.GetVisible(item));
			builder.AddAttribute(2, "Text", this.GetText(item));
			builder.AddAttribute(3, "Name", this.GetName(item));
			builder.AddAttribute(4, "IconCssClass", iconCssClass);
			builder.AddAttribute(5, "CssClass", this.GetCssClass(item));
			builder.AddAttribute(6, "zp-tooltip", this.GetText(item));
			if (beginGroup)
				builder.AddAttribute(7, "BeginGroup", true);
			builder.CloseComponent();
			builder.CloseRegion();
		}

		/// <summary>
		/// Registers with the routing engine and computes the shop flag before the first render,
		/// because GetVisible for Shop relies on that flag.
		/// </summary>
		protected override async Task OnInitializedAsync()
		{
			Context.Communication.OnProjectLoaded.Add(OnProjectLoaded, true);
			Context.Communication.OnProjectClosed.Add(OnProjectClosed, true);

			await base.OnInitializedAsync();

			UICommandRoutingEngine.Current.AddTarget(this);

			this.recalculateUpdateUI();
		}

		/// <summary>
		/// On the first render only, it reports the starting item with IsFirstCall true, a null
		/// previous item and Programmatically mode, so a parent can show matching content; no
		/// changing event is raised, so this report can't be cancelled.
		/// </summary>
		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (firstRender)
			{
				LogAndTraceHelper.LogInfo($"Left navigation changed from '{null}' to '{Context.LeftNavigation.ActiveItem}'.");

				LeftNavigationChangedEventArgs args = new(true, null, Context.LeftNavigation.ActiveItem, MenuChangeMode.Programmatically);
				await this.NavigationChanged.InvokeAsync(args);
			}
		}

		/// <summary>
		/// The callback was created with this component as its receiver, so Blazor re-renders after
		/// the toggle and ExpandedStateClass takes effect.
		/// </summary>
		private void OnExpandMenu()
		{
			this.IsExpanded = !this.IsExpanded;
		}

		/// <summary>
		/// Maps the clicked item's Name back to the enum; clicking the active item does nothing.
		/// Example: with Pages active and Settings clicked, Changing(Pages, Settings) is raised,
		/// and if no handler cancels, ActiveItem becomes Settings and Changed(false, Pages,
		/// Settings, UserClick) follows; the re-render then moves "zp-active".
		/// </summary>
		private async Task OnMenuClick(MenuItemClickEventArgs e)
		{
			MenuItemKind currentActiveItem = Context.LeftNavigation.ActiveItem;
			MenuItemKind mik = GetMenuItemKind(e.ItemInfo.Name);

			if (currentActiveItem == mik)
				return;

			LogAndTraceHelper.LogInfo($"Left navigation changing from '{currentActiveItem}' to '{mik}'.");

			LeftNavigationChangingEventArgs argsBefore = new(currentActiveItem, mik);
			await this.NavigationChanging.InvokeAsync(argsBefore);

			if (argsBefore.Cancel)
			{
				LogAndTraceHelper.LogInfo($"Changing left navigation from '{currentActiveItem}' to '{mik}' was cancelled.");
				return;
			}

			Context.LeftNavigation.ActiveItem = mik;

			LogAndTraceHelper.LogInfo($"Left navigation changed from '{currentActiveItem}' to '{mik}'.");

			LeftNavigationChangedEventArgs args = new(false, currentActiveItem, mik, MenuChangeMode.UserClick);
			await this.NavigationChanged.InvokeAsync(args);
		}

		/// <summary>
		/// Runs the same change sequence as a click but reports Programmatically. It is not called
		/// through an event callback, so it asks for a re-render itself via InvokeAsync, which runs
		/// it on the renderer's dispatcher.
		/// </summary>
		public async Task Select(MenuItemKind mik)
		{
			if (Context.LeftNavigation.ActiveItem == mik)
				return;

			MenuItemKind currentActiveItem = Context.LeftNavigation.ActiveItem;

			LogAndTraceHelper.LogInfo($"Programmatically: Left navigation changing from '{currentActiveItem}' to '{mik}'.");

			LeftNavigationChangingEventArgs argsBefore = new(currentActiveItem, mik);
			await this.NavigationChanging.InvokeAsync(argsBefore);

			if (argsBefore.Cancel)
			{
				LogAndTraceHelper.LogInfo($"Programmatically: Changing left navigation from '{currentActiveItem}' to '{mik}' was cancelled.");
				return;
			}

			Context.LeftNavigation.ActiveItem = mik;
			LogAndTraceHelper.LogInfo($"Programmatically: Left navigation changed from '{currentActiveItem}' to '{mik}'.");

			LeftNavigationChangedEventArgs args = new(false, currentActiveItem, mik, MenuChangeMode.Programmatically);
			await this.NavigationChanged.InvokeAsync(args);

			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// A handler that sets Cancel on the arguments keeps the current item and suppresses
		/// NavigationChanged.
		/// </summary>
		[Parameter]
		public EventCallback<LeftNavigationChangingEventArgs> NavigationChanging { get; set; }

		[Parameter]
		public EventCallback<LeftNavigationChangedEventArgs> NavigationChanged { get; set; }

		private string GetCssClass(MenuItemKind item)
		{
			if (item != Context.LeftNavigation.ActiveItem)
				return string.Empty;

			return "zp-active";
		}

		/// <summary>
		/// Runs on every render. Pages, Recycler and Publish need a loaded project. Shop recomputes
		/// the flag during rendering so it reflects the current settings. Developer also needs the
		/// developer menu option.
		/// </summary>
		private bool GetVisible(MenuItemKind item)
		{
			bool projectIsOpen = MainHost.Instance.Project.IsLoaded;

			switch (item)
			{
				case MenuItemKind.Websites: return true;
				case MenuItemKind.Pages: return projectIsOpen;
				case MenuItemKind.Recycler: return projectIsOpen;
				case MenuItemKind.Settings: return true;
				case MenuItemKind.Publish: return projectIsOpen;
				case MenuItemKind.Shop:
					{
						this.recalculateUpdateUI();
						return projectIsOpen && this.isOnlineShopActive;
					}
				case MenuItemKind.Developer: return projectIsOpen && DeveloperOptionsHelper.IsDeveloperMainMenuVisible();

				case MenuItemKind.Program: return true;
				case MenuItemKind.Help: return true;
			}

			// Any enum value without a case ends here, so a new MenuItemKind needs a case above.
			throw new ArgumentOutOfRangeException(nameof(item), item, null);
		}

		private string GetText(MenuItemKind item)
		{
			return ProducerStringHelper.GetEnumDisplayName(item);
		}

		private string GetName(MenuItemKind item)
		{
			return item.ToString();
		}

		/// <summary>
		/// Parses case-insensitively the Name that GetName set; a name outside the enum makes
		/// Enum.Parse throw.
		/// </summary>
		private MenuItemKind GetMenuItemKind(string name)
		{
			return Enum.Parse<MenuItemKind>(name, true);
		}

		#region IUICommandRoutingTarget

		/// <summary>
		/// The component stays in the routing chain but handles nothing: both checks return
		/// ContinueRouting so commands reach later targets, and the UI update hooks are empty.
		/// </summary>
		bool IUICommandRoutingTarget.IsCommandRoutingActive => true;

		System.Windows.Forms.Control? IUICommandRoutingTarget.ObservableControl => null;

		UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args)
		{
			return UICommandResultInformation.ContinueRouting;
		}

		UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs args)
		{
			return UICommandResultInformation.ContinueRouting;
		}

		void IUICommandRoutingTarget.DoUpdateUI(UpdateUIInformation information)
		{
		}

		void IUICommandRoutingTarget.PerformUpdateUI(object? userState)
		{
		}

		#endregion

		/// <summary>
		/// Dispose and DisposeAsync share one cleanup, so the result is the same whichever the host
		/// calls.
		/// </summary>
		public void Dispose()
		{
			doDispose();
		}

		public async ValueTask DisposeAsync()
		{
			this.doDispose();
			await Task.CompletedTask;
		}

		private void doDispose()
		{
			UICommandRoutingEngine.Current.RemoveTarget(this);

			// Context is declared non-null yet checked here, so engine removal still happens and
			// unsubscribing is skipped if injection never set it.
			if (this.Context != null)
			{
				this.Context.Communication.OnProjectLoaded.Remove(this.OnProjectLoaded);
				this.Context.Communication.OnProjectClosed.Remove(this.OnProjectClosed);
			}
		}

		/// <summary>
		/// Lets outside code request a re-render; InvokeAsync moves it onto the renderer's
		/// dispatcher.
		/// </summary>
		public async Task Refresh()
		{
			await this.InvokeAsync(this.StateHasChanged);
		}

		/// <summary>
		/// Project events can come from outside the renderer's context, so the handlers go through
		/// InvokeAsync instead of touching state directly.
		/// </summary>
		private void OnProjectLoaded(object? sender, EventArgs e)
		{
			this.RefreshAfterProjectStateChangedAsync();
		}

		private void OnProjectClosed(object? sender, EventArgs e)
		{
			this.RefreshAfterProjectStateChangedAsync();
		}

		/// <summary>
		/// Recomputes the shop flag and re-renders on the dispatcher, so the Pages, Recycler,
		/// Publish, Shop and Developer items follow the new project state.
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
