/*
 * Holds one header selection item's editable data: title styling, description, an image reference
 * with its click-link settings, and the loaded WebImageAsset. AssignNewImage keeps ImageOid and
 * ImageAsset in step.
 */
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;
using NorvoFen.RuntimeBase.Html;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader.SelectionNew
   {
   public class HeaderItemInfo : BaseHeaderItemInfo
      {
      public string TitleAlign { get; set; }
      public string TitleLevel { get; set; }
      public string TitleColor { get; set; }

      public string Description { get; set; }

      public string ImageOid { get; set; }
      public string ImageClickUrl { get; set; }
      public string ImageClickTarget { get; set; }
      public bool ImageClickNoFollow { get; set; }

      public WebImageAsset ImageAsset { get; set; }

      public string TitleOrDescription
         {
         get
            {
            // A null or empty Title falls back to the description, which is converted from HTML to
            // plain text first.
            if ( !string.IsNullOrEmpty( Title ) )
               return Title;

            return ProducerHtmlHelper.ConvertHtmlToPlainText( Description );
            }
         }
      }
   }
