/*
 * Renders trimmed text, in the given font or the skin's dialog font, centered on a solid
 * background into a new bitmap of exactly the requested size, which the caller then owns.
 */
using System.Drawing;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;

internal static class CenteredTextOnImageDrawer {
    private const int InnerBorder = 8;

    public static Image DrawCenteredText(string text, Color textColor, Color backgroundColor, Size exactDimensions, Font? alternativeFont = null) {
        // Trimming keeps leading or trailing whitespace from shifting the measured width and so
        // from throwing off the centering.
        text = text.Trim();
        var rectangleBackgroundColor = backgroundColor;
        var textColorBrush = textColor;
        var bitmap = new Bitmap(exactDimensions.Width, exactDimensions.Height);
        using (var graphics = Graphics.FromImage(bitmap)) {
            using var backgroundBrush = new SolidBrush(rectangleBackgroundColor);
            using var textBrush = new SolidBrush(textColorBrush);
            graphics.FillRectangle(backgroundBrush, 0, 0, exactDimensions.Width, exactDimensions.Height);

            var stringFormat = new StringFormat {
                FormatFlags = StringFormatFlags.NoWrap,
                Trimming = StringTrimming.EllipsisCharacter,
                Alignment = StringAlignment.Near,
            };

            // Measurement is capped at width minus 24 and height minus 16, with no wrapping and
            // with ellipsis trimming, so for a 200x50 target the text gets at most 176x34.
            var textSize = graphics.MeasureString(
                text,
                alternativeFont ?? ProducerSkinManager.Instance.Common.DialogNormalControlFont,
                new SizeF(exactDimensions.Width - InnerBorder - 16, exactDimensions.Height - InnerBorder - InnerBorder),
                stringFormat).ToSize();

            // The box is centered using the measured size and then widened by two pixels; for
            // example, width 200 and text width 100 give x 50 and a 102-pixel-wide box.
            var centerRectangle = new Rectangle(
                (exactDimensions.Width - textSize.Width) / 2,
                (exactDimensions.Height - textSize.Height) / 2,
                textSize.Width + 2,
                textSize.Height);

            graphics.DrawString(
                text,
                alternativeFont ?? ProducerSkinManager.Instance.Common.DialogNormalControlFont,
                textBrush,
                centerRectangle,
                stringFormat);

            return bitmap;
        }
    }
}
