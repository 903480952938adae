using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;
using NorvoFen.Main.BuildPublish.GuiBinding;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.RuntimeBusinessLogic.BuildPublish;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.Main.Publishing.BuildConfiguration;
using System.Windows.Forms;

namespace NorvoFen.Main.BuildPublish.Central
{
    internal static class BuildPublishCentralHelper
    {

        /// <summary>
        /// Returns the page to build by falling back step by step: the given page, then the
        /// article's page, then the page selected in the page tree, then the first active global
        /// page under the selected project folder. The result is null when none of these yields a
        /// page.
        /// </summary>
        public static WebPage? DetectPageIntelligent(WebPage? page = null, WebArticle? article = null)
        {
            // Prüfe, ob eine Seite vorhanden ist, und wenn ja, gebe diese zurück.
            if (page == null)
            {
                if (article != null)
                {
                    // An explicitly given page takes precedence, so the article is only consulted
                    // when page is null.
                    page = article.Page;
                }
            }

            if (page == null)
            {
                // Prüfe, ob die aktuell im Page-Tree selektierte Seite vorhanden ist, und wenn ja, gebe diese zurück.
                int? selectedID = MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnGetPageTreeSelectedPageID?.Invoke();
                // When there is no main form, no handler or no selection, the ID falls back to 0
                // and is looked up as an ID like any other.
                page = MainHost.Instance.Project.PageManager.GetPageByID(selectedID ?? 0);

                if (page == null)
                {
                    // Prüfe, ob der aktuell im Page-Tree selektierte Ordner einen Ordner einer globalen Seitenhierarchie enthält. 
                    // Verwende die die Seite, falls sie vorhanden ist.
                    int? globalFolderID = MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnGetPageTreeSelectedProjectFolderID?.Invoke();
                    // The folder ID falls back to 0 in the same way. The folder may be null, and
                    // whatever GetFirstGlobalPage does with it decides the result.
                    WebProjectFolder folder = MainHost.Instance.Project.PageManager.GetProjectFolderByID(globalFolderID ?? 0);
                    // Inactive pages are skipped, but hidden pages still count, so a hidden global
                    // page can be chosen.
                    page = MainHost.Instance.Project.PageManager.GetFirstGlobalPage(folder, PageActiveMode.ActiveOnly, PageVisibleMode.VisibleAndHidden);
                }
            }

            return page;
        }



        public static void EnsurePublishSettingsPresent()
        {
        }

    }

}
