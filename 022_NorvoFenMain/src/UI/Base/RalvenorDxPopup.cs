using DevExpress.Blazor;

namespace NorvoFen.Main.UI.Base;

/// <summary>
/// Every DevExpress popup setting <c>Height="100%"</c> gets a CSS class instead of the fixed height.
/// </summary>
public sealed class RalvenorDxPopup : DxPopup
{
	protected override void OnParametersSet()
	{
		// Only an exact "100%" after trimming triggers this; other values pass through unchanged.
		if (!string.IsNullOrEmpty(Height) && Height.Trim().Equals("100%"))
		{
			Height = null;
			// Appends with a single space, e.g. "my-popup" becomes "my-popup zp-dx-100ph-popup".
			CssClass = $"{CssClass}{(string.IsNullOrEmpty(CssClass) ? string.Empty : " ")}zp-dx-100ph-popup";
		}

		// Runs after the rewrite so the base sees the cleared Height.
		base.OnParametersSet();
	}
}
