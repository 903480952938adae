/*
 * Tooltip view info that can wrap text at the controller's maximum width and adds scaled padding
 * to the computed tooltip size.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.ToolTip.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;

public class MyToolTipViewInfo : ToolTipViewInfo
{
    private MyToolTipController _controller;

	public MyToolTipViewInfo(MyToolTipController toolTipController)
	{
		_controller = toolTipController;
	}

	protected override Size CalcTextSize(string text, AppearanceObject appearance)
	{
		// A non-positive width keeps the stock sizing; an empty string then gives a zero size.
		if (_controller.NormalToolTipMaxWidth <= 0)
		{
			return base.CalcTextSize(text, appearance);
		}
		if (text == string.Empty)
		{
			return Size.Empty;
		}
		// Borrows the shared graphics context for measuring and releases it in finally, even when
		// measuring throws.
		GraphicsInfo.Default.AddGraphics(null);
		try
		{
			return appearance.CalcTextSize(GraphicsInfo.Default.Cache, appearance.GetStringFormat(TextOptions.DefaultOptionsMultiLine), text, _controller.NormalToolTipMaxWidth).ToSize();
		}
		finally
		{
			GraphicsInfo.Default.ReleaseGraphics();
		}
	}

	protected override Size CalcToolTipSize()
	{
		Size result = base.CalcToolTipSize();
		MyToolTipDimensionInfosScaled scaled = MyToolTipDimensionInfos.GetScaled(_controller.GetControl());
		// Example: a 100x20 base size with paddings of 16 and 12 becomes 116x32.
		return new Size(result.Width + scaled.AddSpacingLeftRight, result.Height + scaled.AddSpacingTopBottom);
	}
}
