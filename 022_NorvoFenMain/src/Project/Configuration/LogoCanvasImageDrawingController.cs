using System.Drawing;
using System.Drawing.Drawing2D;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.Main.Project.Configuration
{
	/// <summary>
	/// Draws the pictures of the image fields in the dialogs: the hover picture that an image shows
	/// under the mouse ("click to change" on the dimmed image), and text pictures in the field's size
	/// ("no image", "drop image here"). The caller owns the returned images.
	/// </summary>
	internal static class LogoCanvasImageDrawingController
	{
		/// <summary>
		/// The image in the given size, dimmed, with the text centred on it and, for a border width
		/// above 0, a frame in the text colour.
		/// </summary>
		public static Image DrawLogoImageHover(Image normalImage, Size size, string text, int borderWidth = 0)
		{
			var width = size.Width > 0 ? size.Width : 1;
			var height = size.Height > 0 ? size.Height : 1;
			var bitmap = new Bitmap(width, height);
			using (var graphics = Graphics.FromImage(bitmap))
			{
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				if (normalImage != null)
				{
					graphics.DrawImage(normalImage, new Rectangle(0, 0, width, height));
				}

				using (var dimBrush = new SolidBrush(Color.FromArgb(160, Color.Black)))
				{
					graphics.FillRectangle(dimBrush, 0, 0, width, height);
				}

				drawCenteredText(graphics, text, ProducerSkinManager.Instance.Common.DialogNormalControlFont, Color.White, new Rectangle(0, 0, width, height));

				if (borderWidth > 0)
				{
					using var pen = new Pen(Color.White, borderWidth) { Alignment = PenAlignment.Inset };
					graphics.DrawRectangle(pen, 0, 0, width - 1, height - 1);
				}
			}

			return bitmap;
		}

		/// <summary>
		/// A picture of the given size in the background colour with the text centred in the dialog
		/// font's family at the given size; a drop target gets a dashed frame in the text colour.
		/// </summary>
		public static Image DrawTextImage(Color backgroundColor, Color textColor, float fontSize, Size size, string text, bool isDropTarget, GraphicsUnit fontUnit = GraphicsUnit.Point)
		{
			var width = size.Width > 0 ? size.Width : 1;
			var height = size.Height > 0 ? size.Height : 1;
			var bitmap = new Bitmap(width, height);
			using (var graphics = Graphics.FromImage(bitmap))
			using (var backgroundBrush = new SolidBrush(backgroundColor))
			using (var font = new Font(ProducerSkinManager.Instance.Common.DialogNormalControlFont.FontFamily, fontSize, FontStyle.Regular, fontUnit))
			{
				graphics.FillRectangle(backgroundBrush, 0, 0, width, height);
				drawCenteredText(graphics, text, font, textColor, new Rectangle(0, 0, width, height));

				if (isDropTarget)
				{
					using var pen = new Pen(textColor, 1) { DashStyle = DashStyle.Dash };
					graphics.DrawRectangle(pen, 2, 2, width - 5, height - 5);
				}
			}

			return bitmap;
		}

		private static void drawCenteredText(Graphics graphics, string text, Font font, Color color, Rectangle bounds)
		{
			if (string.IsNullOrEmpty(text)) return;

			using var brush = new SolidBrush(color);
			using var format = new StringFormat
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center,
				Trimming = StringTrimming.EllipsisWord
			};
			graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			graphics.DrawString(text, font, brush, bounds, format);
		}
	}
}
