/*
 * Turns skin SVG artwork into a tinted bitmap and can surround it with a margin of the back color.
 * ScaleAndSizeAndColorizeImage renders through ImageColorizingHelper, hands the result to
 * addPaddings and disposes the unpadded bitmap, so callers own only the returned image.
 */
using DevExpress.Utils.Svg;

using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;

internal static class MainPageTreeImageDrawingHelper
{
	public static Image ScaleAndSizeAndColorizeImage(SvgImage svgImage, Color foreColor, Size sizeBoundingBox, Color backColor, int paddingTopAndBottom, int paddingLeftAndRight)
	{
		Image image = ImageColorizingHelper.ColorizeImageBoundingBox(svgImage, foreColor, sizeBoundingBox, backColor, true);
		// With no positive padding the rendered image is returned unchanged.
		if (paddingTopAndBottom <= 0 && paddingLeftAndRight <= 0)
		{
			return image;
		}
		Image result = addPaddings(image, paddingTopAndBottom, paddingLeftAndRight, backColor);
		image.Dispose();
		return result;
	}

	private static Image addPaddings(Image image, int paddingTopAndBottom, int paddingLeftAndRight, Color paddingColor)
	{
		if (image == null)
		{
			throw new ArgumentNullException("image");
		}
		if (paddingTopAndBottom <= 0 && paddingLeftAndRight <= 0)
		{
			return image;
		}
		Bitmap bitmap = null;
		try
		{
			// Padding goes on both sides: a 16x16 image with 6 top/bottom and 3 left/right becomes
			// 22x28, drawn at (3, 6).
			bitmap = new Bitmap(image.Width + 2 * paddingLeftAndRight, image.Height + 2 * paddingTopAndBottom);
			using Graphics graphics = Graphics.FromImage(bitmap);
			graphics.Clear(paddingColor);
			graphics.DrawImage(image, paddingLeftAndRight, paddingTopAndBottom);
		}
		catch (Exception)
		{
			// A partly built bitmap is disposed before the exception is rethrown, so it is not
			// left undisposed.
			bitmap?.Dispose();
			throw;
		}
		return bitmap;
	}
}
