using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection.Operations.Edit;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp
{
    /// <summary>
    /// The actions of the main window's preview: a content address and an element selection that
    /// wait until the preview's frame page has loaded (or its page is ready), and the edits that
    /// the preview's context menu starts, which the program's main window carries out.
    /// </summary>
    internal sealed class CefPreviewActionsController
    {
        private readonly PreviewInlineEditingCefUserControl _owner;
        private string _contentUrlToOpen;
        private SelectInfo _selectInfoAfterDomReady;
        private int _inlineEditingContextMenuArticleID;

        public CefPreviewActionsController(PreviewInlineEditingCefUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>The article the context menu was opened on; throws while none is set (zero or less).</summary>
        public int InlineEditingContextMenuArticleID
        {
            get
            {
                if (!HasInlineEditingContextMenuArticleID)
                {
                    throw new ZpMainException(Resources.PreviewInlineEditingUserControl_MissingInlineEditingID);
                }

                return _inlineEditingContextMenuArticleID;
            }
            set => _inlineEditingContextMenuArticleID = value;
        }

        public bool HasInlineEditingContextMenuArticleID => _inlineEditingContextMenuArticleID > 0;

        /// <summary>The address that the frame page shows once it has loaded (see NotifyDidLoad).</summary>
        public void SetContentUrlToOpen(string url)
        {
            _contentUrlToOpen = url;
        }

        /// <summary>
        /// Shows the address in the frame page right away when it has loaded; otherwise, with
        /// changeContentUrlAfterLoaded, once it has.
        /// </summary>
        public void ExecuteCommandOpenContentUrl(string url, bool changeContentUrlAfterLoaded)
        {
            if (_owner.DidLoad)
            {
                _contentUrlToOpen = null;
                loadUrl(url);
            }
            else if (changeContentUrlAfterLoaded)
            {
                _contentUrlToOpen = url;
            }
        }

        /// <summary>The frame page has loaded: a waiting address is shown now, once.</summary>
        public void NotifyDidLoad()
        {
            var url = _contentUrlToOpen;
            _contentUrlToOpen = null;
            if (!string.IsNullOrEmpty(url))
            {
                loadUrl(url);
            }
        }

        /// <summary>Selects the element in the preview, right away or once the page is ready (NotifyDomReady).</summary>
        public void ExecuteCommandSelectElement(SelectInfo selectInfo, bool waitForDomReadyNotify)
        {
            if (waitForDomReadyNotify)
            {
                _selectInfoAfterDomReady = selectInfo;
            }
            else
            {
                selectElement(selectInfo);
            }
        }

        /// <summary>The page in the preview is ready: a waiting selection is made now, once.</summary>
        public void NotifyDomReady()
        {
            var selectInfo = _selectInfoAfterDomReady;
            _selectInfoAfterDomReady = null;
            if (selectInfo != null)
            {
                selectElement(selectInfo);
            }
        }

        private void loadUrl(string url)
        {
            _owner.NotifyInlineEditingScript("loadUrl", JsonConvert.SerializeObject(new { url }));
        }

        /// <summary>Only an element (container, paragraph, column, article) with an ID can be selected on the page.</summary>
        private void selectElement(SelectInfo selectInfo)
        {
            if (selectInfo.Type != AreaNodeType.None && selectInfo.ID > 0)
            {
                _owner.NotifyInlineEditingScript("selectElementById", JsonConvert.SerializeObject(new
                {
                    ElementId = selectInfo.ID,
                    ElementType = selectInfo.Type
                }));
            }
        }

        /// <summary>Edits the page's title in the page tree's title dialog; the preview is rebuilt after a change.</summary>
        public void ExecuteCommandEditPageTitle(int pageID)
        {
            var page = MainHost.Instance.Project.PageManager.GetPageByID(pageID);
            if (page != null && MainHost.Instance.ApplicationContext?.MainForm as Form is MainForm mainForm)
            {
                new MainTreeEditPageController(mainForm.PageTreeControl).EditPageTitle(page, true);
            }
        }

        public Task ExecuteCommandEditWebProjectLayoutLogoImage(string uniqueLayoutItemID = "logo") =>
            mainWindowActions.ExecuteCommandEditWebProjectLayoutLogoImage(uniqueLayoutItemID);

        public void ExecuteCommandEditArticle(int articleID, long formFieldID) =>
            mainWindowActions.ExecuteCommandEditArticle(articleID, formFieldID);

        public void ExecuteCommandEditShopArticle(int shopArticleID) =>
            mainWindowActions.ExecuteCommandEditShopArticle(shopArticleID);

        public void ExecuteCommandEditAttribute(string attributeName, int contextPageID) =>
            mainWindowActions.ExecuteCommandEditAttribute(attributeName, contextPageID);

        public void ExecuteCommandHtmlPageProperties(string url) =>
            ShellWebViewPreviewActionsController.ExecuteCommandHtmlPageProperties(url, _owner);

        /// <summary>The edits' dialogs belong to the program's main window.</summary>
        private static ShellWebViewPreviewActionsController mainWindowActions =>
            new ShellWebViewPreviewActionsController(MainHost.Instance.ApplicationContext.MainForm);
    }
}
