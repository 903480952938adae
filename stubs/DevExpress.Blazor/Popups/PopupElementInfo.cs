// Stand-in part of the DevExpress Blazor popups: what a popup hands to its templates.

using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor.Popup.Internal;

public sealed class PopupElementInfo : IPopupElementInfo
{
    public PopupElementInfo(EventCallback closeCallback) => CloseCallback = closeCallback;

    public EventCallback CloseCallback { get; }
}
