/*
 * Runs a link dialog that builds a hyperlink from one of four sources: an external URL, a page
 * (optionally narrowed to an article), a file asset or an image asset. Initialize copies the
 * caller's UrlEnterInformation into the shared _result and builds the tab headers from the
 * information's permission flags. applyConstraints then removes tabs and hides option rows that
 * those flags forbid. DoUpdateUI enables OK for whichever tab is selected. For the file and image
 * tabs, it does so by classifying _assetObjectID. GetResult turns the collected state into the
 * final URL, target and nofollow values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using NorvoFen.BaseImaging;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;
using NorvoFen.ExtendedControls.Core.Specialized.InDialogTabHeaderControl;
using NorvoFen.Main.DesignerVoyagerBootstrap.Shared;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.PageSelect;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Project;
using NorvoFen.RuntimeGui.EventHandlers;
using NorvoFen.RuntimeGui.ExtendedControls;
using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common.Controls;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.Main;
using NorvoFen.Main.Html.Helper.ImageLinkAdjustment;
using NorvoFen.Main.Main.BorderConfigurationSection;
using NorvoFen.Main.Main.ModalWindowFactory;
using NorvoFen.Main.Main.StatusInformation;
using NorvoFen.Main.PageContent.Articles;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.PageSelect.PopupMenu;
using NorvoFen.Main.PageContent.Articles.ArticleEditor.ViewModes;
using NorvoFen.Main.PageContent.Articles.ArticleEditor.WysiwygEditingForm;
using NorvoFen.Main.Pages;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Webtup.ExtensionsDevExpress;
using NorvoFen.Main.Webtup.Resizing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Materials;
using NorvoFen.Main.Main.FloatingPlacementForms.TaskbarFlashing.FormType;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates;
using NorvoFen.Main.Webtup;
using NorvoFen.RuntimeBusinessLogic.Webbing.Project.Export;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link
{
    public partial class SelectInsertUrlHyperLinkForm : DevExpressXtraFormBase
    {

       

        #region Fields

        /// <summary>
        /// Holds URL history under the key "urlEnterForm", so its entries are kept apart from other
        /// forms that use the same controller type.
        /// </summary>
        private readonly ExternalUrlHistoryController _historyController = new ExternalUrlHistoryController("urlEnterForm");

        /// <summary>
        /// Collects the dialog's answer while it is open. GetResult normalises it before handing it
        /// back.
        /// </summary>
        private readonly UrlEnterResult _result = new UrlEnterResult();

        private readonly FocusAndHoverBorderEnabler _enabler = new FocusAndHoverBorderEnabler();

        /// <summary>
        /// Object ID of the currently chosen file or image asset. The file and image tabs classify
        /// it with WebHelper.DetectObjectType, and OK is enabled only when its type matches the
        /// tab.
        /// </summary>
        private string _assetObjectID;

        private XtraTabPage _currentTabPage;

        /// <summary>
        /// Starts as an empty instance so members read before Initialize see an object rather than
        /// null. Initialize replaces it with the caller's instance.
        /// </summary>
        private UrlEnterInformation _information = new UrlEnterInformation();

        private bool _postPonedWantCenterToParent;

        private bool _ignoreHeaderIndexChanged;

        /// <summary>
        /// Captured once in the constructor, because a readonly field can only be assigned there.
        /// It keeps the tree panel's designer margin so the margin can be restored after it has
        /// been changed.
        /// </summary>
        private readonly Padding _initialPageTreeMargin;

        private bool _ignoreButtonOptionsClick;

        #endregion

        #region Controls

        private IContainer components;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private MySimpleButton buttonNoLink;
        private MyPopupMenu filePopupMenu;
        private BarButtonItem buttonImportFile2;
        private BarButtonItem buttonSelectExistingFile;
        private MyBarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private MyLazyHelperXtraTabControl tabControl;
        private MyLazyHelperXtraTabPage internTabPage;
        private MyPureBorderlessPanelControl panelOptionsInternal;
        private MyCheckEdit internNewWindowCheckEdit;
        private MyCheckEdit internNoFollowCheckEdit;
        private MyComboBoxEdit articleComboBox;
        private PageSelectTreeControl pageTreeControl;
        private MyLazyHelperXtraTabPage externTabPage;
        private MyTextEdit externUrlTextBox;
        private MyPureBorderlessPanelControl panelOptionsExternal;
        private MyCheckEdit externNewWindowCheckEdit;
        private MyCheckEdit externNoFollowCheckEdit;
        private MyLazyHelperXtraTabPage fileTabPage;
        private MyDropDownButton buttonImportFile;
        private MyPureBorderlessPanelControl panelOptionsFile;
        private MyCheckEdit fileNewWindowCheckEdit;
        private MyCheckEdit fileNoFollowCheckEdit;
        private MyTextEdit fileTextBox;
        private MyLazyHelperXtraTabPage imageTabPage;
        private MyThinBorderPanel imagePreviewPanel;
        private LightweightImagePreviewControl imagePreviewControl;
        private MyPureBorderlessPanelControl panelOptionsImage;
        private MyCheckEdit imageNewWindowCheckEdit;
        private MyCheckEdit imageNoFollowCheckEdit;
        private MyTextEdit imageTextBox;
        private MyPureBorderlessPanelControl MyPureBorderlessPanelControl4;
        private MyPureBorderlessPanelControl MyPureBorderlessPanelControl1;
        private MyPureBorderlessPanelControl MyPureBorderlessPanelControl2;
        private MyPureBorderlessPanelControl MyPureBorderlessPanelControl3;
        private MyPureBorderlessPanelControl tabContainerPanel;
        private MySimpleButton buttonImportImage;
        private MyInDialogTabHeaderControl textTabsSmallControl1;
        private MyFormFooterCheckButton buttonOptions;
        private MyTextEdit queryStringTextEdit;
        private MyHyperLinkEdit externButtonMoreOptions;
        private MyHyperLinkEdit internButtonMoreOptions;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyPureBorderlessPanelControl pageTreeBorderPanel;
        private MyFooterTablePanel tablePanel2;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyNormalTablePanel myNormalTablePanel2;
        private MyNormalTablePanel myNormalTablePanel3;
        private MyNormalTablePanel myNormalTablePanel4;
        private MyNormalTablePanel myNormalTablePanel5;
        private MyNormalTablePanel myNormalTablePanel6;
        private MyNormalTablePanel myNormalTablePanel7;
        private MyNormalTablePanel myNormalTablePanel8;

        #endregion

        #region Constructors

        public SelectInsertUrlHyperLinkForm()
        {
            InitializeComponent();

            // Runtime-only setup is skipped in the designer, where the tree, enabler and
            // autocomplete wiring are not wanted.
            if (!DesignModeHelper.IsDesignMode)
            {
                this.pageTreeControl.TreeView.IsSimpleMode = true;

                // A double-click in the page tree acts as choose-and-confirm. The UI is refreshed
                // first so that buttonOK.Enabled reflects the node just clicked. For example,
                // double-clicking the forbidden page leaves OK disabled, and nothing happens.
                this.pageTreeControl.ExternalDoubleClickHandler = () =>
                {
                    PerformUpdateUI(null);

                    if (this.buttonOK.Enabled)
                    {
                        this.buttonOK_Click(null, EventArgs.Empty);
                    }
                };

                this._enabler.Attach(this.pageTreeControl, false, true);

                _initialPageTreeMargin = this.pageTreeBorderPanel.Margin;

                // Autocomplete suggests from a custom source. The suggestions appear only once
                // that source has entries.
                this.externUrlTextBox.MakeAutoComplete(AutoCompleteMode.Suggest, AutoCompleteSource.CustomSource);

                this.WantAutoPositionWhenClippedDuringSizeChange = true;
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Persisted across sessions under "UrlEnterFormNew.ShowOptions", defaulting to false. Each
        /// read goes back to storage, so every panel sees the latest saved value.
        /// </summary>
        private static bool wantShowOptions
        {
            get => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("UrlEnterFormNew.ShowOptions", false));
            set => PersistanceHelper.SaveValue("UrlEnterFormNew.ShowOptions", value);
        }

        /// <summary>
        /// Builds the header items in the fixed order Extern, Seite, Datei, Bild, including only
        /// the sources that _information allows. With a null _information, each `?? false` yields
        /// false, so no header is added.
        /// </summary>
        private void reorderLinks()
        {
            List<BaseHeaderItemInfo> infos = new List<BaseHeaderItemInfo>();

            if (this._information?.CanEnterExternalUrl ?? false)
                infos.Add(new BaseHeaderItemInfo() { Title = "Extern", Tag = TabType.External });

            if (this._information?.CanSelectPages ?? false)
                infos.Add(new BaseHeaderItemInfo() {Title = "Seite", Tag = TabType.Internal});

            if (this._information?.CanSelectFileAssets ?? false)
                infos.Add(new BaseHeaderItemInfo() { Title = "Datei", Tag = TabType.File });

            if (this._information?.CanSelectImageAssets ?? false)
                infos.Add(new BaseHeaderItemInfo() { Title = "Bild", Tag = TabType.Image });

            // With zero or one source, a tab strip is pointless, so the header control is removed
            // from its parent. With exactly one source, the form title names that link kind
            // instead. For example, only CanSelectImageAssets gives the ImageLink title, and an
            // unknown tag keeps the current title.
            if (infos.Count <= 1)
            {
                this.textTabsSmallControl1.Parent?.Controls.Remove(this.textTabsSmallControl1);

                if (infos.Count == 1)
                {
                    this.Text = (TabType?)(infos[0].Tag) switch
                    {
                        TabType.External => Properties.Resources.ExternalLink,
                        TabType.Internal => Properties.Resources.InternalLink,
                        TabType.File => Properties.Resources.FileLink,
                        TabType.Image => Properties.Resources.ImageLink,
                        _ => this.Text
                    };
                }
            }

            // Called even after the control was removed, so its item list still matches the
            // sources, with the first one selected.
            textTabsSmallControl1.SetItems(infos.ToArray(), 0);
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);

                // The options toggle is shown only when at least one option row could be visible;
                // see canExpandCollapse.
                this.buttonOptions.Visible = this.canExpandCollapse();

                if (this.tabControl.SelectedTabPage == this.internTabPage)
                {
                    CorePageTreeControl treeView = this.pageTreeControl.TreeView;

                    if (treeView?.SelectedNode != null)
                    {
                        ExtendedPageTreeSelectionInformation selectionInfo = treeView.SelectionInfo;

                        // OK requires a node selected in Page mode. If ForbiddenPageID is
                        // positive, the selected page must also differ from it. For example, with
                        // ForbiddenPageID 7, selecting page 7 disables OK, while a ForbiddenPageID
                        // of 0 allows any page.
                        if (selectionInfo != null && selectionInfo.SelectionMode == TreeSelectionMode.Page && this._information != null
                            && (this._information.ForbiddenPageID <= 0 || this._information.ForbiddenPageID != this.pageTreeControl.TreeView.SelectionInfo.PageID))
                        {
                            this.buttonOK.Enabled = true;
                        }
                        else
                        {
                            this.buttonOK.Enabled = false;
                        }
                    }
                    else
                    {
                        this.buttonOK.Enabled = false;
                    }

                    // Index 0 is the whole-page entry added by fillArticlesList, and -1 means
                    // nothing is selected. An extra query string can be typed only then, not when
                    // a specific article is chosen.
                    this.queryStringTextEdit.Enabled = this.articleComboBox.SelectedIndex <= 0;
                }
                else if (this.tabControl.SelectedTabPage == this.externTabPage)
                {
                    // Whitespace-only input counts as empty, so "   " keeps OK disabled.
                    this.buttonOK.Enabled = !String.IsNullOrEmpty(this.externUrlTextBox.Text.Trim());
                }
                else if (this.tabControl.SelectedTabPage == this.fileTabPage)
                {
                    // The out id is not needed here. Only the classification decides whether a
                    // file has been chosen.
                    ObjectType objectType = WebHelper.DetectObjectType(this._assetObjectID, out String id) ;

                    this.buttonOK.Enabled = objectType == ObjectType.File;
                }
                else if (this.tabControl.SelectedTabPage == this.imageTabPage)
                {
                    ObjectType objectType = WebHelper.DetectObjectType(this._assetObjectID, out String id);

                    this.buttonOK.Enabled = objectType == ObjectType.Image;
                }
                else
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Hides or shows the whole table-panel row containing the control, not just the control,
        /// so the layout closes the gap.
        /// </summary>
        private void showHidePanel(Control control, bool visible)
            => control.SetParentTablePanelRowVisibility(visible, true);

        /// <summary>
        /// Returns true when some option row could appear: nofollow, link target, or, on the page
        /// tab, the article choice or query string. A null _information counts as everything
        /// allowed.
        /// </summary>
        private bool canExpandCollapse()
            => this._information == null || this._information.CanEnterNoFollow
                || this._information.CanEnterLinkTarget
                || (this._information.CanSelectPages
                    && (this._information.CanSelectArticles || this._information.CanEnterAdditionalQueryString));

        /// <summary>
        /// Must be called before the form is used. It reads the argument's members directly, so a
        /// null argument throws here.
        /// </summary>
        public void Initialize(UrlEnterInformation information)
        {
            this._information = information;

            _result.Url = _information.Url;
            _result.NoFollow = _information.NoFollow;
            _result.Target = _information.Target;
            _result.AdditionalHtmlAttributes = _information.AdditionalHtmlAttributes;

            // Runs the incoming URL through the image link adjuster in Stop mode before the dialog
            // shows it.
            _result.Url = ImageLinkHtmlEditingAdjuster.AdjustImageLinks(_result.Url, ImageLinkAdjustmentStartStopMode.Stop, null);

            if (String.IsNullOrEmpty(this._information.Target))
                this._result.NewWindow = false;
            else
            {
                // The target is compared trimmed and lower-cased, so " _BLANK " and "_new" both
                // mean a new window, while "_self", "_top" or an empty target mean the same
                // window.
                string trimmedLowerTarget = this._information.Target.Trim().ToLowerInvariant();

                this._result.NewWindow = (trimmedLowerTarget == "_blank" || trimmedLowerTarget == "_new");
            }

            // The two "more options" links share one flag, so they are always shown or hidden
            // together.
            this.internButtonMoreOptions.Visible = this.externButtonMoreOptions.Visible = this._information.CanEnterMoreHtmlAttributes;

            this.reorderLinks();
        }

        /// <summary>
        /// After ClosedWithNoUrl, the URL and target become null and NoFollow becomes false,
        /// whatever was entered. Otherwise the target becomes "_blank" for a new window. For the
        /// same window, it becomes "_self" if ReturnSameWindowAsTargetSelf is true, else an empty
        /// string. Because ?? binds tighter than ?:, a null _information yields an empty string.
        /// </summary>
        public UrlEnterResult GetResult()
        {
            this._result.Url = this._result.ClosedWithNoUrl ? null : this._result.Url;

            this._result.Target =
                this._result.ClosedWithNoUrl
                    ? null
                    : (this._result.NewWindow ? "_blank" : this._information?.ReturnSameWindowAsTargetSelf ?? false ? "_self" : string.Empty);

            this._result.NoFollow = this._result.ClosedWithNoUrl ? false : this._result.NoFollow;

            return this._result;
        }

        /// <summary>
        /// Each `?? true` means a null _information removes or hides nothing. Every restriction
        /// needs an explicit false flag.
        /// </summary>
        private void applyConstraints()
        {
            #region Buttons

            // Only an explicit false hides the no-link button; true or a null _information leaves
            // it visible.
            if (!(this._information?.HasNoLinkButton ?? true))
                this.buttonNoLink.Visible = false;
            #endregion

            #region Schaltflächen
            // Forbidden sources are removed from the tab control entirely rather than just hidden,
            // so they cannot be selected.
            if (!(this._information?.CanEnterExternalUrl ?? true))
                this.tabControl.TabPages.Remove(this.externTabPage);

            if (!(this._information?.CanSelectFileAssets ?? true))
                this.tabControl.TabPages.Remove(this.fileTabPage);

            if (!(this._information?.CanSelectImageAssets ?? true))
                this.tabControl.TabPages.Remove(this.imageTabPage);
            #endregion

            #region Interne Seite

            if (!(this._information?.CanSelectPages ?? true))
                this.tabControl.TabPages.Remove(this.internTabPage);

            if (!(this._information?.CanSelectArticles ?? true))
                this.articleComboBox.SetParentTablePanelRowVisibility(false, true);

            // The new-window and nofollow options exist once per tab. Hiding them must cover all
            // four tabs, or the option would still appear on the others.
            if (!(this._information?.CanEnterLinkTarget ?? true))
            {
                this.internNewWindowCheckEdit.SetParentTablePanelRowVisibility(false, true);
                this.externNewWindowCheckEdit.SetParentTablePanelRowVisibility(false, true);
                this.fileNewWindowCheckEdit.SetParentTablePanelRowVisibility(false, true);
                this.imageNewWindowCheckEdit.SetParentTablePanelRowVisibility(false, true);
            }

            if (!(this._information?.CanEnterNoFollow ?? true))
            {
                this.internNoFollowCheckEdit.SetParentTablePanelRowVisibility(false, true);
                this.externNoFollowCheckEdit.SetParentTablePanelRowVisibility(false, true);
                this.fileNoFollowCheckEdit.SetParentTablePanelRowVisibility(false, true);
                this.imageNoFollowCheckEdit.SetParentTablePanelRowVisibility(false, true);
            }

            if (!(this._information?.CanEnterAdditionalQueryString ?? true))
                this.queryStringTextEdit.SetParentTablePanelRowVisibility(false, true);

            #endregion
        }

        /// <summary>
        /// Fills the list first if it holds at most the whole-page entry, then selects the first
        /// item whose ID matches. For example, an ID with no match falls back to index 0, the whole
        /// page, or to -1 when the list is empty.
        /// </summary>
        private void selectArticleByID(int articleID)
        {
            if (this.articleComboBox.Properties.Items.Count <= 1)
            {
                this.fillArticlesList();
                this.fillArticlesListOthers();
            }

            IEnumerable<MyTuple<string, int>> filteredList = from MyTuple<string, int> articleNameIDPair in this.articleComboBox.Properties.Items
                                                             where articleNameIDPair.Item2 == articleID
                                                             select articleNameIDPair;

            // Items are matched by ID rather than by name. The first match wins and ends the
            // method.
            foreach (MyTuple<string, int> articleNameIDPair in filteredList)
            {
                this.articleComboBox.SelectedItem = articleNameIDPair;
                return;
            }

            this.articleComboBox.SelectedIndex = (this.articleComboBox.Properties.Items.Count > 0 ? 0 : -1);
        }

        /// <summary>
        /// Copies one tab's new-window and nofollow states to all four tabs, so switching tabs
        /// keeps the same choices. It then re-expands or collapses every options panel from the
        /// persisted setting.
        /// </summary>
        private void syncOptionsFrom(CheckEdit newWindow, CheckEdit noFollow)
        {
            this.externNewWindowCheckEdit.Checked = newWindow.Checked;
            this.internNewWindowCheckEdit.Checked = newWindow.Checked;
            this.fileNewWindowCheckEdit.Checked = newWindow.Checked;
            this.imageNewWindowCheckEdit.Checked = newWindow.Checked;
            this.externNoFollowCheckEdit.Checked = noFollow.Checked;
            this.internNoFollowCheckEdit.Checked = noFollow.Checked;
            this.fileNoFollowCheckEdit.Checked = noFollow.Checked;
            this.imageNoFollowCheckEdit.Checked = noFollow.Checked;

            this.expandCollapsePanelOptionsInternal(wantShowOptions);
            this.expandCollapsePanelOptionsExternal(wantShowOptions);
            this.expandCollapsePanelOptionsFile(wantShowOptions);
            this.expandCollapsePanelOptionsImage(wantShowOptions);
        }
        /// <summary>
        /// Sets file infos for the given asset object id (or tries to).
        /// </summary>
        private void updateFileTabDisplay()
        {
            // The text box is disabled and shows the placeholder unless the asset ID classifies as
            // a file.
            bool success = false;

            ObjectType objectType = WebHelper.DetectObjectType(this._assetObjectID, out String id);

            if (objectType == ObjectType.File)
            {
                this.fileTextBox.Enabled = true;

                // Shows a readable name resolved against the current project rather than the raw
                // object ID.
                this.fileTextBox.Text = WebHelper.GetUserReadableObjectName(this._assetObjectID,
                    AppHost.MainHost.Instance.Project);

                success = true;
            }

            if (!success)
            {
                this.fileTextBox.Enabled = false;
                this.fileTextBox.Text = Properties.Resources.NoFileSelected;
            }
        }
        /// <summary>
        /// Sets image infos for the given asset object id (or tries to).
        /// </summary>
        private void updateImageTabDisplay()
        {
            // Works like the file display, but also manages the preview panel.
            bool success = false;

            ObjectType objectType = WebHelper.DetectObjectType(this._assetObjectID, out String id);

            if (objectType == ObjectType.Image)
            {
                this.imageTextBox.Enabled = true;

                this.imageTextBox.Text = WebHelper.GetUserReadableObjectName(this._assetObjectID,
                    AppHost.MainHost.Instance.Project);

                success = true;

                // The name is shown even when no preview can be loaded. The preview needs the
                // asset to exist and its Normal version file to be on disk, and otherwise the
                // preview row is hidden.
                WebImageAsset asset = AppHost.MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(id);

                if (asset != null && asset.DoesFileExist(ImageFileVersion.Normal))
                {
                    // The image is loaded from the Normal version file on disk. The project's
                    // image settings decide whether the colour profile is applied.
                    this.imagePreviewControl.DisplayImage(new ZetaImagingLoaderSaver()
                        .LoadImage(new FileInfo(asset.GetFilePath(ImageFileVersion.Normal)),
                            asset.WebProject.SettingsImages.LoadImagesWithColorProfile, null));

                    this.showHidePanel(this.imagePreviewPanel, true);
                }
                else
                    this.showHidePanel(this.imagePreviewPanel, false);
            }

            if (!success)
            {
                this.imageTextBox.Enabled = false;
                this.imageTextBox.Text = Properties.Resources.NoImageSelected;

                this.showHidePanel(this.imagePreviewPanel, false);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Loads the remaining articles only when the dropdown first opens while holding at most
        /// the whole-page entry. Later openings skip reloading.
        /// </summary>
        private void articleComboBox_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (this.articleComboBox.Properties.Items.Count <= 1)
                this.fillArticlesListOthers();
        }

        /// <summary>
        /// Resets the list to the single whole-page entry with ID 0 and selects it. Index 0 is
        /// therefore always the whole page, which DoUpdateUI relies on for enabling the query
        /// string.
        /// </summary>
        private void fillArticlesList()
        {
            this.articleComboBox.Properties.Items.Clear();
            this.articleComboBox.Properties.Items.Add(new MyTuple<string, int>(Properties.Resources.WholePage, 0));

            this.articleComboBox.SelectedIndex = 0;
        }

        #endregion
    }
}
