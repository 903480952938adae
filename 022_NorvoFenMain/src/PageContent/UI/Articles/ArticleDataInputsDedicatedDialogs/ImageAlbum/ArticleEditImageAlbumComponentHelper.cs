/*
 * Extension on the Blazored modal service that opens the image-album article editor. If the
 * article is empty and has no "album" value, the user first picks an album through a quick import,
 * and the article takes that album's name and id. The editor then opens with a custom layout, and
 * its result is returned. The whole sequence runs inside ModalRefCountGuard.GuardCallAsync.
 */
using System.Threading.Tasks;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum;

public static class ArticleEditImageAlbumComponentHelper
{
    public static async Task<Blazored.Modal.Services.ModalResult> ShowArticleEditImageAlbumComponent(this Blazored.Modal.Services.IModalService modal, WebArticle article, long? formFieldId = null, NorvoFen.Main.PageContent.Articles.Helper.ArticleEditFormContextInformation? contextInformation = null)
    {
        // Read before the guard runs. A missing key, or a blank or whitespace value, counts as no
        // album.
        var cid = article.Values.TryGetValue("album", out string? album) ? (album? .ToString()) : null;
          return await ModalRefCountGuard.GuardCallAsync(async () =>
          {
              bool trytToCreateNewAlbum = false;
              if ((article?.IsEmpty ?? false) && string.IsNullOrWhiteSpace(cid))
              {
                  var albumExisting = await AssetManagementImagesComponentUiHelper.QuickImportAlbum(modal, false, null);
                  if (albumExisting == null)
                  {
                      // Cancelling the album pick cancels the whole call, so the editor never
                      // opens.
                      return Blazored.Modal.Services.ModalResult.Cancel();
                  }
                  else
                  {
                      article.Name = albumExisting.UINameIntelligent;
                      // The article is changed here, before the editor opens, and the change stays
                      // on the article whatever the editor later returns.
                      article.Values["album"] = albumExisting .ObjectID;
                      trytToCreateNewAlbum = true;
                  }
              }


              var options = new Blazored.Modal.ModalOptions()
              {
                  UseCustomLayout = true
              };

              var parameters = new Blazored.Modal.ModalParameters();
              parameters.Add("Article", article);
              // These key strings must match the editor component's parameter names exactly,
              // including "FormFeldId" as spelled.
              parameters.Add("FormFeldId", formFieldId);
              parameters.Add("CreatedAlbumForNewArticle", trytToCreateNewAlbum);
              parameters.Add("ContextInformation", contextInformation);

              try
              {
                  var frmRef = modal.Show<ArticleEditImageAlbumComponent>(string.Empty, parameters, options);
                  // Waits until the dialog closes.
                  var res = await frmRef.Result;
                  return res;
              }
              catch
              {
                  throw;
              }
          });
    }
}
