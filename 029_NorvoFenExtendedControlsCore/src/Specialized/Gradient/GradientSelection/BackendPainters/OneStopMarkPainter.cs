/*
 * Paints one stop mark, skipping it when its rectangle misses the clip area. Otherwise it draws
 * the scaled state image and fills a color swatch inside it with the stop's color.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendPainters;

internal static class OneStopMarkPainter
{
	public static void Paint(Control owner, Graphics graphics, Rectangle clipRectangle, int totalWidth,
		BackendStopMarkWrapper stopMark)
	{
		var stopMarkDrawRect = stopMark.GetDrawRect(owner, totalWidth);

		if (!clipRectangle.IntersectsWith(stopMarkDrawRect))
		{
			return;
		}

		var dimensionInfosScaled = DimensionInfos.GetScaled(owner);

		Image stateImage;
		// Pressed is checked first, so a dragged mark that is also hovered shows the pressed
		// image.
		if (stopMark != null && stopMark.State.HasFlag(StopMarkState.Pressed))
		{
			stateImage = dimensionInfosScaled.StopMarkImagePressed;
		}
		else if (stopMark != null && stopMark.State.HasFlag(StopMarkState.Hover))
		{
			stateImage = dimensionInfosScaled.StopMarkImageHover;
		}
		else
		{
			stateImage = dimensionInfosScaled.StopMarkImageNormal;
		}

		// The image is already zoomed for DPI, so it is drawn at its own size.
		graphics.DrawImageUnscaled(stateImage, stopMarkDrawRect.Location);

		var contentColorRect = new Rectangle(
			stopMarkDrawRect.Left + dimensionInfosScaled.StopMarkContentColorOffset.X,
			stopMarkDrawRect.Top + dimensionInfosScaled.StopMarkContentColorOffset.Y,
			dimensionInfosScaled.StopMarkContentColorSize.Width, dimensionInfosScaled.StopMarkContentColorSize.Height);
		// A null wrapper or stop fills the swatch with transparent, so only the image shows.
		graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(stopMark?.UnderlyingStopMark?.Color ?? Color.Transparent),
			contentColorRect);
	}
}
