/*
 * Abstract carrier of the settings for an add operation: the target page and area, a context ID,
 * an add direction and context, a symlink flag and raw parameters. It has no behaviour of its own.
 */
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.ContentOperations.Base
{
    internal abstract class AddInformationBase
    {
        public WebPage Page { get; set; }

        public string AreaName { get; set; }
        
        public int ContextID { get; set; }

        public ArticleAddDirection Direction { get; set; }

        public ArticleAddContext Context { get; set; }

        public bool AsSymlink { get; set; }

        /// <summary>
        /// Derived on each read from Page, so it is null while Page is unset and follows any later
        /// change of Page.
        /// </summary>
        public WebProject WebProject => Page?.WebProject;

        public StringStringDictionary RawParameters { get; set; }
    }
}
