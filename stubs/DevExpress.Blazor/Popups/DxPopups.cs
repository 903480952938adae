// Stand-in for the DevExpress Blazor popups (DxPopup, DxWindow, DxDropDown) and loading panel:
// a dialog with header, body and footer templates shown while Visible; closing (close button,
// Escape, outside click, or from code) raises Closing, which may cancel, then Closed.

using DevExpress.Blazor.Base;
using DevExpress.Blazor.Popup.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

public interface IPopupElementInfo
{
    /// <summary>Closes the popup the template belongs to.</summary>
    EventCallback CloseCallback { get; }
}

public class PopupClosingEventArgs : System.ComponentModel.CancelEventArgs
{
    internal PopupClosingEventArgs(PopupCloseReason closeReason) => CloseReason = closeReason;
    public PopupCloseReason CloseReason { get; }
}

public class PopupClosedEventArgs : EventArgs
{
    internal PopupClosedEventArgs(PopupCloseReason closeReason) => CloseReason = closeReason;
    public PopupCloseReason CloseReason { get; }
}

public abstract class DxPopupBase : DxComponentBase
{
    [Parameter] public bool Visible { get; set; }
    [Parameter] public EventCallback<bool> VisibleChanged { get; set; }
    [Parameter] public string? HeaderText { get; set; }
    [Parameter] public string? BodyText { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public RenderFragment<IPopupElementInfo>? HeaderContentTemplate { get; set; }
    [Parameter] public RenderFragment<IPopupElementInfo>? BodyContentTemplate { get; set; }
    [Parameter] public RenderFragment<IPopupElementInfo>? FooterContentTemplate { get; set; }
    [Parameter] public string? HeaderCssClass { get; set; }
    [Parameter] public string? BodyCssClass { get; set; }
    [Parameter] public string? FooterCssClass { get; set; }
    [Parameter] public bool ShowHeader { get; set; } = true;
    [Parameter] public bool ShowFooter { get; set; }
    [Parameter] public bool ShowCloseButton { get; set; }
    [Parameter] public bool CloseOnEscape { get; set; } = true;
    [Parameter] public bool CloseOnOutsideClick { get; set; } = true;
    [Parameter] public bool AllowDrag { get; set; }
    [Parameter] public bool AllowResize { get; set; }
    [Parameter] public bool Scrollable { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public string? Height { get; set; }
    [Parameter] public string? MinWidth { get; set; }
    [Parameter] public string? MinHeight { get; set; }
    [Parameter] public string? MaxWidth { get; set; }
    [Parameter] public string? MaxHeight { get; set; }
    [Parameter] public int? PositionX { get; set; }
    [Parameter] public int? PositionY { get; set; }
    [Parameter] public EventCallback<PopupClosingEventArgs> Closing { get; set; }
    [Parameter] public EventCallback<PopupClosedEventArgs> Closed { get; set; }

    protected virtual string PopupClass => "dxbl-popup";

    public Task ShowAsync() => setVisibleAsync(true);

    public Task CloseAsync() => closeAsync(PopupCloseReason.ApiCall);

    private async Task setVisibleAsync(bool visible)
    {
        Visible = visible;
        await VisibleChanged.InvokeAsync(visible);
        await InvokeStateChangedAsync();
    }

    private async Task closeAsync(PopupCloseReason reason)
    {
        if (!Visible)
        {
            return;
        }

        var closing = new PopupClosingEventArgs(reason);
        await Closing.InvokeAsync(closing);
        if (closing.Cancel)
        {
            return;
        }

        await setVisibleAsync(false);
        await Closed.InvokeAsync(new PopupClosedEventArgs(reason));
    }

    private string sizeStyle()
    {
        var parts = new List<string>();
        void add(string name, string? value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                parts.Add($"{name}:{value}");
            }
        }

        add("width", Width);
        add("height", Height);
        add("min-width", MinWidth);
        add("min-height", MinHeight);
        add("max-width", MaxWidth);
        add("max-height", MaxHeight);
        if (PositionX != null)
        {
            parts.Add($"left:{PositionX}px");
        }

        if (PositionY != null)
        {
            parts.Add($"top:{PositionY}px");
        }

        if (AllowResize)
        {
            parts.Add("resize:both");
        }

        if (Scrollable)
        {
            parts.Add("overflow:auto");
        }

        return string.Join(";", parts);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!Visible)
        {
            return;
        }

        var info = new PopupElementInfo(EventCallback.Factory.Create(this, () => closeAsync(PopupCloseReason.ApiCall)));

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "dxbl-modal-back");
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            CloseOnOutsideClick ? closeAsync(PopupCloseReason.OutsideClick) : Task.CompletedTask));
        builder.CloseElement();

        builder.OpenElement(3, "div");
        builder.AddMultipleAttributes(4, Attributes);
        builder.AddAttribute(5, "id", Id);
        builder.AddAttribute(6, "role", "dialog");
        builder.AddAttribute(7, "tabindex", "-1");
        builder.AddAttribute(8, "class", ClassNames(PopupClass));
        builder.AddAttribute(9, "style", sizeStyle());
        builder.AddAttribute(10, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, e =>
            e.Key == "Escape" && CloseOnEscape ? closeAsync(PopupCloseReason.EscapePress) : Task.CompletedTask));

        if (ShowHeader)
        {
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", string.Join(" ", new[] { "dxbl-popup-header", HeaderCssClass }.Where(c => !string.IsNullOrEmpty(c))));
            if (HeaderContentTemplate != null)
            {
                builder.AddContent(13, HeaderContentTemplate(info));
            }
            else
            {
                builder.AddContent(14, HeaderText);
            }

            if (ShowCloseButton)
            {
                builder.OpenElement(15, "button");
                builder.AddAttribute(16, "type", "button");
                builder.AddAttribute(17, "class", "dxbl-popup-header-button");
                builder.AddAttribute(18, "aria-label", "Close");
                builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => closeAsync(PopupCloseReason.CloseButtonClick)));
                builder.AddContent(20, "×");
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", string.Join(" ", new[] { "dxbl-popup-body", BodyCssClass }.Where(c => !string.IsNullOrEmpty(c))));
        if (BodyContentTemplate != null)
        {
            builder.AddContent(23, BodyContentTemplate(info));
        }
        else
        {
            builder.AddContent(24, BodyText);
            builder.AddContent(25, ChildContent);
        }

        builder.CloseElement();

        if (ShowFooter && FooterContentTemplate != null)
        {
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", string.Join(" ", new[] { "dxbl-popup-footer", FooterCssClass }.Where(c => !string.IsNullOrEmpty(c))));
            builder.AddContent(28, FooterContentTemplate(info));
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}

