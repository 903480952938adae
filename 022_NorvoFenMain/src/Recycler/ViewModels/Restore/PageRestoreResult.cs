/*
 * A restore result for pages, with the base Goto target cast to WebPage.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Recycler.ViewModels.Restore;

public sealed class PageRestoreResult : BaseRestoreResult
{
    public new WebPage? Goto
    {
        get => (WebPage?)base.Goto;
        set => base.Goto = value;
    }
}
