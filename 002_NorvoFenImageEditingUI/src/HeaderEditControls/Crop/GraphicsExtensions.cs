/*
 * Extension helpers that round float points and rectangles to the nearest integer ones. A
 * float-coordinate DrawImageUnscaled overload rounds its position to the nearest pixel before
 * drawing.
 */
using System.Drawing;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Crop
{
	internal static class PointExtensions
	{
		public static Point ToPoint(this PointF point)
		{
			return Point.Round(point);
		}

		public static Rectangle ToRectangle(this RectangleF rect)
		{
			return Rectangle.Round(rect);
		}
	}

	internal static class GraphicsExtensions
	{
		private static void DrawImageUnscaled(this Graphics graphics, Image image, PointF point)
		{
			graphics.DrawImageUnscaled(image, point.ToPoint());
		}

		public static void DrawImageUnscaled(this Graphics graphics, Image image, float x, float y)
		{
			graphics.DrawImageUnscaled(image, new PointF(x, y));
		}
	}
}
