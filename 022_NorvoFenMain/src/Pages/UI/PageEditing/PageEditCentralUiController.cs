/*
 * Adds page editing to the modal service as an extension method, so any caller holding an
 * IModalService can open the page editor for a page id and await its result in one call.
 */
using System.Diagnostics.CodeAnalysis;
using Blazored.Modal;
using Blazored.Modal.Services;

namespace NorvoFen.Main.Pages.UI.PageEditing;

public static class PageEditCentralUiController
{
    public static async Task<PageEditComponentResult> EditPage(this IModalService modal, int pageId, StartAtPage? startAtPage = null, string? initialAttributeSearchText = null)
    {
        var result = await PageEditComponentHelper.ShowPageEditComponentIntelli(modal, pageId,
                                                                                startAtPage, initialAttributeSearchText);
        return result;
    }
}
