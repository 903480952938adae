/*
 * Opens the article styles overview as a custom-layout modal inside GuardCallAsync, waits for it
 * to close, and returns its typed result data.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Overview;

public static class ArticleStylesOverviewComponentHelper
{
    public static async Task<ArticleStylesOverviewComponentResult?> ShowArticleStylesOverviewComponent(this IModalService modal)
    {
        var res = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var modalOptions = new ModalOptions
            {
                UseCustomLayout = true
            };
            var data = modal.Show<ArticleStylesOverviewComponent>(string.Empty, modalOptions);
            var result = await data.Result;
            return result;

        });
        
        // An unconfirmed close returns null instead of reading the data.
        return res.Confirmed ? res.GetData<ArticleStylesOverviewComponentResult>() : null;
    }
}
