/*
 * Renders a license hint button when the OnlineShop feature is missing, and otherwise passes any
 * child content through unchanged. Without child content it shows only the button, or nothing when
 * the feature is present. With child content it wraps the button and the content in a layout div
 * whose classes depend on InsidePaddedBody. A click queues an online command on the host's idle
 * queue, and the command is chosen by whether the license is freeware. ShopLimitedInfoHelper
 * supplies the license check that decides visibility.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Shop.UI.Common;

/// <summary>
/// Shows shop license guidance only in editions without unlimited online shop products.
/// </summary>
public sealed class ShopLimitedInfoBar : ComponentBase
{
	[Parameter]
	public bool InsidePaddedBody { get; set; }

	[Parameter]
	public RenderFragment? ChildContent { get; set; }

	/// <summary>
	/// This is re-evaluated on every render, so a license change appears at the next render without
	/// any stored state.
	/// </summary>
	private bool isVisible => !ShopLimitedInfoHelper.IsUnlimited;

	private string layoutCssClass =>
		InsidePaddedBody
			? "zp-shop-limited-info-layout zp-shop-limited-info-layout--inside-padded-body"
			: "zp-shop-limited-info-layout";

	private string contentCssClass =>
		InsidePaddedBody
			? "zp-shop-limited-info-content zp-shop-limited-info-content--inside-padded-body"
			: "zp-shop-limited-info-content";

	private static void ExecuteInfoCommand()
	{
		// The click handler only queues a labelled action, and the idle queue processor runs the
		// command later.
		MainHost.Instance.IdleQueueProcessor.Add("Shop-Lizenzhinweis.", () =>
		{
			// Freeware and other licenses without the feature get different command names, and
			// null is passed as the second argument.
			MainHost.Instance.ExecuteOnlineCommand(
				LicenseManager.Instance.IsFreeware
					? "want-unlimited-onlineshop-from-freeware"
					: "want-unlimited-onlineshop-from-express",
				null);
		});
	}

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		// The branches use separate sequence ranges (0–6, 7–21, 22), so Blazor's diffing never
		// matches frames from different layouts.
		if (ChildContent is null)
		{
			if (!isVisible)
			{
				return;
			}

			__builder.OpenElement(0, "button");
			__builder.AddAttribute(1, "type", "button");
			__builder.AddAttribute(2, "class", "zp-shop-limited-info-bar");
			__builder.AddAttribute(3, "title", "Informationen zur Shop-Lizenz öffnen");
			__builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteInfoCommand));
			// This is the scope attribute that lets the component's isolated CSS apply to this
			// element.
			__builder.AddAttribute(5, "b-gsntgo1acm");
			__builder.AddMarkupContent(6, "<span b-gsntgo1acm>Onlineshop ab Business-Version. Klick für Infos!</span>");
			__builder.CloseElement();
			return;
		}

		// When the feature is licensed and content is given, the content renders alone with no
		// wrapper or button.
		if (!isVisible)
		{
			__builder.AddContent(22, ChildContent);
			return;
		}

		__builder.OpenElement(7, "div");
		__builder.AddAttribute(8, "class", layoutCssClass);
		__builder.AddAttribute(9, "b-gsntgo1acm");
		__builder.OpenElement(10, "button");
		__builder.AddAttribute(11, "type", "button");
		__builder.AddAttribute(12, "class", "zp-shop-limited-info-bar");
		__builder.AddAttribute(13, "title", "Informationen zur Shop-Lizenz öffnen");
		__builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteInfoCommand));
		__builder.AddAttribute(15, "b-gsntgo1acm");
		__builder.AddMarkupContent(16, "<span b-gsntgo1acm>Onlineshop ab Business-Version. Klick für Infos!</span>");
		__builder.CloseElement();
		__builder.AddMarkupContent(17, "\r\n\t\t");
		__builder.OpenElement(18, "div");
		__builder.AddAttribute(19, "class", contentCssClass);
		__builder.AddAttribute(20, "b-gsntgo1acm");
		__builder.AddContent(21, ChildContent);
		__builder.CloseElement();
		__builder.CloseElement();
	}
}

/// <summary>
/// Centralizes license availability checks for the online shop UI slice.
/// </summary>
public static class ShopLimitedInfoHelper
{
	public static bool IsUnlimited => LicenseManager.Instance.HasFeature(FeatureTypes.OnlineShop);
}
