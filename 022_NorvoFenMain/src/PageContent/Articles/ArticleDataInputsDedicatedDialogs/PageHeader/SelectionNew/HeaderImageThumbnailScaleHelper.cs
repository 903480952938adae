/*
 * Produces header item thumbnails sized to the content image dimensions that
 * CombinedTopSelectionSelectionControl reports for the owner control.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend;
using NorvoFen.RuntimeBase.Images;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader.SelectionNew
   {
   internal static class HeaderImageThumbnailScaleHelper
      {
      public static Image ScaleImage( Control owner, Image image, bool useEmbeddedColorManagement )
         {
         var contentsize = CombinedTopSelectionSelectionControl.GetContentImageDimensions( owner );
         // The caller's color-management flag passes through unchanged, while the other scaler
         // options are fixed here.
         var scaled = ProducerImageScaler.ScaleAndCropImageBoundingBox( image, contentsize.Width, contentsize.Height, true, useEmbeddedColorManagement, null );
         return scaled;
         }
      }
   }
