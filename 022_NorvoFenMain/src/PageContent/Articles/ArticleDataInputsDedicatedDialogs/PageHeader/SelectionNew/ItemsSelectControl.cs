/*
 * Declares the items selection control as CombinedTopSelectionSelectionControl, adding no behavior
 * of its own.
 */
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader.SelectionNew
   {
   public class ItemsSelectControl : CombinedTopSelectionSelectionControl
      {
      }
   }