public class DxPopup : DxPopupBase
{
}

public class DxWindow : DxPopupBase
{
    protected override string PopupClass => "dxbl-window";
}

public class DxDropDown : DxPopupBase
{
    [Parameter] public bool IsOpen { get => Visible; set => Visible = value; }
    [Parameter] public EventCallback<bool> IsOpenChanged { get; set; }
    [Parameter] public bool HeaderVisible { get => ShowHeader; set => ShowHeader = value; }
    [Parameter] public bool FooterVisible { get => ShowFooter; set => ShowFooter = value; }
    [Parameter] public DropDownCloseMode CloseMode { get; set; }
    [Parameter] public DropDownPositionMode PositionMode { get; set; }
    [Parameter] public string? PositionTarget { get; set; }
    [Parameter] public bool PreventCloseOnPositionTargetClick { get; set; }

    protected override string PopupClass => "dxbl-dropdown";

    protected override void OnParametersSet()
    {
        if (IsOpenChanged.HasDelegate && !VisibleChanged.HasDelegate)
        {
            VisibleChanged = IsOpenChanged;
        }
    }
}

public class DxLoadingPanel : DxComponentBase
{
    [Parameter] public bool Visible { get; set; }
    [Parameter] public string? Text { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public bool ApplyBackgroundShading { get; set; } = true;
    [Parameter] public bool IndicatorAreaVisible { get; set; } = true;
    [Parameter] public WaitIndicatorAnimationType IndicatorAnimationType { get; set; }
    [Parameter] public LoadingPanelTextAlignment TextAlignment { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "id", Id);
        builder.AddAttribute(3, "class", ClassNames("dxbl-loading-panel"));
        builder.AddContent(4, ChildContent);
        if (Visible)
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "role", "status");
            builder.AddAttribute(7, "class", ApplyBackgroundShading ? "dxbl-loading-panel-indicator dxbl-shaded" : "dxbl-loading-panel-indicator");
            if (IndicatorAreaVisible)
            {
                builder.OpenElement(8, "span");
                builder.AddAttribute(9, "class", "dxbl-wait-indicator-" + IndicatorAnimationType.ToString().ToLowerInvariant());
                builder.CloseElement();
            }

            builder.AddContent(10, Text);
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
