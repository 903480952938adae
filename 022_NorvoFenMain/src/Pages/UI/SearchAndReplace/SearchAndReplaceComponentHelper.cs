/*
 * Opens the search-and-replace modal with a mode and starting parameters, waits for it to close,
 * and can then move the main tree to the article the user picked. The public extension method
 * fills in default parameters when none are given and hands off to the private method. That method
 * wraps the actual modal call in ModalRefCountGuard.GuardCallAsync. A cancelled modal yields null;
 * otherwise the typed result is returned whether or not navigation took place.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using System.Threading.Tasks;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Pages.Selection;
using NorvoFen.Main.PageContent.UI.ColumnView;

using NorvoFen.Main.Shell.UI.Main.BusinessLogic;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Pages.UI.SearchAndReplace;

internal static class SearchAndReplaceComponentHelper
{
  /// <summary>
  /// Pass gotoIsHandledByCaller as true to do the navigation yourself from the returned PageId and
  /// ArticleId instead of having it done here.
  /// </summary>
  public static async Task<SearchAndReplaceComponentResult?> ShowSearchAndReplaceComponentIntelli(this IModalService modal,
                                                                                                  SearchAndReplaceComponentMode mode,
                                                                                                  SearchAndReplaceInitializationParameters? initializationParameters = null,
                                                                                                  bool gotoIsHandledByCaller = false)
  {
    ModalResult result = await showSearchAndReplaceComponent(modal,
                                                             mode,
                                                             initializationParameters ?? new SearchAndReplaceInitializationParameters());
    if (result.Cancelled)
    {
      return null;
    }

    var searchAndReplaceComponentResult = result.GetData<SearchAndReplaceComponentResult>();
    // Navigation runs only when the caller has not taken it over, result data exists and the user
    // asked for it.
    if (!gotoIsHandledByCaller && searchAndReplaceComponentResult != null && searchAndReplaceComponentResult.WantGoto)
    {
      // The target is an article node identified by both its page id and its article id.
      MainTreeGotoController.Goto(new GotoSelectInfo()
      {
        PageID = searchAndReplaceComponentResult.PageId,
        ID = searchAndReplaceComponentResult.ArticleId,
        Type = AreaNodeType.Article
      });
    }

    return searchAndReplaceComponentResult;
  }

  private static async Task<ModalResult> showSearchAndReplaceComponent(IModalService modal,
                                                                       SearchAndReplaceComponentMode mode,
                                                                       SearchAndReplaceInitializationParameters initializationParameters)
  {
    return
      await ModalRefCountGuard.GuardCallAsync(async () =>
      {
        var options = new ModalOptions()
        {
          UseCustomLayout = true
        };
        var parameters = new ModalParameters();
        // These keys must match the parameter names of SearchAndReplaceComponent, because Blazor
        // binds modal parameters by name.
        parameters.Add("Mode", mode);
        parameters.Add("InitializationParameters", initializationParameters);

        IModalReference modalReference = modal.Show<SearchAndReplaceComponent>(string.Empty, parameters, options);
        // Suspends until the modal is closed or cancelled.
        ModalResult modalResult = await modalReference.Result;

        return modalResult;
      });
  }
}
