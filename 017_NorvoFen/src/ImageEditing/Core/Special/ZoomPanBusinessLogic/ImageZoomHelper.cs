/*
 * Scales an image by a zoom factor. When border protection is requested, the image is first padded
 * with a 30-pixel frame of mirrored copies of its own edges, so that bicubic sampling near those
 * edges reads mirrored pixels. CalculatBorderProtection chooses the sides from how close a source
 * rectangle lies to the image edges. ZoomImage builds the padded copy with make9X9Image, draws
 * only the original region at the new size and then disposes the copy. The rounded output size is
 * adjusted by RoundTolerant.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using NorvoFen.BaseImaging.Internal;

namespace NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;

internal static class ImageZoomHelper
{
	// Method: CalculatBorderProtection
	public static NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection CalculatBorderProtection(Rectangle sourceRectangle, Size sourceSize)
	{
		// A side is flagged when the rectangle comes within 4 pixels of it; with width 100, Right
		// 97 gives 100 < 101 and sets Right, while Right 96 gives 100 < 100 and does not.
		NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection zetaImagingZoomBorderProtection = NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.None;
		if (sourceRectangle.X <= 4)
		{
			zetaImagingZoomBorderProtection |= NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Left;
		}
		if (sourceRectangle.Y <= 4)
		{
			zetaImagingZoomBorderProtection |= NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Top;
		}
		if (sourceSize.Width < sourceRectangle.Right + 4)
		{
			zetaImagingZoomBorderProtection |= NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Right;
		}
		if (sourceSize.Height < sourceRectangle.Bottom + 4)
		{
			zetaImagingZoomBorderProtection |= NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Bottom;
		}
		return zetaImagingZoomBorderProtection;
	}

	/// <summary>
	/// Returns a bitmap larger by mirrorSize on each side, with the image in the middle; each
	/// flagged side's band holds that edge mirrored, and a corner is filled when either adjacent
	/// side is flagged. Unflagged bands keep the new bitmap's initial pixels. On an exception the
	/// result is disposed before rethrowing; otherwise the caller owns it.
	/// </summary>
	private static Image make9X9Image(Image image, int mirrorSize, NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection borderProtection)
	{
		Bitmap result = new Bitmap(image.Width + 2 * mirrorSize, image.Height + 2 * mirrorSize);
		try
		{
			if (image.HorizontalResolution > 0 && image.VerticalResolution > 0) result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
			using (Graphics graphics = Graphics.FromImage(result))
			{
				using Bitmap source = new Bitmap(image);
				Rectangle sourceRectangle = new Rectangle(0, 0, source.Width, source.Height);
				if (image.HorizontalResolution > 0 && image.VerticalResolution > 0) source.SetResolution(image.HorizontalResolution, image.VerticalResolution);
				int width = source.Width;
				int height = source.Height;

				if (borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Left) || borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Top))
				{
					// Flipping both ways moves each pixel (x, y) to (width-1-x, height-1-y); with
					// mirrorSize 30 and a 200x100 source, the flipped region (170, 70, 30, 30)
					// holds the original top-left 30x30 corner, point-mirrored.
					drawMirrored(graphics, source, RotateFlipType.RotateNoneFlipXY, new Rectangle(0, 0, mirrorSize, mirrorSize), new Rectangle(width - mirrorSize, height - mirrorSize, mirrorSize, mirrorSize));
				}
				if (borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Top))
				{
					// After a vertical flip the bottom mirrorSize rows hold the original top rows
					// upside down, so the band above the image continues it as a reflection.
					drawMirrored(graphics, source, RotateFlipType.RotateNoneFlipY, new Rectangle(mirrorSize, 0, width, mirrorSize), new Rectangle(0, height - mirrorSize, width, mirrorSize));
				}
				if (borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Right) || borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Top))
				{
					drawMirrored(graphics, source, RotateFlipType.RotateNoneFlipXY, new Rectangle(width + mirrorSize, 0, mirrorSize, mirrorSize), new Rectangle(0, height - mirrorSize, mirrorSize, mirrorSize));
				}
				if (borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Left))
				{
					drawMirrored(graphics, source, RotateFlipType.RotateNoneFlipX, new Rectangle(0, mirrorSize, mirrorSize, height), new Rectangle(width - mirrorSize, 0, mirrorSize, height));
				}

				// The unflipped original sits at offset (mirrorSize, mirrorSize); none of the
				// bands overlap it, so drawing it between them does not change the result.
				graphics.DrawImage(image, new Rectangle(mirrorSize, mirrorSize, width, height), sourceRectangle, GraphicsUnit.Pixel);

				if (borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Right))
				{
					drawMirrored(graphics, source, RotateFlipType.RotateNoneFlipX, new Rectangle(width + mirrorSize, mirrorSize, mirrorSize, height), new Rectangle(0, 0, mirrorSize, height));
				}
				if (borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Left) || borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Bottom))
				{
					drawMirrored(graphics, source, RotateFlipType.RotateNoneFlipXY, new Rectangle(0, height + mirrorSize, mirrorSize, mirrorSize), new Rectangle(width - mirrorSize, 0, mirrorSize, mirrorSize));
				}
				if (borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Bottom))
				{
					drawMirrored(graphics, source, RotateFlipType.RotateNoneFlipY, new Rectangle(mirrorSize, height + mirrorSize, width, mirrorSize), new Rectangle(0, 0, width, mirrorSize));
				}
				if (borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Right) || borderProtection.HasFlag(NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.Bottom))
				{
					drawMirrored(graphics, source, RotateFlipType.RotateNoneFlipXY, new Rectangle(width + mirrorSize, height + mirrorSize, mirrorSize, mirrorSize), new Rectangle(0, 0, mirrorSize, mirrorSize));
				}
			}
		}
		catch (Exception)
		{
			result.Dispose();
			throw;
		}
		return result;
	}

	/// <summary>
	/// The flips change the bitmap that is passed in, so make9X9Image passes its own copy rather
	/// than the caller's image.
	/// </summary>
	private static void drawMirrored(Graphics graphics, Bitmap source, RotateFlipType rotateFlipType, Rectangle destinationRectangle, Rectangle sourceRectangle)
	{
		// This flips the shared source in place and back again; each flip used here undoes
		// itself, so later calls see the source in its own orientation.
		source.RotateFlip(rotateFlipType);
		graphics.DrawImage(source, destinationRectangle, sourceRectangle, GraphicsUnit.Pixel);
		source.RotateFlip(rotateFlipType);
	}

	public static Image ZoomImage(Image image, float zoomFactor, NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection borderProtection, Size idealSizeForRounding)
	{
		bool hasProtection = borderProtection != NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.None;
		// The padded copy exists only for this call and is disposed in the finally block, while an
		// unpadded image stays the caller's.
		Image sourceImage = hasProtection ? make9X9Image(image, 30, borderProtection) : image;
		try
		{
			// Size is truncated and kept at least 1 before rounding; 1000x500 at 0.333 gives
			// 333x166, and with ideal 334x167 both values become 334x167.
			Size roundedSize = new Size((int)Math.Max(1f, image.Width * zoomFactor), (int)Math.Max(1f, image.Height * zoomFactor)).RoundTolerant(idealSizeForRounding);
			Size destinationSize = new Size(roundedSize.Width, roundedSize.Height);
			Bitmap bitmap = new Bitmap(destinationSize.Width, destinationSize.Height);
			// The caller owns the returned bitmap, which gets the source resolution only when both
			// of its values are positive.
			if (image.HorizontalResolution > 0 && image.VerticalResolution > 0) bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
			using Graphics graphics = Graphics.FromImage(bitmap);
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			int offset = hasProtection ? 30 : 0;
			// The source rectangle skips the frame, so only the original pixels are scaled in,
			// while filtering may read mirrored pixels just outside; the offset of 30 must match
			// the mirrorSize passed above.
			graphics.DrawImage(sourceImage, new RectangleF(0f, 0f, destinationSize.Width, destinationSize.Height), new RectangleF(offset, offset, image.Width, image.Height), GraphicsUnit.Pixel);
			return bitmap;
		}
		finally
		{
			if (hasProtection)
			{
				sourceImage.Dispose();
			}
		}
	}
}
