/*
 * Produces new bitmaps tinted with a color, from a bitmap or from an SVG. The SVG overloads render
 * to a temporary bitmap, dispose it after copying, and route through the bitmap overload. That
 * overload draws with the nine-slice helper using zero margins, so the whole image is drawn as one
 * slice. The caller owns each returned image.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox
{
	public static class ImageColorizingHelper
	{
		public static Image ColorizeImage(Image image, Color color, Color? backColor = null)
		{
			var coloredImage = new Bitmap(image.Width, image.Height);
			using (Graphics g = Graphics.FromImage(coloredImage))
			{
				g.Clear(backColor ?? Color.Transparent);
				// Empty or Transparent copies the image unchanged onto the background; any other
				// color draws through ImageColorizer's attributes.
				if (color == Color.Empty || color == Color.Transparent)
					ScaledImageDrawHelper.DrawImage(g, image, Padding.Empty, new Rectangle(Point.Empty, image.Size), null);
				else
				{
					ImageAttributes ia = ImageColorizer.GetColoredAttributes(color);
					ScaledImageDrawHelper.DrawImage(g, image, Padding.Empty, new Rectangle(Point.Empty, image.Size), ia);
				}
				return coloredImage;
			}
		}

		public static Image ColorizeImage(SvgImage image, Color color, Color? backColor = null, double scaleFactor = 1)
		{
			using (var svgBitmap = new SvgBitmap(image).Render(null, scaleFactor, DefaultBoolean.Default, DefaultBoolean.Default))
				return ColorizeImage(svgBitmap, color, backColor);
		}

		public static Image ColorizeImage(SvgImage image, Color color, Size size, Color? backColor = null)
		{
			using (var svgBitmap = new SvgBitmap(image).Render(size, null, DefaultBoolean.Default, DefaultBoolean.Default))
				return ColorizeImage(svgBitmap, color, backColor);
		}

		public static Image ColorizeImageBoundingBox(SvgImage image, Color color, Size boundingSize, Color? backColor = null, bool allowEnlarge = false)
		{
			// The SVG's own size is truncated to whole pixels before being passed with
			// boundingSize and allowEnlarge to ImageScaler.CalculateNewSize.
			var newSize = ImageScaler.CalculateNewSize (new Size ((int)image.Width, (int)image.Height), boundingSize, allowEnlarge);

			using (var svgBitmap = new SvgBitmap(image).Render(newSize, null, DefaultBoolean.Default, DefaultBoolean.Default))
				return ColorizeImage(svgBitmap, color, backColor);
		}
	}
}
