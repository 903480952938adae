/*
 * Replaces a header item's image. The asset and its ObjectID are stored together and the old
 * thumbnail is disposed. When an asset is given, its image is loaded, scaled for the owner control
 * and kept as the new thumbnail.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader.SelectionNew
   {
   internal static class HeaderItemInfoExtensions
      {
      public static void AssignNewImage( this HeaderItemInfo info, Control owner, WebImageAsset imageAsset )
         {
         if ( info == null )
            return;

         info.ImageAsset = imageAsset;
         info.ImageOid = imageAsset?.ObjectID;

         info.ThumbnailImage.SafeDispose();
         // With a null asset, the item ends up with no image, a null ImageOid and no thumbnail.
         info.ThumbnailImage = null;

         if ( imageAsset != null )
            {
            var loaded = imageAsset.GetImage( ImageFileVersion1.Others );
            var scaled = HeaderImageThumbnailScaleHelper.ScaleImage( owner, loaded, imageAsset.WebProject.SettingsImages.LoadImagesWithColorProfile );
            info.ThumbnailImage = scaled;
            // The loaded full-size image is disposed once the thumbnail exists.
            loaded.SafeDispose();
            }
         }
      }
   }
