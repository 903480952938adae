// Stand-in for the DevExpress Blazor toolbar and menus (DxToolbar, DxToolbarItem, DxContextMenu,
// DxContextMenuItem, DxMenu, DxMenuItem): buttons and nested lists whose clicks raise the items'
// Click callbacks; the context menu shows at the mouse position until an item is chosen.

using DevExpress.Blazor.Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

public class ToolbarItemClickEventArgs : EventArgs
{
    internal ToolbarItemClickEventArgs(string? itemName, MouseEventArgs mouseEventArgs)
    {
        ItemName = itemName;
        MouseEventArgs = mouseEventArgs;
    }

    public string? ItemName { get; }
    public MouseEventArgs MouseEventArgs { get; }
}

public interface IMenuItemInfo
{
    string? Name { get; }
    string? Text { get; }
}

public class ContextMenuItemClickEventArgs : EventArgs
{
    internal ContextMenuItemClickEventArgs(IMenuItemInfo itemInfo, MouseEventArgs mouseEventArgs)
    {
        ItemInfo = itemInfo;
        MouseEventArgs = mouseEventArgs;
    }

    public IMenuItemInfo ItemInfo { get; }
    public MouseEventArgs MouseEventArgs { get; }
}

public class MenuItemClickEventArgs : EventArgs
{
    internal MenuItemClickEventArgs(IMenuItemInfo itemInfo, MouseEventArgs mouseEventArgs)
    {
        ItemInfo = itemInfo;
        MouseEventArgs = mouseEventArgs;
    }

    public IMenuItemInfo ItemInfo { get; }
    public MouseEventArgs MouseEventArgs { get; }
}

/// <summary>An item of a toolbar or menu: a button with icon and text, and its sub-items below it.</summary>
public abstract class DxMenuItemBase : DxComponentBase, IMenuItemInfo
{
    [Parameter] public string? Name { get; set; }
    [Parameter] public string? Text { get; set; }
    [Parameter] public string? Tooltip { get; set; }
    [Parameter] public string? IconCssClass { get; set; }
    [Parameter] public bool BeginGroup { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public bool Visible { get; set; } = true;
    [Parameter] public RenderFragment? Items { get; set; }

    protected abstract string ItemClass { get; }

    protected abstract Task OnClickAsync(MouseEventArgs e);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!Visible)
        {
            return;
        }

        builder.OpenElement(0, "li");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", ClassNames(ItemClass, BeginGroup ? "dxbl-begin-group" : null));
        builder.OpenElement(3, "button");
        builder.AddAttribute(4, "type", "button");
        builder.AddAttribute(5, "title", Tooltip);
        builder.AddAttribute(6, "disabled", !Enabled);
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClickAsync));
        if (!string.IsNullOrEmpty(IconCssClass))
        {
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", IconCssClass);
            builder.CloseElement();
        }

        builder.AddContent(10, Text);
        builder.CloseElement();
        if (Items != null)
        {
            builder.OpenElement(11, "ul");
            builder.AddAttribute(12, "class", "dxbl-submenu");
            builder.AddContent(13, Items);
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}

public class DxToolbar : DxComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public RenderFragment? Items { get; set; }
    [Parameter] public ToolbarRenderStyleMode ItemRenderStyleMode { get; set; }
    [Parameter] public bool AdaptivityAutoCollapseItemsToIcons { get; set; }
    [Parameter] public bool AdaptivityAutoHideRootItems { get; set; }
    [Parameter] public int AdaptivityMinRootItemCount { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "ul");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "id", Id);
        builder.AddAttribute(3, "role", "toolbar");
        builder.AddAttribute(4, "class", ClassNames("dxbl-toolbar", "dxbl-toolbar-" + ItemRenderStyleMode.ToString().ToLowerInvariant()));
        builder.AddContent(5, ChildContent);
        builder.AddContent(6, Items);
        builder.CloseElement();
    }
}

public class DxToolbarItem : DxMenuItemBase
{
    [Parameter] public EventCallback<ToolbarItemClickEventArgs> Click { get; set; }

    protected override string ItemClass => "dxbl-toolbar-item";

    protected override Task OnClickAsync(MouseEventArgs e) => Click.InvokeAsync(new ToolbarItemClickEventArgs(Name, e));
}

