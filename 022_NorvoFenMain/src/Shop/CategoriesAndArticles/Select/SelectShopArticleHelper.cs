/*
 * Opens the combined category and article management dialog in selection mode, preselecting an
 * article, and returns either the chosen article ID or a canceled flag.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.CategoriesAndArticles.Main;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.CategoriesAndArticles.Select
{
  /// <summary>
  /// SelectShopArticle Hilfeklasse.
  /// </summary>
  public static class SelectShopArticleHelper
  {
    public sealed class SelectArticleResult
    {
      /// <summary>
      /// Meaningful only when Canceled is false; on cancel it stays 0.
      /// </summary>
      public int ArticleId { get; set; }

      public bool Canceled { get; set; }
    }

    /// <summary>
    /// Auswahl-Dialog für Shop-Artikel anzeigen.
    /// </summary>
    public static SelectArticleResult SelectArticle(
      ShopArticleModel initialArticleToSelect)
    {
      using (var dlg = new CombinedCategoryArticleManagementForm())
      {
        dlg.Initialize(initialArticleToSelect, true);
        // Any dialog result other than OK counts as canceled, including closing the window.
        if (dlg.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
        {
          return new SelectArticleResult() { Canceled = true };
        }

        // The selected ID is read while the dialog still exists, before the using block disposes
        // it.
        return new SelectArticleResult()
        {
          Canceled = false,
          ArticleId = dlg.GetSelectedArticleId(),
        };
      }
    }
  }
}
