/*
 * Carries a page ID, an optional anchor name and the source of a page selection.
 */
using NorvoFen.RuntimeBase.Eventing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Main.LeftPageSection
{
    public class PageSelectInformation
    {
        public int PageID { get; set; }

        public string? AnchorName { get; set; }

        public PageSelectSource Source { get; set; }
    }
}
