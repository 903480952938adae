/*
 * Fills the whole target size with an image. ProducerImageScaler scales and crops a temporary
 * copy, which is drawn from the top-left origin and then disposed.
 */
using System.Drawing;
using NorvoFen.BaseImaging;
using NorvoFen.RuntimeBase.Images;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.UIHelper
{
    internal static class ImageDrawHelper
    {
        public static void DrawImageProportionallyCoverAll(Graphics g, Size size, Image image, bool useEmbeddedColorManagement)
        {
            using (var img = ProducerImageScaler.ScaleAndCropImageBoundingBox(image, size.Width, size.Height, true, useEmbeddedColorManagement, null))
            {
                // Source and destination rectangles are both exactly the target size in pixels, so
                // the scaled copy is drawn at 1:1.
                g.DrawImage(img, new Rectangle(0, 0, size.Width, size.Height), 0, 0, size.Width, size.Height, GraphicsUnit.Pixel);
            }
        }
    }
}
