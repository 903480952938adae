// Stand-in for the DevExpress Blazor tabs (DxTabs, DxTabPage, DxTab) and accordion (DxAccordion,
// DxAccordionItem): a row of tab headers whose active page's content is shown, and sections that
// expand on a click on their header.

using DevExpress.Blazor.Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

public class DxTabs : DxComponentBase
{
    private readonly List<DxTabBase> _tabs = new();

    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public int ActiveTabIndex { get; set; }
    [Parameter] public EventCallback<int> ActiveTabIndexChanged { get; set; }
    [Parameter] public TabsPosition TabsPosition { get; set; }
    [Parameter] public TabsRenderMode RenderMode { get; set; }
    [Parameter] public string? Style { get; set; }

    internal void Register(DxTabBase tab)
    {
        if (!_tabs.Contains(tab))
        {
            _tabs.Add(tab);
            _ = InvokeStateChangedAsync();
        }
    }

    internal void Unregister(DxTabBase tab)
    {
        if (_tabs.Remove(tab))
        {
            _ = InvokeStateChangedAsync();
        }
    }

    internal bool IsActive(DxTabBase tab) => _tabs.IndexOf(tab) == ActiveTabIndex;

    private async Task activateAsync(int index)
    {
        ActiveTabIndex = index;
        await ActiveTabIndexChanged.InvokeAsync(index);
        await InvokeStateChangedAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "id", Id);
        builder.AddAttribute(3, "style", Style);
        builder.AddAttribute(4, "class", ClassNames("dxbl-tabs", "dxbl-tabs-" + TabsPosition.ToString().ToLowerInvariant()));
        builder.OpenElement(5, "ul");
        builder.AddAttribute(6, "role", "tablist");
        builder.AddAttribute(7, "class", "dxbl-tabs-tablist");
        for (var i = 0; i < _tabs.Count; i++)
        {
            var tab = _tabs[i];
            if (!tab.Visible)
            {
                continue;
            }

            var index = i;
            builder.OpenElement(8, "li");
            builder.AddAttribute(9, "role", "tab");
            builder.AddAttribute(10, "aria-selected", i == ActiveTabIndex);
            builder.AddAttribute(11, "class", i == ActiveTabIndex ? "dxbl-tabs-item dxbl-active" : "dxbl-tabs-item");
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => activateAsync(index)));
            if (!string.IsNullOrEmpty(tab.TabIconCssClass))
            {
                builder.OpenElement(13, "span");
                builder.AddAttribute(14, "class", tab.TabIconCssClass);
                builder.CloseElement();
            }

            builder.AddContent(15, tab.Text);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.OpenComponent<CascadingValue<DxTabs>>(16);
        builder.AddComponentParameter(17, "Value", this);
        builder.AddComponentParameter(18, "IsFixed", true);
        builder.AddComponentParameter(19, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.CloseElement();
    }
}

public abstract class DxTabBase : DxComponentBase, IDisposable
{
    [CascadingParameter] internal DxTabs? Tabs { get; set; }

    [Parameter] public string? Text { get; set; }
    [Parameter] public string? TabIconCssClass { get; set; }
    [Parameter] public bool Visible { get; set; } = true;
    [Parameter] public EventCallback<bool> VisibleChanged { get; set; }

    protected override void OnInitialized() => Tabs?.Register(this);

    public void Dispose() => Tabs?.Unregister(this);
}

/// <summary>A tab with its own content, shown while it is the active tab.</summary>
public class DxTabPage : DxTabBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Tabs != null && !Tabs.IsActive(this) && Tabs.RenderMode != TabsRenderMode.AllTabs)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "role", "tabpanel");
        builder.AddAttribute(3, "class", ClassNames("dxbl-tabs-content"));
        builder.AddAttribute(4, "hidden", Tabs != null && !Tabs.IsActive(this));
        builder.AddContent(5, ChildContent);
        builder.CloseElement();
    }
}

/// <summary>A tab header only: the caller shows the content for the active index.</summary>
public class DxTab : DxTabBase
{
}

public interface IAccordionItemInfo
{
    string? Text { get; }
    bool Expanded { get; }
}

public class DxAccordion : DxComponentBase
{
    [Parameter] public RenderFragment? Items { get; set; }
    [Parameter] public AccordionExpandMode ExpandMode { get; set; }
    [Parameter] public AccordionExpandCollapseAction ExpandCollapseAction { get; set; }
    [Parameter] public LayoutAnimationType AnimationType { get; set; }

    internal event Action<DxAccordionItem>? ItemExpanded;

    internal void OnItemExpanded(DxAccordionItem item)
    {
        if (ExpandMode != AccordionExpandMode.Multiple)
        {
            ItemExpanded?.Invoke(item);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "id", Id);
        builder.AddAttribute(3, "class", ClassNames("dxbl-accordion"));
        builder.OpenComponent<CascadingValue<DxAccordion>>(4);
        builder.AddComponentParameter(5, "Value", this);
        builder.AddComponentParameter(6, "IsFixed", true);
        builder.AddComponentParameter(7, "ChildContent", Items);
        builder.CloseComponent();
        builder.CloseElement();
    }
}

public class DxAccordionItem : DxComponentBase, IAccordionItemInfo, IDisposable
{
    [CascadingParameter] private DxAccordion? Accordion { get; set; }

    [Parameter] public string? Text { get; set; }
    [Parameter] public bool Expanded { get; set; }
    [Parameter] public EventCallback<bool> ExpandedChanged { get; set; }
    [Parameter] public RenderFragment<IAccordionItemInfo>? ContentTemplate { get; set; }

    protected override void OnInitialized()
    {
        if (Accordion != null)
        {
            Accordion.ItemExpanded += onOtherExpanded;
        }
    }

    public void Dispose()
    {
        if (Accordion != null)
        {
            Accordion.ItemExpanded -= onOtherExpanded;
        }
    }

    private void onOtherExpanded(DxAccordionItem item)
    {
        if (item != this && Expanded)
        {
            _ = setExpandedAsync(false);
        }
    }

    private async Task setExpandedAsync(bool expanded)
    {
        Expanded = expanded;
        if (expanded)
        {
            Accordion?.OnItemExpanded(this);
        }

        await ExpandedChanged.InvokeAsync(expanded);
        await InvokeStateChangedAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", ClassNames("dxbl-accordion-item", Expanded ? "dxbl-expanded" : null));
        builder.OpenElement(3, "button");
        builder.AddAttribute(4, "type", "button");
        builder.AddAttribute(5, "class", "dxbl-accordion-item-header");
        builder.AddAttribute(6, "aria-expanded", Expanded);
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => setExpandedAsync(!Expanded)));
        builder.AddContent(8, Text);
        builder.CloseElement();
        if (Expanded && ContentTemplate != null)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "dxbl-accordion-item-content");
            builder.AddContent(11, ContentTemplate(this));
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
