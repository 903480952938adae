/*
 * Extension on IModalService that opens the page editor for a page, optionally at a start page, by
 * awaiting PageEditComponentHelper.ShowPageEditComponent and returning its ModalResult unchanged.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;

#nullable enable

namespace NorvoFen.Main.MainMaui.Components.Pages.PageEditing;

public static class PageEditCentralUiController
{
    public static async Task<ModalResult> EditPage(this IModalService modal, int pageId, StartAtPage? startAtPage = null)
    {
        var result = await PageEditComponentHelper.ShowPageEditComponent(modal, pageId, startAtPage);

        return result;
    }
}
