/*
 * Shows one template area of a page as a tree of articles, containers, paragraphs and paragraph
 * columns, and turns menu clicks, keys and routed app commands into calls on the content
 * controllers. The constructor registers the control with UICommandRoutingEngine. The engine then
 * asks CheckCommandEnabled, which decides from the selection count, the project state, the
 * clipboard kind and the symlink status. ExecuteCommand only calls PerformClick on the matching
 * bar button, so routed commands, keys and popup menus all end in the same click handlers. The
 * page passed to Refill(areaInfo, parentPage) is kept in _parentPage and reused by the
 * parameterless Refill, by new-article and by paste, so a full Refill must come first. Before a
 * popup menu opens, doUpdateUIForPopup copies the engine's enablement onto the menu buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.Lc;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ActionEnabling;
using NorvoFen.Main.App;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList;
using NorvoFen.Main.PageContent.ColumnView.Operations.Article;
using NorvoFen.Main.PageContent.ColumnView.Operations.Container;
using NorvoFen.Main.PageContent.ColumnView.Operations.Paragraph;
using NorvoFen.Main.PageContent.ColumnView.Operations.ParagraphColumn;
using NorvoFen.Main.PageContent.ColumnView.Operations.Symlink;
using NorvoFen.Main.Project.ObjectViewer;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Edit;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Edit;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Edit;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Delete;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Delete;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Delete;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Delete;
using NorvoFen.Main.Project.Deletion;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomListHeaderNew;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    // =====================================
    // User Control: ITEM LIST ARTICLE
    // =====================================
    public partial class AreaArticleListUserControl :
        FocusHandlingUserControlBase, IUICommandRoutingTarget
    {
        /// <summary>
        /// Assigned only by Refill(areaInfo, parentPage, ...) and stays null until then. The
        /// parameterless Refill throws while it is null, and AddArticle and the paste controllers
        /// read it as their target page.
        /// </summary>
        private WebPage _parentPage;

        // Constructor
        public AreaArticleListUserControl()
        {
            // Must run first, because the routing registration and the popup helpers below use the
            // designer-created menus.
            this.InitializeComponent();
            // In the designer the control is not registered with the global routing engine and
            // gets no popup helpers.
            if (!DesignModeHelper.IsDesignMode) 
            {
                // From now on the engine calls CheckCommandEnabled and ExecuteCommand on this
                // control and watches treeView through ObservableControl.
                UICommandRoutingEngine.Current.AddTarget(this);
                new PopupMenuCloseHelper(noItemPopupMenu);
                new PopupMenuCloseHelper(hasItemPopupMenu);
            }
        }

        /// <summary>
        /// Runs on every tree selection change. It is skipped while treeView reports
        /// IgnoreSelectionChanges, so selection changes it flags as ignorable trigger no routing or
        /// UI update.
        /// </summary>
        private void treeView_AfterSelect(object sender, EventArgs e)
        {
            if (treeView.IgnoreSelectionChanges)
                return;
            // Marks the routed command states as stale before PerformUpdateUI asks the engine
            // again, so the enablement reflects the new selection.
            UICommandRoutingEngine.Current.NotifyStateDirty();
            this.PerformUpdateUI();
        }

        // --------------
        // Public Features...
        // --------------
        public CoreAreaArticleListControlNew ListViewControl => treeView;
        /// <summary>
        /// Comes from the tree, and is null until the tree has been filled; the parameterless
        /// Refill and ToString check for that.
        /// </summary>
        public PageTemplateAreaInfo AreaInfo => treeView.AreaInfo;
        // --------------
        // ...Public Features
        // --------------

        // --------------
        // Public Overriding Features...
        // --------------

        // DoUpdateUI()
        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            // When the controller refuses the update, no button state changes at all.
            if (!information.CanDoUpdateUI(this.UuiController))
                return;

            // At first call the base because UIUpdating must be updated...  
            base.DoUpdateUI(information);

            // is not updated by base, we have to do ourself it...
            this.buttonProperties.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.Properties);
            // Only Properties and Delete are refreshed on a general UI update; the other menu
            // buttons get their state in doUpdateUIForPopup just before a menu opens.
            this.buttonDelete.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.Delete);

            // The "2" expand and collapse items belong to noItemPopupMenu, which also opens on an
            // empty area, so they are hidden when the tree has no items; the copies in
            // hasItemPopupMenu are not touched here.
            this.buttonExpandAll2.SetVisible(treeView.HasItems);
            this.buttonCollapseAll2.SetVisible(treeView.HasItems);
        }

        /// <summary>
        /// Each branch sets isEnabled for one command and returns WasProcessed; any other command
        /// returns ContinueRouting so another target can answer. Most branches first check the
        /// selection, then narrow it further with a TypedSelection symlink test.
        /// </summary>
        UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(
            ref bool isEnabled, UICommand command, UICommandArgs args)
        {
            // Needs a project that is both loaded and not empty.
            bool hasProject = (MainHost.Instance.Project.IsLoaded && !MainHost.Instance.Project.IsEmpty);
            // Example: 0 selected gives noSelection, 1 gives singleSelection, 3 gives
            // multipleSelection; anySelection is true for 1 or more.
            bool noSelection = (treeView.SelectedItemCount <= 0);
            bool singleSelection = (treeView.SelectedItemCount == 1);
            bool multipleSelection = (treeView.SelectedItemCount > 1);
            bool anySelection = singleSelection || multipleSelection;

            // Copy needs at least one item, all of one type and none a symlink.
            // buttonCopy_ItemClick copies only the first non-empty group (containers, then
            // paragraphs, columns, articles), so for example an article plus a paragraph leaves
            // Copy disabled.
            if (command == AppCommandTypes.Copy)
            {
                isEnabled = anySelection;
                if (isEnabled)
                    isEnabled = treeView.SelectedItems.TypedSelection().IsOfOneTypeOnly();
                if (isEnabled)
                    isEnabled = treeView.SelectedItems.TypedSelection().IsNoSymlinkAtAll();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Cut)
            {
                isEnabled = anySelection;
                if (isEnabled)
                    isEnabled = treeView.SelectedItems.TypedSelection().IsNoSymlinkAtAll();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Paste)
            {
                // Paste needs a non-empty project, at most one selected item and one of the four
                // clipboard kinds. Example: two selected articles with an article on the clipboard
                // leave Paste disabled.
                isEnabled = (hasProject && (singleSelection || noSelection)
                    && (ProducerClipboard.IsArticleOnClipboard
                    || ProducerClipboard.IsContainerOnClipboard || ProducerClipboard.IsParagraphOnClipboard
                        || ProducerClipboard.IsParagraphColumnOnClipboard));
                // The target selection must also hold no symlink.
                if (isEnabled)
                    isEnabled = treeView.SelectedItems.TypedSelection().IsNoSymlinkAtAll();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.PasteLink)
            {
                // Uses exactly the same conditions as Paste; the only difference is that execution
                // calls doPaste(true) to insert links.
                isEnabled = (hasProject && (singleSelection || noSelection)
                    && (ProducerClipboard.IsArticleOnClipboard
                    || ProducerClipboard.IsContainerOnClipboard || ProducerClipboard.IsParagraphOnClipboard
                        || ProducerClipboard.IsParagraphColumnOnClipboard));
                if (isEnabled)
                    isEnabled = treeView.SelectedItems.TypedSelection().IsNoSymlinkAtAll();
                    return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Delete)
            {
                // Delete, CopyUrl, MoveUp/MoveDown and SetActiveInactive test
                // IsNoSymlinkChildAtAll, not the IsNoSymlinkAtAll test that Copy, Cut and Paste
                // use.
                isEnabled = anySelection;
                if (isEnabled)
                    isEnabled = treeView.SelectedItems.TypedSelection().IsNoSymlinkChildAtAll();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.CopyUrl)
            {
                // Needs exactly one selected item that AsArticle turns into an article; a selected
                // container or paragraph disables it.
                isEnabled = singleSelection && (treeView.SelectedItem?.AsArticle() != null);
                if (isEnabled)
                    isEnabled = treeView.SelectedItems.TypedSelection().IsNoSymlinkChildAtAll();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.InsertNewArticle)
            {
                // Does not depend on the selection count, so a new article can also be added to an
                // empty area.
                isEnabled = hasProject;
                if (isEnabled)
                    isEnabled = treeView.SelectedItems.TypedSelection().IsNoSymlinkAtAll();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.MoveDown)
            {
                // ExecuteCommand has no branch for MoveDown and MoveUp, so their execution
                // continues along the routing chain; this control only reports whether they are
                // enabled.
                isEnabled = (hasProject && singleSelection && treeView.HasItems);
                if (isEnabled)
                    isEnabled = treeView.SelectedItems.TypedSelection().IsNoSymlinkChildAtAll();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.MoveUp)
            {
                isEnabled = (hasProject && singleSelection && treeView.HasItems);
                if (isEnabled)
                    isEnabled = treeView.SelectedItems.TypedSelection().IsNoSymlinkChildAtAll();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.SetActiveInactive)
            {
                isEnabled = anySelection;
                if (isEnabled)
                    isEnabled = treeView.SelectedItems.TypedSelection().IsNoSymlinkChildAtAll();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Properties)
            {
                // The only branch here with no symlink test: one selected item in a non-empty
                // project is enough.
                isEnabled = hasProject && singleSelection;
                return UICommandResultInformation.WasProcessed;
            }
            // The command is not handled here; the engine asks the next target.
            return UICommandResultInformation.ContinueRouting;
        }

        /// <summary>
        /// Each handled command goes through PerformClick of its bar button, so the click handlers
        /// below are the single place where the work is done. Commands without a branch return
        /// ContinueRouting.
        /// </summary>
        UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(
            UICommand command, UICommandArgs args)
        {
            if (command == AppCommandTypes.Copy)
            {
                buttonCopy.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Cut)
            {
                buttonCut.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Delete)
            {
                buttonDelete.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Paste)
            {
                buttonPaste.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.PasteLink)
            {
                buttonPasteLink.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.InsertNewArticle)
            {
                buttonNewArticle.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.SetActiveInactive)
            {
                buttonSetActiveInactive.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Properties)
            {
                buttonProperties.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            return UICommandResultInformation.ContinueRouting;
        }

        /// <summary>
        /// Always active, so the engine never skips this target for that reason.
        /// </summary>
        bool IUICommandRoutingTarget.IsCommandRoutingActive => true;

        /// <summary>
        /// The engine is given treeView, not the user control itself.
        /// </summary>
        Control IUICommandRoutingTarget.ObservableControl => treeView;

        // --------------
        // ...Public Overriding Features
        // --------------

        /// <inheritdoc />
        public override string ToString()
        {
            // Example: for an area named "Main" the result ends in " - „Main“"; before the first
            // fill it ends in " - „(null)“".
            return base.ToString() + " - „" + (this.AreaInfo == null ? "(null)" : this.AreaInfo.Name) + "“";
        }

        // --------------
        // Public Features...
        // --------------
        /// <summary>
        /// Refills all lists in parent user control.
        /// </summary>
        /// <param name="alternativeSelectAction">Optional alternative selection.</param>
        /// <param name="pushPop">Consider or ignore IgnoreSelectionChanges.</param>
        public void RefillAll(Action<MyTreeList> alternativeSelectAction = null, bool pushPop = false)
        {
            // Find all ArticleList-UserControls ...
            Control c = this.Parent;
            // Walks up the parent chain to the nearest CombinedAreaListsUserControl; if none
            // exists, c ends as null and no list, not even this one, is refilled.
            while (c != null && !(c is CombinedAreaListsUserControl))
                c = c.Parent;

            if (c is CombinedAreaListsUserControl lists)
            {
                // Every AreaArticleListUserControl reached by IterateControls is refilled, this
                // one too. The parameterless Refill throws for any of them that was never filled.
                lists.IterateControls(cx =>
                {
                    if (cx is AreaArticleListUserControl listx)
                    {
                        listx.Refill(alternativeSelectAction, pushPop);
                    }
                });
            }
        }

        /// <summary>
        /// Refills the list.
        /// </summary>
        /// <param name="alternativeSelectAction">Optional alternative selection.</param>
        /// <param name="pushPop">Consider or ignore IgnoreSelectionChanges.</param>
        public void Refill(Action<MyTreeList> alternativeSelectAction = null, bool pushPop = false)
        {
            // Both guards require an earlier Refill(areaInfo, parentPage): the tree keeps the area
            // info and this control keeps the page.
            if (this.AreaInfo == null)
                throw new ZpMainException("Refill() can be called only if ever filled.");
            if (this._parentPage == null)
                throw new ZpMainException("Refill() can be called only if ever filled.");

            Refill(this.AreaInfo, this._parentPage, alternativeSelectAction, pushPop);
        }

        /// <summary>
        /// Fills the list.
        /// </summary>
        /// <param name="areaInfo">Area info to be shown.</param>
        /// <param name="parentPage">Parent page.</param>
        /// <param name="alternativeSelectAction">Optional alternative selection.</param>
        /// <param name="pushPop">Consider or ignore IgnoreSelectionChanges.</param>
        public void Refill(PageTemplateAreaInfo areaInfo, WebPage parentPage, Action<MyTreeList> alternativeSelectAction = null, bool pushPop = false)
        {
            // The tree is filled before _parentPage is stored, so when treeView.Refill throws, the
            // page of the previous fill remains.
            treeView.Refill(areaInfo, parentPage, alternativeSelectAction, pushPop);

            this._parentPage = parentPage;
        }

        /// <summary>
        /// Clears the list.
        /// </summary>
        public void Clear()
        {
            // Only the tree is cleared; _parentPage keeps its last value.
            treeView.Clear();
        }
        // --------------
        // ...Public Features
        // --------------


        // Double/Return/Del: EventHandler (internal)...
        private void PageItemListUserControl_Load(object sender, EventArgs e)
        {
            // Gives the buttons their first state once the control loads, outside the designer.
            if (!DesignModeHelper.IsDesignMode)
                this.PerformUpdateUI();
        }

        /// <summary>
        /// PerformUpdateUI runs first so that buttonProperties.Enabled reflects the current
        /// selection; the double-click opens the editor only when Properties is allowed.
        /// </summary>
        private void listViewControl_DoubleClick(object sender, EventArgs e)
        {
            this.PerformUpdateUI();
            if (this.buttonProperties.Enabled)
                this.buttonProperties.PerformClick();
        }

        /// <summary>
        /// Return and Delete work like the menu items: update the UI, then click only if the button
        /// ended up enabled.
        /// </summary>
        private void listViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    PerformUpdateUI();
                    if (this.buttonProperties.Enabled)
                        this.buttonProperties.PerformClick();
                    break;

                case Keys.Delete:
                    PerformUpdateUI();
                    if (this.buttonDelete.Enabled)
                        this.buttonDelete.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// Sets the upper header text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetHeaderText(string text)
        {
            // Null is turned into an empty header.
            this.headerControl.Text = text ?? string.Empty;
        }

        /// <summary>
        /// Shows a popup-menu for the treeview.
        /// </summary>
        /// <param name="sender">...</param>
        /// <param name="e">Event-Params.</param>
        private void listViewControl_MouseUp(object sender, MouseEventArgs e)
        {
            // https://stackoverflow.com/questions/3051261/display-winforms-popup-menu-after-right-mouse-click

            var tree = sender as DevExpress.XtraTreeList.TreeList;

            // Reacts only to a right click with no modifier keys, and only while the tree is in
            // its Regular state.
            if (e.Button == MouseButtons.Right && ModifierKeys == Keys.None && tree != null && tree.State == DevExpress.XtraTreeList.TreeListState.Regular)
            {
                // Focus moves to this control before enablement is computed for the menu.
                Select();
                Focus();
                // Control.MousePosition is in screen coordinates; it is converted to tree
                // coordinates for the hit test.
                var point = tree.PointToClient(Control.MousePosition);
                var info = tree.CalcHitInfo(point);
                // A hit on an indent button, preview button, state image, image, radio button or
                // checkbox of an unselected node makes that node the only selected and focused
                // one. For other hit types the selection is left as it is here.
                if ((info.HitInfoType == DevExpress.XtraTreeList.HitInfoType.IndentButton
                    || info.HitInfoType == DevExpress.XtraTreeList.HitInfoType.PreviewButton
                    || info.HitInfoType == DevExpress.XtraTreeList.HitInfoType.StateImage
                    || info.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Image
                    || info.HitInfoType == DevExpress.XtraTreeList.HitInfoType.RadioButton
                    || info.HitInfoType == DevExpress.XtraTreeList.HitInfoType.CheckBox)
                    && info.Node != null && !info.Node.Selected)
                {
                    treeView.Selection.Clear();

                    treeView.SelectedNode = info.Node;
                    treeView.FocusedNode = info.Node;
                }

                // Refreshes the button states for the current selection; BeforePopup runs the same
                // refresh again.
                this.doUpdateUIForPopup();

                // No node under the mouse (for example an empty area) opens noItemPopupMenu, which
                // only offers Paste, expand/collapse and "Mehr"; a hit node opens
                // hasItemPopupMenu.
                var menu = info.Node == null ? noItemPopupMenu : hasItemPopupMenu;
                menu?.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// Runs the same refresh for menus opened another way than by the MouseUp handler.
        /// </summary>
        private void noItemPopupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            this.doUpdateUIForPopup();
        }

        private void hasItemPopupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            this.doUpdateUIForPopup();
        }

        /// <summary>
        /// Each command button gets its state from the engine, which for this focused target comes
        /// back to CheckCommandEnabled. The two symlink buttons have no app command and are
        /// computed here from the selection.
        /// </summary>
        private void doUpdateUIForPopup()
        {
            buttonProperties.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.Properties);
            buttonDelete.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.Delete);
            buttonNewArticle.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.InsertNewArticle);
            buttonPaste.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.Paste);
            buttonPasteLink.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.PasteLink);
            buttonCut.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.Cut);
            buttonCopy.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.Copy);
            buttonSetActiveInactive.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.SetActiveInactive);
            buttonArticleCopyUrl.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.CopyUrl);

            // Both symlink buttons require exactly one selected item.
            var isSingleSelect = treeView.SelectedItemCount == 1;

            // A missing item or entity counts as false.
            this.buttonSymlinks.Enabled = isSingleSelect && (this.treeView.SelectedItem?.SymlinkableEntity?.IsStandaloneSymlink() ?? false);
            // Enabled for an explicit symlink (IsSymlink) or an implicit one.
            this.buttonSymlinkShowOriginal.Enabled = isSingleSelect
                && this.treeView.SelectedItem != null &&
                (this.treeView.SelectedItem.SymlinkableEntity?.IsSymlink == true
                    || this.treeView.SelectedItem.SymlinkableEntity?.IsImplicitSymlink() == true);
        }

        // Button-Click: EventHandler (internal)...
        private async void buttonProperties_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // An async void handler cannot pass exceptions to its caller, so every failure,
            // including those after an await, is reported through NotifyAboutException.
            try
            {
                // Properties is enabled only for one selected item, so First() returns that item;
                // with an empty selection First() throws and the catch reports it.
                var s = treeView.SelectedItems.First();
                // The wrapped entity's runtime type picks which editor opens.
                var o = s.Entity.Entity;

                if (o is WebArticle)
                {
                    new AreaListEditArticleController(this).EditArticle(s.AsArticle());
                }
                else if (o is WebContainer)
                {
                    var container = s.AsContainer();
                    // The container editor starts on its first paragraph, or on null when the
                    // container has none.
                    var firstParagraph = container.Paragraphs?.FirstOrDefault();
                    await new ContainerEditController(this).EditContainer(container, firstParagraph);
                }
                else if (o is WebParagraph)
                {
                    new ParagraphEditController(this).EditParagraph(s.AsParagraph());
                }
                else if (o is WebParagraphColumn)
                {
                    await new ParagraphColumnEditController(this).EditParagraphColumn(s.AsColumn());
                }
                else
                {
                    // Any other entity type ends in the catch below.
                    throw new ZpMainException($"Unbekannter Entitäten-Typ „{o?.GetType()}“.");
                }

                // After the edit, the buttons are refreshed and empty containers, paragraphs and
                // columns are pruned.
                this.PerformUpdateUI();
                this.ListViewControl.CheckDeleteEmptyContainersAndParagraphsAndColumns();
            }
            catch (Exception ex)
            { 
                MainHost.Instance.NotifyAboutException(ex); 
            }
        }

        /// <summary>
        /// Same error handling as buttonProperties_ItemClick.
        /// </summary>
        private async void buttonNewArticle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The new article goes into the page stored by the last Refill.
                await new AreaListAddArticleController(this).AddArticle(this._parentPage);

                this.ListViewControl.CheckDeleteEmptyContainersAndParagraphsAndColumns();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// Cuts only the first non-empty group, in the order containers, paragraphs, columns,
        /// articles.
        /// </summary>
        private void buttonCut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var th = treeView.SelectedItems.TypedSelection();

            if (th.Container.Any())
                new AreaListCutContainerController(this).CutContainer(th.Container);
            else if (th.Paragraphs.Any())
                new AreaListCutParagraphController(this).CutParagraphs(th.Paragraphs);
            else if (th.Columns.Any())
                new AreaListCutParagraphColumnController(this).CutParagraphColumns(th.Columns);
            else if (th.Articles.Any())
                new AreaListCutArticleController(this).CutArticles(th.Articles);
        }

        /// <summary>
        /// Same group order as Cut; CheckCommandEnabled allows Copy only for a one-type selection,
        /// so the chosen group is the whole selection.
        /// </summary>
        private void buttonCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var th = treeView.SelectedItems.TypedSelection();

            if (th.Container.Any())
                new AreaListCopyContainerController(this).CopyContainer(th.Container);
            else if (th.Paragraphs.Any())
                new AreaListCopyParagraphController(this).CopyParagraphs(th.Paragraphs);
            else if (th.Columns.Any())
                new AreaListCopyParagraphColumnController(this).CopyParagraphColumns(th.Columns);
            else if (th.Articles.Any())
                new AreaListCopyArticleController(this).CopyArticles(th.Articles);

            // Runs the same pruning of empty containers, paragraphs and columns as after an edit
            // or a paste.
            this.ListViewControl.CheckDeleteEmptyContainersAndParagraphsAndColumns();
        }

        private void buttonPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.doPaste(false);
        }

        private void buttonPasteLink_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.doPaste(true);
        }

        /// <summary>
        /// asSymlink is passed on to the paste controller; false inserts copies (Paste), true
        /// inserts links (PasteLink). The exception below cannot be reached through the buttons
        /// while CheckCommandEnabled requires one of these four clipboard kinds, and it is not
        /// caught here.
        /// </summary>
        private void doPaste(bool asSymlink)
        {
            // The clipboard is checked in this order, and the first match wins. A page on the
            // clipboard does not enable Paste here.
            if (ProducerClipboard.IsParagraphOnClipboard)
                new AreaListPasteParagraphController(this, this._parentPage).PasteParagraphs(asSymlink);
            else if (ProducerClipboard.IsContainerOnClipboard)
                new AreaListPasteContainerController(this, this._parentPage).PasteContainer(asSymlink);
            else if (ProducerClipboard.IsParagraphColumnOnClipboard)
                new AreaListPasteParagraphColumnController(this, this._parentPage).PasteParagraphColumns(asSymlink);
            else if (ProducerClipboard.IsArticleOnClipboard)
                new AreaListPasteArticleController(this, this._parentPage).PasteArticles(asSymlink);
            else
                throw new ZpMainException("Unbekannter Clipboard-Typ.");

            // After any paste, empty containers, paragraphs and columns are pruned.
            this.ListViewControl.CheckDeleteEmptyContainersAndParagraphsAndColumns();
        }

        /// <summary>
        /// Builds two typed views of the selection: th_parentChild (RemoveExplicitChildren mode)
        /// supplies the containers, paragraphs and columns, and th_unwindAll (UnwindAll mode)
        /// supplies the articles that are deleted.
        /// </summary>
        private void buttonDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var th_parentChild = treeView.SelectedItems.TypedSelection(TypedSelectionMode.RemoveExplicitChildren);
            // Nothing is deleted and no dialog appears when the parent-child view is empty.
            if (th_parentChild.IsEmpty())
                return;

            var th_unwindAll = treeView.SelectedItems.TypedSelection(TypedSelectionMode.UnwindAll);

            // A selection of only containers, only paragraphs or only columns is deleted directly
            // and the list refilled with pushPop true. Only articles, or mixed types, fall through
            // to the article dialog below.
            if (th_parentChild.IsOfOneTypeOnly())
            {
                if (th_parentChild.Container.Any())
                {
                    new ContainerDeleteController().DeleteContainers(th_parentChild.Container);
                    this.Refill(null, true);
                    return;
                }
                else if (th_parentChild.Paragraphs.Any())
                {
                    new ParagraphDeleteController().DeleteParagraphs(th_parentChild.Paragraphs);
                    this.Refill(null, true);
                    return;
                }
                else if (th_parentChild.Columns.Any())
                {
                    new ParagraphColumnDeleteController().DeleteParagraphColumns(th_parentChild.Columns);
                    this.Refill(null, true);
                    return;
                }
                else if (th_parentChild.Articles.Any())
                {
                    // Article... jump property...
                }
                else
                {
                    throw new ZpMainException();
                }
            }

            // AdditionalCount adds the non-article items to the dialog's count. Example: 2
            // containers and 1 paragraph give 3.
            var info = new ArticleDeleteInformation
            {
                AllowGoto = false,

                AlternateConfirmMessageSingle = "Möchten Sie das Element wirklich löschen?",
                AlternateConfirmMessageMultiple = "Möchten Sie die Elemente wirklich löschen?",
                AlternateDeleteButtonCaptionSingle = "Element löschen",
                AlternateDeleteButtonCaptionMultiple = "Elemente löschen",

                AdditionalCount = th_parentChild.Container.Length + th_parentChild.Paragraphs.Length + th_parentChild.Columns.Length
            };

            // When the article controller returns None, a DeleteUsedElementForm built from the
            // same info asks instead; OK becomes YesAll and any other result stays None.
            var result_art = new AreaListDeleteArticleController(this).DeleteArticles(th_unwindAll.Articles, info);
            if (result_art == ArticleDeleteResult.None)
            {
                using (var form = new DeleteUsedElementForm())
                {
                    form.Initialize(info);
                    result_art = (ArticleDeleteResult)(
                        form.ShowDialog(this) == DialogResult.OK ? ArticleDeleteResult.YesAll : ArticleDeleteResult.None);
                }
            }

            // Only YesAll deletes the non-article items. They are removed without another
            // confirmation and without the recycler, because the dialog above already asked.
            if (result_art == ArticleDeleteResult.YesAll)
            {
                var cinf = new ContainerDeleteInformation
                {
                    WantConfirm = false,
                    WantRecycler = false
                };
                new AreaListDeleteContainerController(this).DeleteContainer(th_parentChild.Container, cinf);

                var pinf = new ParagraphDeleteInformation
                {
                    WantConfirm = false,
                    WantRecycler = false
                };
                new AreaListDeleteParagraphController(this).DeleteParagraphs(th_parentChild.Paragraphs, pinf);

                var cinfc = new ParagraphColumnDeleteInformation
                {
                    WantConfirm = false,
                    WantRecycler = false
                };
                new AreaListDeleteParagraphColumnController().DeleteParagraphColumns(th_parentChild.Columns, cinfc);

                // Prunes containers, paragraphs and columns left empty, then refills with pushPop
                // true.
                this.ListViewControl.CheckDeleteEmptyContainersAndParagraphsAndColumns();
                this.Refill(null, true);
            }
        }

        private void buttonSetActiveInactive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The controller works on this control and toggles the active state of the selected
            // articles.
            new AreaListActivateArticleController(this).ToggleArticlesActiveState();
        }

        private void buttonArticleCopyUrl_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // CopyUrl is enabled only for one selected article, so this runs for a single article.
            new AreaListCopyArticleController(this).CopyArticleUrls();
        }

        /// <summary>
        /// Shared by buttonExpandAll and buttonExpandAll2; the collapse handler below is shared the
        /// same way.
        /// </summary>
        private void buttonExpandAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            treeView.ExpandAll();
        }

        private void buttonCollapseAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            treeView.CollapseAll();
        }

        internal bool SelectElementByID(GotoSelectInfo gotoSelectInfo)
        {
            // Delegates to the tree; the result is the tree's answer.
            return this.ListViewControl.SelectElementByID(gotoSelectInfo);
        }

        private void ButtonSymlinks_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The callback refills this list, which needs an earlier full Refill.
            var controller = new AreaListSymlinkShowController(this);
            var info = AreaListSymlinkShowController.CreateSymlinkShowInformation(this);

            controller.ShowSymlinks(info,
                () =>
                {
                    this.Refill();
                }
            );
        }

        private void ButtonSymlinkShowOriginal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // After jumping to the original, the form that contains this control, if any, is
            // closed with DialogResult.Cancel.
            var info = AreaListSymlinkGotoController.CreateSymlinkGotoInformation(this);
            AreaListSymlinkGotoController.GotoSymlinkOriginal(info);

            var form = this.FindForm();
            if (form != null)
            {
                form.DialogResult = DialogResult.Cancel;
                form.Close();
            }
        }

        /// <summary>
        /// Get the JSON-able state of list-items in this list control.
        /// </summary>
        /// <returns>The state IList.</returns>
        public IList<object> GetStateJson()
        {
            // Walks every node through NodesIterator.All, nested ones included, in the iterator's
            // order.
            var result = new List<object>();

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode n in this.treeView.NodesIterator.All)
            {
                // Tag is cast directly to AreaSingleListItem; nodes without a tag are skipped.
                var item = (AreaSingleListItem)n.Tag;
                if (item != null)
                {
                    // The entity object itself is added, or null when the item has no entity.
                    result.Add(item.Entity?.Entity);
                }
            }

            return result;
        }

        // --------------------------
        // Dispose, Clean UP!
        // --------------------------
        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The components container owns the bar manager and both popup menus, so disposing it
            // releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
