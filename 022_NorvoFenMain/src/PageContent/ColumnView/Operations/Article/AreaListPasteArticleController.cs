using System;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Paste;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Article
{
    /// <summary>
    /// Controller class for the list paste article operations.
    /// </summary>
    internal sealed class AreaListPasteArticleController
    {
        private readonly AreaArticleListUserControl _owner;
        private readonly WebPage _page;

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaListPasteArticleController"/> class.
        /// </summary>
        /// <param name="owner">Owner user control.</param>
        /// <param name="page">Page.</param>
        public AreaListPasteArticleController(AreaArticleListUserControl owner, WebPage page)
        {
            _owner = owner;
            _page = page;
        }

        /// <summary>
        /// Pastes an articles in the list.
        /// </summary>
        /// <param name="asSymlink">If set to <c>true</c> will paste article as symlink.</param>
        public void PasteArticles(bool asSymlink)
        {
            // The paste reuses the add-article target information, so it goes into the same place
            // a new article would.
            var addInformation = AreaListAddArticleController.CreateAddInformation(_owner, _page);

            // Set after the information is created and before the paste, so the paste controller
            // sees the requested link mode.
            addInformation.AsSymlink = asSymlink;
            var pasteOk = new ArticlePasteController().PasteArticle(addInformation);

            // A failed paste leaves the list untouched.
            if (pasteOk)
            {
                // A paste on the same page refills all lists, otherwise only this list is
                // refilled.
                if (addInformation.IsOnSamePage())
                {
                    _owner.RefillAll(null, true);
                }
                else
                {
                    _owner.Refill((Action<MyTreeList>)null, true);
                }
            }
        }
    }
}