public class DxContextMenu : DxComponentBase
{
    private bool _visible;
    private double _x;
    private double _y;

    [Parameter] public RenderFragment? Items { get; set; }
    [Parameter] public EventCallback Hidden { get; set; }
    [Parameter] public EventCallback<ContextMenuItemClickEventArgs> ItemClick { get; set; }

    public Task ShowAsync(MouseEventArgs e) => ShowAsync(e.ClientX, e.ClientY);

    public async Task ShowAsync(double x, double y)
    {
        _x = x;
        _y = y;
        _visible = true;
        await InvokeStateChangedAsync();
    }

    public async Task HideAsync()
    {
        if (!_visible)
        {
            return;
        }

        _visible = false;
        await InvokeStateChangedAsync();
        await Hidden.InvokeAsync();
    }

    internal async Task OnItemClickedAsync(ContextMenuItemClickEventArgs e)
    {
        await ItemClick.InvokeAsync(e);
        await HideAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<DxContextMenu>>(0);
        builder.AddComponentParameter(1, "Value", this);
        builder.AddComponentParameter(2, "IsFixed", true);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(b =>
        {
            if (!_visible)
            {
                return;
            }

            b.OpenElement(4, "div");
            b.AddAttribute(5, "class", "dxbl-context-menu-overlay");
            b.AddAttribute(6, "style", "position:fixed;inset:0;z-index:1050");
            b.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideAsync));
            b.AddAttribute(8, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, HideAsync));
            b.AddEventPreventDefaultAttribute(9, "oncontextmenu", true);
            b.CloseElement();
            b.OpenElement(10, "ul");
            b.AddMultipleAttributes(11, Attributes);
            b.AddAttribute(12, "id", Id);
            b.AddAttribute(13, "role", "menu");
            b.AddAttribute(14, "class", ClassNames("dxbl-context-menu"));
            b.AddAttribute(15, "style", FormattableString.Invariant($"position:fixed;left:{_x}px;top:{_y}px;z-index:1051"));
            b.AddContent(16, Items);
            b.CloseElement();
        }));
        builder.CloseComponent();
    }
}

public class DxContextMenuItem : DxMenuItemBase
{
    [CascadingParameter] private DxContextMenu? Menu { get; set; }

    [Parameter] public EventCallback<ContextMenuItemClickEventArgs> Click { get; set; }

    protected override string ItemClass => "dxbl-context-menu-item";

    protected override async Task OnClickAsync(MouseEventArgs e)
    {
        var args = new ContextMenuItemClickEventArgs(this, e);
        await Click.InvokeAsync(args);
        if (Items == null && Menu != null)
        {
            await Menu.OnItemClickedAsync(args);
        }
    }
}

public class DxMenu : DxComponentBase
{
    [Parameter] public RenderFragment? Items { get; set; }
    [Parameter] public Orientation Orientation { get; set; }
    [Parameter] public EventCallback<MenuItemClickEventArgs> ItemClick { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<DxMenu>>(0);
        builder.AddComponentParameter(1, "Value", this);
        builder.AddComponentParameter(2, "IsFixed", true);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(b =>
        {
            b.OpenElement(4, "ul");
            b.AddMultipleAttributes(5, Attributes);
            b.AddAttribute(6, "id", Id);
            b.AddAttribute(7, "role", "menubar");
            b.AddAttribute(8, "class", ClassNames("dxbl-menu", Orientation == Orientation.Vertical ? "dxbl-menu-vertical" : null));
            b.AddContent(9, Items);
            b.CloseElement();
        }));
        builder.CloseComponent();
    }
}

public class DxMenuItem : DxMenuItemBase
{
    [CascadingParameter] private DxMenu? Menu { get; set; }

    [Parameter] public EventCallback<MenuItemClickEventArgs> Click { get; set; }

    protected override string ItemClass => "dxbl-menu-item";

    protected override async Task OnClickAsync(MouseEventArgs e)
    {
        var args = new MenuItemClickEventArgs(this, e);
        await Click.InvokeAsync(args);
        if (Menu != null)
        {
            await Menu.ItemClick.InvokeAsync(args);
        }
    }
}
