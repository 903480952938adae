/*
 * Image helpers, chiefly nine-slice drawing: DrawImage cuts the source into a 3x3 grid by a margin
 * Padding and draws each cell into the matching cell of the destination. calculateRectangles
 * builds both grids from the same margins, so corners keep their pixel size while edges stretch
 * along one axis and the center along both. checkDrawImage skips any empty cell.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.Custom
{
	public static class ScaledImageDrawHelper
	{
		/// <summary>
		/// Nullable aware
		/// </summary>
		public static bool IsDisposed(this Image image)
		{
			try
			{
				// Treats null, an image with both sides non-positive, or one whose size can't be
				// read as disposed.
				if (image == null || image.Width <= 0 && image.Height <= 0)
					return true;
				return false;
			}
			catch (ObjectDisposedException)
			{ return true; }
			catch (ArgumentException)
			{ return true; }
		}

		public static Image ZoomImage(this Image image, float factor, InterpolationMode interpolationMode = InterpolationMode.NearestNeighbor)
		{
			// The new size truncates: factor 1.5 on 10x7 gives 15x10. The caller owns the result.
			var imageNew = new Bitmap((int)(image.Width * factor), (int)(image.Height * factor));

			using (var g = Graphics.FromImage(imageNew))
			{
				g.InterpolationMode = interpolationMode;
				g.DrawImage(image, new Rectangle(0, 0, imageNew.Width, imageNew.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
				return imageNew;
			}
		}

		public static void DrawImage(Graphics g, Image image, Padding sourceImageCutMargins, Rectangle destinationRectangle, ImageAttributes? attributes = null)
		{
			if (image == null)
				return;

			// Both grids are built over sizes one pixel wider and taller than given, so the right
			// and bottom cells extend one pixel further.
			calculateRectangles(out var sr1, out var sr2, out var sr3, out var sr4, out var sr5, out var sr6, out var sr7, out var sr8, out var sr9, sourceImageCutMargins, new Rectangle(0, 0, image.Width + 1, image.Height + 1));
			calculateRectangles(out var dr1, out var dr2, out var dr3, out var dr4, out var dr5, out var dr6, out var dr7, out var dr8, out var dr9, sourceImageCutMargins, new Rectangle(destinationRectangle.Left, destinationRectangle.Top, destinationRectangle.Width + 1, destinationRectangle.Height + 1));

			checkDrawImage(image, g, sr1, dr1, attributes);
			checkDrawImage(image, g, sr2, dr2, attributes);
			checkDrawImage(image, g, sr3, dr3, attributes);
			checkDrawImage(image, g, sr4, dr4, attributes);
			checkDrawImage(image, g, sr5, dr5, attributes);
			checkDrawImage(image, g, sr6, dr6, attributes);
			checkDrawImage(image, g, sr7, dr7, attributes);
			checkDrawImage(image, g, sr8, dr8, attributes);
			checkDrawImage(image, g, sr9, dr9, attributes);
		}

		private static void calculateRectangles(out Rectangle sr1, out Rectangle sr2, out Rectangle sr3, out Rectangle sr4, out Rectangle sr5, out Rectangle sr6, out Rectangle sr7, out Rectangle sr8, out Rectangle sr9, Padding sourceImageCutMargins, Rectangle rectangle)
		{
			// Example: source 10x10 with margins of 2 gives rectangle (0,0,11,11) and margins
			// (2,2,7,7) with Right 9 and Bottom 9, so corner sr1 is (0,0,2,2), sr9 (9,9,2,2) and
			// the center (2,2,7,7). A 100x50 destination at (5,5) gives center (7,7,97,47) and
			// corner (104,54,2,2).
			var margins = translateMargins(sourceImageCutMargins, rectangle);
			var realLeft = rectangle.Left;
			var realTop = rectangle.Top;

			sr1 = new(realLeft, realTop, margins.Left, margins.Top);
			sr2 = new(realLeft + margins.Left, realTop, margins.Width, margins.Top);
			sr3 = new(realLeft + margins.Right, realTop, rectangle.Width - margins.Right, margins.Top);
			sr4 = new(realLeft, realTop + margins.Top, margins.Left, margins.Height);
				var r5 = margins;
				r5.X = realLeft + margins.Left;
				r5.Y = realTop + margins.Top;
				sr5 = r5;
			sr6 = new(realLeft + margins.Right, realTop + margins.Top, rectangle.Width - margins.Right, margins.Height);
			sr7 = new(realLeft, realTop + margins.Bottom, margins.Left, rectangle.Height - margins.Bottom);
			sr8 = new(realLeft + margins.Left, realTop + margins.Bottom, margins.Width, rectangle.Height - margins.Bottom);
			sr9 = new(realLeft + margins.Right, realTop + margins.Bottom, rectangle.Width - margins.Right, rectangle.Height - margins.Bottom);
		}

		private static void checkDrawImage(Image i, Graphics g, Rectangle sr, Rectangle dr, ImageAttributes? attributes)
		{
			// Zero margins, or a destination smaller than the margins, yield cells with zero or
			// negative size, which are skipped.
			if (sr.Width <= 0 || sr.Height <= 0 || dr.Width <= 0 || dr.Height <= 0)
				return;

			if (attributes == null)
				g.DrawImage(i, dr, sr, GraphicsUnit.Pixel);
			else
				g.DrawImage(i, dr, sr.X, sr.Y, sr.Width, sr.Height, GraphicsUnit.Pixel, attributes);
		}

		private static Rectangle translateMargins(Padding margins, Rectangle rectangle)
		{
			// The inner rectangle's X and Y are the left and top margins; its Right and Bottom
			// land where the far margins begin.
			return new Rectangle(margins.Left, margins.Top, rectangle.Width - margins.Right - margins.Left, rectangle.Height - margins.Bottom - margins.Top);
		}
	}
}
