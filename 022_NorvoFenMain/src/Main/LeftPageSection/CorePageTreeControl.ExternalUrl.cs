using NorvoFen.Main.Main.MainWindow.Core;

namespace NorvoFen.Main.Main.LeftPageSection
{
    public partial class CorePageTreeControl
    {
        /// <summary>
        /// Follows a link of the preview into the tree: selects the page that the main window's URL
        /// lookup knows for the address (of the preview or of the published website). An address
        /// of no page, or a tree outside the main window, changes nothing.
        /// </summary>
        public bool SelectExternalUrl(string url)
        {
            var pageID = (FindForm() as MainForm)?.PageUrlLookup.GetPageIDForUrl(url) ?? 0;

            return pageID > 0 && SelectPage(new PageSelectInformation
            {
                PageID = pageID,
                Source = PageSelectSource.OnNavigatingHandler
            });
        }
    }
}
