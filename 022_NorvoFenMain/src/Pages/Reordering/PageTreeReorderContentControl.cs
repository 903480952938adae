/*
 * Shows a page tree in which the user drags pages to change their order and nesting, with an
 * instruction label above it. Initialize has to be called before the control loads. It stores the
 * page to select, switches the tree to simple mode, gives it an empty double-click handler and
 * attaches the focus and hover border. On Load the tree is filled and the stored page is selected.
 * Label hyperlink clicks are passed to a shared link handler.
 */
using System;
using DevExpress.Utils;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBusinessLogic;

namespace NorvoFen.Main.Pages.Reordering
{
    public partial class PageTreeReorderContentControl : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        private readonly FocusAndHoverBorderEnabler _enabler = new FocusAndHoverBorderEnabler();
        /// <summary>
        /// Written by Initialize and read in the Load handler. It stays 0 if Initialize was not
        /// called first.
        /// </summary>
        private int _selectedPageId;

        public PageTreeReorderContentControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true in every case, without looking at the tree.
        /// </summary>
        public bool WasSomethingModified => true;

        public void Initialize(int selectedPageId)
        {
            _selectedPageId = selectedPageId;
            pageTreeView.TreeView.IsSimpleMode = true; // <-- wichtig!
            // Replaces the null handler set in InitializeComponent with an empty one.
            pageTreeView.ExternalDoubleClickHandler = ()=>{};

            _enabler.Attach(pageTreeView, false, true);
        }

        private void PageTreeReorderContentControl_Load(object sender, EventArgs e)
        {
            pageTreeView.TreeView.Fill(null);
            // Runs after Fill, and the selection is tagged as coming from a dialog.
            pageTreeView.TreeView.SelectPage(new PageSelectInformation {PageID = _selectedPageId, Source = PageSelectSource.Dialog});
        }

        private void pageTreeView_AfterSelect(object sender, EventArgs e)
        {
        }

        private void extendedHtmlLabel1_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // Hands the clicked link, such as the info command in the label text, to the shared
            // handler.
            FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink(e.Link);
        }
    }
}
