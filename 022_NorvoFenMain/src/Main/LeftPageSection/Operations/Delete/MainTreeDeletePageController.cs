/*
 * Deletes a page through PageDeleteController and reacts to the outcome in the tree. A null page
 * returns None without any dialog. OK and Cancelled are passed through unchanged, WantGoto
 * navigates to the article where the deletion stopped, and any other result throws.
 */
using System;
using NorvoFen.Main.Main.ContentOperations.Page.Delete;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Main.LeftPageSection.Operations.Delete
{
    /// <summary>
    /// Enthält die direkten besonderen Logiken hinter dem Delete-Command der Page-Tree-Section.
    /// </summary>
    internal sealed class MainTreeDeletePageController
    {
        private MainPageTreeUserControl _owner;


        public MainTreeDeletePageController(MainPageTreeUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Löscht die angegebene Page und zeigt ggf. Informationen an.
        /// </summary>
        public PageDeleteResult DeletePage(WebPage page, PageDeleteInformation info = null)
        {
            if (page == null)
            {
                return PageDeleteResult.None;
            }
            
            // A new PageDeleteController is built for each call, using the same owner control.
            var result = new PageDeleteController(_owner).DeletePage(page, info);
            var deleteResult = result.DeleteResult;

            switch (deleteResult)
            {
                case PageDeleteResult.OK:
                case PageDeleteResult.Cancelled:
                    break;

                // The result carries the page and article IDs where deletion was blocked, and the
                // tree navigates there as an Article node.
                case PageDeleteResult.WantGoto:
                    // Fehler - weiterhin beim verhinderten Goto ansetzen.
                    TreeGotoController.Goto(
                        new SelectInfo
                        {
                            PageID = result.PageID,
                            ID = result.ArticleID,
                            Type = AreaNodeType.Article
                        });
                    break;

                default:
                    // Any other value, including None, ends in ArgumentOutOfRangeException instead
                    // of being returned.
                    throw new ArgumentOutOfRangeException(nameof(result.DeleteResult), result.DeleteResult, null);
            }

            // For WantGoto the value is returned after navigation, so callers still see it.
            return result.DeleteResult;
        }
    }
}
