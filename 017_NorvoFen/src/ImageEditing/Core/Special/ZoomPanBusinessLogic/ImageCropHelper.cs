/*
 * Draws one pixel rectangle of a source image, scaled to a requested size, onto a new bitmap using
 * high-quality bicubic settings. The source resolution is copied when both of its values are
 * positive, and the caller owns the returned bitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;

internal static class ImageCropHelper
{
	public static Image CropImageAndSize(Image image, Rectangle sourceCropRectangle, Size destinationSize)
	{
		Bitmap bitmap = new Bitmap(destinationSize.Width, destinationSize.Height);
		if (image.HorizontalResolution > 0 && image.VerticalResolution > 0) bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
		Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
		using Graphics graphics = Graphics.FromImage(bitmap);
		graphics.CompositingQuality = CompositingQuality.HighQuality;
		graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
		graphics.SmoothingMode = SmoothingMode.AntiAlias;
		graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
		new ImageAttributes().SetWrapMode(WrapMode.TileFlipXY);
		// The crop rectangle is stretched to fill the whole bitmap, so a 100x50 crop drawn into
		// 200x200 is scaled 2x horizontally and 4x vertically.
		graphics.DrawImage(image, rectangle, sourceCropRectangle, GraphicsUnit.Pixel);
		return bitmap;
	}
}
