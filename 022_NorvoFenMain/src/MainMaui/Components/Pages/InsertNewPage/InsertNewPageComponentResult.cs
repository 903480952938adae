/*
 * Carries the new page's ID back to the dialog's caller.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage;

public sealed class InsertNewPageComponentResult
{
    public int PageId { get;set; }
}
