/*
 * Edits a list-style article whose entries each carry their own set of local values, while a
 * second editor area holds fields shared by every entry. The strip control at the top holds one
 * header item per entry, and the lower editor is pointed at the selected entry's values through a
 * child host that is switched by index. When the article is filled in, the entry count is read
 * from its values and one item with a thumbnail is built per index. When the article is saved, the
 * selected entry is flushed first, then every entry is written back by its current position,
 * together with the count and an excerpt text. Switching the selection saves the old entry before
 * the new one is loaded. A one-second timer refreshes the selected entry's thumbnail while it is
 * being edited, and the advanced-settings holder members collapse or expand the rows below the
 * entry editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using MoreLinq;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.BusinessLogic;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.SelectionNew;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.UIHelper;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.Main.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor
{
    public class GenericListArticleEditForm : ArticleEditFormBase, IDynamicDialogPartOwner, IDynamicDialogPartOwnerForm, ISimpleLiveNameValueStorage, IAdvancedArticleSettingsHolder
    {
        /// <summary>
        /// Rows 1 to 6 of the main table panel are everything below the per-entry editor in row 0:
        /// separators in rows 1, 3 and 5, the line in row 2, the shared editor in row 4 and the
        /// advanced settings in row 6. They are hidden and shown as one block.
        /// </summary>
        private readonly int[] _moreControlsRowIndices = new[] {1, 2, 3, 4, 5, 6};
        /// <summary>
        /// Created on the first Article assignment and stays null until then, which is why callers
        /// use ?. on it. SetIndex repoints it at one entry's index and local values before each
        /// data exchange.
        /// </summary>
        private ChildAreaHost _childAreaHost;
        /// <summary>
        /// Stays null in design mode because the constructor returns before creating it, so Load
        /// connects it with ?.
        /// </summary>
        private readonly InlineAdvancedArticleSettingsController _advancedArticleSettingsController;

        /// <summary>
        /// Reentrancy guard that stops Expand and Collapse from running inside each other and
        /// changing the height twice.
        /// </summary>
        private bool _isDuringExpandOrCollapse;
        /// <summary>
        /// Pixel height measured once in InitiallyCollapse. Expand adds exactly this amount and
        /// Collapse removes it, so the form returns to the same size.
        /// </summary>
        private int _collapsedItemsHeight;

        /// <summary>
        /// Set by the timer before it pushes edits into the selected entry, and cleared by
        /// updateHeaderImage once the thumbnail is rebuilt. A tick does nothing while it is set.
        /// </summary>
        private bool _prevModified;
        /// <summary>
        /// Comes from the style configuration. The header timer is started only when this is
        /// non-empty.
        /// </summary>
        private string _headerElementContentFieldName;

        private IContainer components;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private MyFormFooterCheckButton buttonOptions;
        private ItemsSelectControl itemsSelectControl;
        private MyBarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem deleteButton;
        private MyPopupMenu headerItemPopupMenu;
        private MyToolTipController toolTipController1;
        private AdvancedArticleSettingsUserControl advancedArticleSettingsControl;
        private ArticleSurfaceEditorUserControl globalTempControl;
        private ArticleSurfaceEditorUserControl localTempControl;
        private System.Windows.Forms.Timer headerUpdateTimer;
        private LineUserControl separatorLine;
        private FormTopHorizontalLine formTopHorizontalLine;
        private SymlinkInfoControl symlinkInfoControl1;
        private MyFooterTablePanel tablePanel2;
        private MyFormMainContentTablePanel mainTablePanel;

        public GenericListArticleEditForm()
        {
            InitializeComponent();

            // In the designer only the generated layout is needed, so the runtime setup below is
            // skipped.
            if (DesignModeHelper.IsDesignMode)
                return;

            localTempControl.BackColor = System.Drawing.Color.Transparent;
            globalTempControl.BackColor = System.Drawing.Color.Transparent;

            _advancedArticleSettingsController = new InlineAdvancedArticleSettingsController();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Pins the shared editor's row to an absolute height: the control height plus its
            // vertical margin, divided by the DPI scale factor, plus 10%. Example: 162 px at
            // factor 1.5 gives 108, and 108 × 1.1 = 118.8.
            var row = mainTablePanel.GetRow(globalTempControl);
            var controlHeight = globalTempControl.Height;
            var controlMargin = globalTempControl.Margin.Vertical;
            mainTablePanel.Rows[row].Style = DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute;
            mainTablePanel.Rows[row].Height = (controlHeight + controlMargin) / HighDpiHelper.HighDpiFormCalculationHelper.DpiScaleFactor(this) * 1.1f;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override WebArticle Article
        {
            protected get => base.Article;

            set
            {
                base.Article = value;

                // HasEverConnected makes each editor connect only once, so assigning Article again
                // does not rebind it. The shared editor uses this form as its owner, and the
                // per-entry editor uses the child host.
                if (!globalTempControl.HasEverConnected)
                {
                    globalTempControl.Connect(this, Article, null);
                }

                if (!localTempControl.HasEverConnected)
                {
                    _childAreaHost = new ChildAreaHost(this, value, localTempControl);
                    localTempControl.Connect(_childAreaHost, _childAreaHost, null);
                }

                localTempControl.MinHeightOfHostControlSet += (_, _) => { };

                // Configuration is null when there is no article or style configuration. In that
                // case both editor heights are left as designed.
                var configuration = ConfigurationSettingsController.Read(value?.GetStyle());

                var globalTempControlHeight = configuration == null ? 0 : HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, configuration.GlobalFieldsAreaHeight);
                // Sets the shared editor to the configured DPI-aware height and raises MinimumSize
                // to match, so the layout cannot shrink it. Example: configured 150 against the
                // current 108 gives a delta of 42, and the new height is 150.
                if (configuration != null && globalTempControlHeight != globalTempControl.Height)
                {
                    var delta = globalTempControlHeight - globalTempControl.Height;
                    var newHeight = globalTempControl.Height + delta;
                    globalTempControl.MinimumSize = new System.Drawing.Size(0, newHeight);
                    globalTempControl.Height = newHeight;
                }

                var style = Style;
                // In inline layout mode, the RSS option is hidden when the project generates no
                // RSS feeds.
                if (style?.DialogLayoutMode == DialogLayoutMode.Inline)
                {
                    var hasRssFeeds = AppHost.MainHost.Instance.Project.SettingsGeneral.RssGenerationOption != RuntimeBusinessLogic.Rendering.Rss.ProjectRssGenerationOption.None;
                    if (!hasRssFeeds)
                    {
                        advancedArticleSettingsControl.HideRssCheckEdit();
                    }
                }

                var localTempControlHeight = configuration == null ? 0 : HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, configuration.LocalFieldsAreaHeight);
                // For the per-entry editor, the whole form grows or shrinks by the difference. The
                // editor fills the Relative 100% row 0, so it absorbs the change. Example:
                // configured 350 against the current 284 adds 66 to the form height.
                if (configuration != null && localTempControlHeight != localTempControl.Height)
                {
                    var delta = localTempControlHeight - localTempControl.Height;
                    Height += delta;
                }

                _headerElementContentFieldName = configuration?.HeaderElementContentFieldName;

                // Checks that the timer is not already running, so a second assignment does not
                // restart it.
                if (!string.IsNullOrEmpty(_headerElementContentFieldName) && !headerUpdateTimer.Enabled)
                {
                    headerUpdateTimer.Start();
                }
            }
        }

        /// <summary>
        /// Null when there is no article or when its style is not a WebArticleStyle.
        /// </summary>
        protected override WebArticleStyle Style => Article?.ArticleStyle as WebArticleStyle;

        #region IAdvancedArticleSettingsHolder

        WebArticle IAdvancedArticleSettingsHolder.Article => Article;

        MyFormFooterCheckButton IAdvancedArticleSettingsHolder.ButtonShowHideMore => buttonOptions;

        ArticleEditFormBase IAdvancedArticleSettingsHolder.Form => this;

        PageTemplateAreaInfo IAdvancedArticleSettingsHolder.AreaInfo => AreaInfo;

        NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit IAdvancedArticleSettingsHolder.RssCheckEdit => advancedArticleSettingsControl.RssCheckEdit;

        NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit IAdvancedArticleSettingsHolder.MoreLinkEdit => advancedArticleSettingsControl.MoreLinkEdit;

        /// <summary>
        /// Hides each row listed in _moreControlsRowIndices.
        /// </summary>
        private void hideMoreControls()
        {
            _moreControlsRowIndices.ForEach(i =>
            {
                mainTablePanel.Rows[i].Visible = false;
            });
        }

        private void showMoreControls()
        {
            _moreControlsRowIndices.ForEach(i =>
            {
                mainTablePanel.Rows[i].Visible = true;
            });
        }

        void IAdvancedArticleSettingsHolder.InitiallyCollapse(bool hasRssCheckEdit)
        {
            // Row heights are summed while the rows are still visible, because the measurement
            // depends on the current layout. A symlink info control that wants to hide adds its
            // own height to the total.
            _collapsedItemsHeight = _moreControlsRowIndices.Sum(i => mainTablePanel.GetTablePanelApproxRealRowHeight(i));

            if (symlinkInfoControl1.IsInitialized && symlinkInfoControl1.WantHide)
                _collapsedItemsHeight += symlinkInfoControl1.Height;

            if (!hasRssCheckEdit)
            {
                advancedArticleSettingsControl.HideRssCheckEdit();
            }

            // After the rows are hidden, the form shrinks by the measured amount. Expand and
            // Collapse later reuse that same number.
            hideMoreControls();

            Height -= _collapsedItemsHeight;
        }

        void IAdvancedArticleSettingsHolder.Expand()
        {
            // Does nothing while another expand or collapse is in progress.
            if (_isDuringExpandOrCollapse)
                return;

            _isDuringExpandOrCollapse = true;

            showMoreControls();
            Height += _collapsedItemsHeight;

            _isDuringExpandOrCollapse = false;
        }

        void IAdvancedArticleSettingsHolder.Collapse()
        {
            if (_isDuringExpandOrCollapse)
                return;

            _isDuringExpandOrCollapse = true;

            hideMoreControls();
            Height -= _collapsedItemsHeight;

            _isDuringExpandOrCollapse = false;
        }

        async Task<DialogResult> IAdvancedArticleSettingsHolder.ShowMoreDialog()
        {
            // Reads the shared editor's values out before opening the advanced dialog. On OK they
            // are pushed back and the UI is refreshed. On Cancel nothing is written back.
            await globalTempControl.GetItemTemplateNew(false);

            using var form = new ArticleEditFormAdvanced();
            form.Initialize(Article, string.Empty, new WebArticleAutoSaveController(Article).GetRestoreInfo());
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                await globalTempControl.SetItemTemplateNew(false);
                PerformUpdateUI(null);

                // A restore requested in the advanced dialog reloads the auto-saved state after
                // the dialog closes.
                if (form.WantRestore)
                {
                    await doRestore();
                }

                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        #endregion

        #region IDynamicDialogPartOwner

        /// <summary>
        /// False, so the editor controls do not change this form's height themselves.
        /// </summary>
        bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl => false;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Control IDynamicDialogPartOwner.OwningControl => this;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton IDynamicDialogPartOwner.DropDownButton => null;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm => this;

        #endregion

        #region IDynamicDialogPartOwnerForm

        /// <summary>
        /// Empty because this form has no preview to refresh.
        /// </summary>
        void IDynamicDialogPartOwnerForm.NotifyNeedUpdatePreview()
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        string IDynamicDialogPartOwnerForm.HeadlineText => null;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd => 0;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IDynamicDialogPartOwner.WidestLabelWidth
        {
            get => 0;
            set { }
        }

        void IDynamicDialogPartOwner.NotifyControlValueChanged(NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base.WebStyleFieldDefinitionBase fieldDefinition, object control, object newControlValue, bool isLive)
        {
            // Forwards each live value change, using the article ID as context (0 without an
            // article). FormClosing resets these changes when the dialog does not end with OK.
            var controller = new ControlValueLiveChangingController();
            controller.HandleControlValueChanged(new LiveChangingContext {ContextID = Article?.ID ?? 0, ContextType = LiveChangingContextType.Article}, fieldDefinition, newControlValue, null);
        }

        #endregion

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool IDynamicDialogPartOwner.WantSetFocus => false;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        WebArticle IDynamicDialogPartOwner.ArticleToEdit => Article;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool IDynamicDialogPartOwner.NoLabels => false;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        RuntimeBusinessLogic.Webbing.Projects.WebProject IDynamicDialogPartOwner.WebProject => Article?.WebProject;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        RuntimeBusinessLogic.Webbing.Pages.WebPage IDynamicDialogPartOwner.Page
        {
            get
            {
                // Goes through the interface's ArticleToEdit member, so it returns null when there
                // is no article.
                var article = ((IDynamicDialogPartOwner)this).ArticleToEdit;
                return article?.Page;
            }
        }

        #region ISimpleLiveNameValueStorage

        /// <summary>
        /// Live name/value lookups come back to this form, which reads them from the shared editor.
        /// </summary>
        ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage => this;

        #endregion

        Control IDynamicDialogPartOwnerForm.OwnerControl => this;

        /// <summary>
        /// True when there is no style or when the style does not set UseDialogHeight to true.
        /// </summary>
        bool IDynamicDialogPartOwnerForm.CanAdjustControlHeight => Style is not {UseDialogHeight: true};

        string ISimpleLiveNameValueStorage.GetValueForKey(string key, string fallBack)
        {
            // Each key is looked up in the shared editor's controls only.
            globalTempControl.ReadControlData(key, out var value, false, false, new AdditionalExchangeOptions());
            return value;
        }

        ISimpleLiveNameValueStorage ISimpleLiveNameValueStorage.Parent => null;
        ISimpleLiveNameValueStorage[] ISimpleLiveNameValueStorage.Children => null;

        /// <summary>
        /// A new, empty configuration object is returned on each read.
        /// </summary>
        DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation => new();

        public override DialogResult DoShowDialog(IWin32Window owner)
        {
            // A new article starts with a count of 1, so FillItemToControls builds exactly one
            // empty entry.
            if (IsNew && Article != null)
            {
                Article.Values["header-count"] = 1;
            }

            return base.DoShowDialog(owner);
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Runs the base update only when the information allows it for this form's UI update
            // controller.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            var style = (WebArticleStyle) Article?.ArticleStyle;

            // Uses the style's display name as the window title, or an empty title without a
            // style.
            Text = style?.UINameIntelligent ?? string.Empty;

            // Reads the stored entry count, passing 1 as the fallback. With a count of 3, indices
            // 0, 1 and 2 are read from the article, and each gets its own local values and
            // thumbnail.
            var count = ConvertHelper.ToInt32(Article?.Values.GetValue("header-count", null), 1);

            var items = new List<GenericListHeaderItemInfo>();
            for (var i = 0; i < count; i++)
            {
                var localValues = LocalValuesGenerator.FillFromArticleToLocal(Article, i);
                var image = HeaderImageGenerator.CreateImage(this, Article, i, localValues);
                var item = new GenericListHeaderItemInfo
                {
                    ThumbnailImage = image,
                    LocalValues = localValues
                };

                items.Add(item);
            }

            itemsSelectControl.AddItems(items.Cast<BaseHeaderItemInfo>().ToArray());
            // Starts with the first entry selected. The shared editor is filled after the strip is
            // populated.
            itemsSelectControl.SelectItemAt(0);

            await coreFillItemToControls();
        }

        private async Task coreFillItemToControls()
        {
            await globalTempControl.ExchangeControlsData(DataExchangeDirection.ToControlFromItem, false, true, this, null);
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            // The selected entry's on-screen edits exist only in the controls until this call, so
            // it must run before the entries are written to the article.
            await putControlsToItem(itemsSelectControl.GetSelectedHeaderItemIndex(), itemsSelectControl.GetSelectedHeaderItem(), true, false);
            await globalTempControl.ExchangeControlsData(DataExchangeDirection.FromControlToItem, false, true, this, null);

            if (Article != null)
            {
                Article.Values["header-count"] = itemsSelectControl.ItemCount;
                // Clears the stored per-entry values before rewriting them by current position.
                // This way, removed or reordered entries leave no values under old indices.
                LocalValuesGenerator.ClearInArticle(Article);

                var allItems = itemsSelectControl.GetItems();
                Article.Values["header-count"] = allItems.Length;

                for (var i = 0; i < allItems.Length; i++)
                {
                    var item = (GenericListHeaderItemInfo) allItems[i];
                    LocalValuesGenerator.FillFromLocalToArticle(Article, item.LocalValues, i);
                }

                var fieldName = ArticleEditorTypeDetailsAttribute.Get(ArticleEditorType.GenericList).FormatStringFieldName;

                // Writes the excerpt text: one text for exactly one entry, a formatted text with
                // the count for several, and a separate text when there are none.
                if (allItems.Length > 0)
                {
                    Article.Values[fieldName] = allItems.Length == 1
                        ? Resources.SR_OneHeaderElement
                        : string.Format(Resources.SR_MultipleHeaderElements, allItems.Length);
                }
                else
                {
                    Article.Values[fieldName] = Resources.SR_NoHeaderItemsExcerpt;
                }
            }
        }

        /// <summary>
        /// Saves the outgoing entry before the selection moves, so its edits go into its own local
        /// values. Because the handler is async void, exceptions are reported to the host instead
        /// of being thrown.
        /// </summary>
        private async void itemsSelectControl_ItemSelecting(object sender, SelectedHeaderItemChangingEventArgs e)
        {
            try
            {
                await putControlsToItem(e.PreviouslyIndex, e.PreviouslySelectedItem, true, false);
            }
            catch (Exception exception)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private async void itemsSelectControl_ItemSelected(object sender, SelectedHeaderItemChangedEventArgs e)
        {
            try
            {
                // Loads the new entry into the editor, then forces the strip to repaint so the
                // updated thumbnail shows.
                await putItemToControl(e.Index, e.SelectedItem);
                
                itemsSelectControl.Invalidate();
                itemsSelectControl.Refresh();
                itemsSelectControl.Update();
            }
            catch (Exception exception)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private async Task putControlsToItem(int index, BaseHeaderItemInfo item, bool allowValidate, bool skipChromiumControls)
        {
            // A null item, such as when nothing is selected, is skipped.
            if (item == null) return;

            var typedItem = (GenericListHeaderItemInfo) item;

            // The host must point at this index and its values before the exchange, or the
            // controls would write into another entry.
            _childAreaHost?.SetIndex(index, typedItem.LocalValues);

            await localTempControl.ExchangeControlsData(DataExchangeDirection.FromControlToItem, false, allowValidate, _childAreaHost, new AdditionalExchangeOptions
            {
                SkipChromiumControls = skipChromiumControls
            });

            localTempControl.FillControlsToItem();
        }

        private async Task putItemToControl(int index, BaseHeaderItemInfo item)
        {
            if (item == null) return;

            var typedItem = (GenericListHeaderItemInfo) item;

            _childAreaHost?.SetIndex(index, typedItem.LocalValues);

            // The reverse of putControlsToItem: the host is pointed at the entry, its values are
            // pushed into the controls, and its thumbnail is then rebuilt.
            await localTempControl.ExchangeControlsData(DataExchangeDirection.ToControlFromItem, false, true, _childAreaHost, null);
            localTempControl.FillItemToControls();

            updateHeaderImage(index, item, true);
        }

        private void updateHeaderImage(int index, BaseHeaderItemInfo item, bool force)
        {
            if (item == null)
                return;

            var typedItem = (GenericListHeaderItemInfo) item;

            // The old thumbnail is disposed before it is replaced. Clearing _prevModified lets the
            // timer react to the next edit.
            item.ThumbnailImage.SafeDispose();
            item.ThumbnailImage = HeaderImageGenerator.CreateImage(this, Article, index, typedItem.LocalValues);

            _prevModified = false;
        }

        private async void itemsSelectControl_WantAddNewItem(object sender, EventArgs e)
        {
            try
            {
                // Flushes the current entry first so its edits are not lost when the strip
                // changes.
                await putControlsToItem(itemsSelectControl.GetSelectedHeaderItemIndex(), itemsSelectControl.GetSelectedHeaderItem(), true, false);

                // The new entry takes the next free index and always starts empty.
                var count = itemsSelectControl.ItemCount;
                var localValues = new StringObjectDictionary();

                var item = new GenericListHeaderItemInfo
                {
                    ThumbnailImage = HeaderImageGenerator.CreateImage(this, Article, count, localValues),
                    LocalValues = localValues
                };
                
                itemsSelectControl.AddItem(item);
            }
            catch (Exception exception)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private void itemsSelectControl_DropOccurred(object sender, EventArgs e)
        {
            // The thumbnails depend on an entry's index, so after a drag reorder every position is
            // rendered again.
            for (var i = 0; i < itemsSelectControl.ItemCount; i++)
            {
                var item = (GenericListHeaderItemInfo) itemsSelectControl.GetHeaderItemAt(i);
                item.ThumbnailImage = HeaderImageGenerator.CreateImage(this, Article, i, item.LocalValues);
            }

            itemsSelectControl.Invalidate();
            itemsSelectControl.Refresh();
            itemsSelectControl.Update();
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                var prev = DialogResult;
                // DialogResult is reset to None so the dialog does not close before the async OK
                // handling finishes. The previous result is passed on for it to use.
                DialogResult = DialogResult.None;
                await DoHandleButtonOKClick(prev);
            }
            catch (Exception exception)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private void deleteButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The right-click handler stored its event args on the menu link. They carry the index
            // of the entry to delete.
            var data = (RightClickOnItemEventArgs) e.Link.Data;
            itemsSelectControl.RemoveItemAt(data.Index);
        }

        private void headerItemPopupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            // Blocks the menu when only one entry is left, so deleting through it cannot empty the
            // list.
            e.Cancel = itemsSelectControl.ItemCount <= 1;
        }

        private void GenericListArticleEditForm_Load(object sender, EventArgs e)
        {
            // Connects the advanced settings controller once the form loads, then centers the form
            // and refreshes its UI.
            _advancedArticleSettingsController?.Connect(this);
            CenterToParent();
            PerformUpdateUI(null);
        }

        private void GenericListArticleEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than OK, including Cancel, discards the live changes made for this
            // article.
            if (DialogResult != DialogResult.OK)
            {
                var controller = new ControlValueLiveChangingController();
                controller.HandleWantReset(new LiveChangingContext
                {
                    ContextID = Article?.ID ?? 0,
                    ContextType = LiveChangingContextType.Article
                });
            }
        }

        private void itemsSelectControl_RightClickOnItem(object sender, RightClickOnItemEventArgs e)
        {
            if (itemsSelectControl.ItemCount <= 1)
                return;

            headerItemPopupMenu.ItemLinks[0].Data = e;
            headerItemPopupMenu.ShowPopup(e.ScreenPos);
        }

        private async Task doRestore()
        {
            var article = Article;
            // Restores auto-saved data only for an existing, non-empty article. The shared editor
            // is refilled afterwards, and focus moves to OK.
            if (article != null && !article.IsEmpty)
            {
                new WebArticleAutoSaveController(Article).Restore();
            }

            await coreFillItemToControls();

            buttonOK.Select();
            buttonOK.Focus();
        }

        private async void headerUpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped while the tick runs, so a slow await cannot overlap with
                // the next tick. It is started again at the end.
                headerUpdateTimer.Stop();

                if (!string.IsNullOrEmpty(_headerElementContentFieldName) && localTempControl.IsModified && !_prevModified)
                {
                    _prevModified = true;

                    var index = itemsSelectControl.GetSelectedHeaderItemIndex();
                    var item = itemsSelectControl.GetSelectedHeaderItem();

                    // Pushes the edits without validation and skips Chromium controls. The
                    // thumbnail is then rebuilt and the strip is told that the selected item's
                    // image changed.
                    await putControlsToItem(index, item, false, true);
                    updateHeaderImage(index, item, true);

                    itemsSelectControl.NotifyHeaderItemThumbImageChanged(itemsSelectControl.GetSelectedHeaderItem());
                }

                headerUpdateTimer.Start();
            }
            catch (Exception exception)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private void separatorLine_LocationChanged(object sender, EventArgs e)
        {
            // Writes the separator's top position to the log each time it moves.
            LogAndTraceHelper.LogInfo($"{nameof(GenericListArticleEditForm)}.separatorLine.Top = {separatorLine.Top}.");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Disposes the timer, bar manager, popup menu and tooltip controller registered in
                // components.
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout built by the designer: the entry strip is docked at the top, the footer holds the
        /// options, OK and Cancel buttons, and the main table panel holds the editors in rows 0, 2,
        /// 4 and 6. It also wires the timer at 1000 ms and the popup menu with its single delete
        /// item.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(GenericListArticleEditForm));
            separatorLine = new LineUserControl();
            globalTempControl = new ArticleSurfaceEditorUserControl();
            localTempControl = new ArticleSurfaceEditorUserControl();
            advancedArticleSettingsControl = new AdvancedArticleSettingsUserControl();
            itemsSelectControl = new ItemsSelectControl();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel2 = new MyFooterTablePanel();
            buttonOptions = new MyFormFooterCheckButton();
            buttonCancel = new MySimpleButton();
            buttonOK = new MySimpleButton();
            barManager = new MyBarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            deleteButton = new BarButtonItem();
            headerItemPopupMenu = new MyPopupMenu(components);
            toolTipController1 = new MyToolTipController(components);
            headerUpdateTimer = new System.Windows.Forms.Timer(components);
            formTopHorizontalLine = new FormTopHorizontalLine();
            symlinkInfoControl1 = new SymlinkInfoControl();
            mainTablePanel = new MyFormMainContentTablePanel();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize) tablePanel2).BeginInit();
            tablePanel2.SuspendLayout();
            ((ISupportInitialize) barManager).BeginInit();
            ((ISupportInitialize) headerItemPopupMenu).BeginInit();
            ((ISupportInitialize) mainTablePanel).BeginInit();
            mainTablePanel.SuspendLayout();
            SuspendLayout();
            // 
            // separatorLine
            // 
            mainTablePanel.SetColumn(separatorLine, 0);
            separatorLine.Dock = DockStyle.Top;
            separatorLine.Location = new System.Drawing.Point(16, 320);
            separatorLine.Margin = new Padding(0);
            separatorLine.Name = "separatorLine";
            mainTablePanel.SetRow(separatorLine, 2);
            separatorLine.Size = new System.Drawing.Size(660, 1);
            separatorLine.TabIndex = 1;
            separatorLine.LocationChanged += separatorLine_LocationChanged;
            // 
            // globalTempControl
            // 
            globalTempControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            globalTempControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            globalTempControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            globalTempControl.Appearance.Options.UseBackColor = true;
            globalTempControl.Appearance.Options.UseFont = true;
            globalTempControl.Appearance.Options.UseForeColor = true;
            globalTempControl.AutoScrollPositionX = 0;
            globalTempControl.AutoScrollPositionY = 0;
            mainTablePanel.SetColumn(globalTempControl, 0);
            globalTempControl.Dock = DockStyle.Fill;
            globalTempControl.FontsChanged = false;
            globalTempControl.Location = new System.Drawing.Point(16, 342);
            globalTempControl.Margin = new Padding(0);
            globalTempControl.MinimumSize = new System.Drawing.Size(0, 108);
            globalTempControl.Name = "globalTempControl";
            mainTablePanel.SetRow(globalTempControl, 4);
            globalTempControl.Size = new System.Drawing.Size(660, 108);
            globalTempControl.TabIndex = 2;
            // 
            // localTempControl
            // 
            localTempControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            localTempControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            localTempControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            localTempControl.Appearance.Options.UseBackColor = true;
            localTempControl.Appearance.Options.UseFont = true;
            localTempControl.Appearance.Options.UseForeColor = true;
            localTempControl.AutoScrollPositionX = 0;
            localTempControl.AutoScrollPositionY = 0;
            mainTablePanel.SetColumn(localTempControl, 0);
            localTempControl.Dock = DockStyle.Fill;
            localTempControl.FontsChanged = false;
            localTempControl.Location = new System.Drawing.Point(16, 16);
            localTempControl.Margin = new Padding(0);
            localTempControl.Name = "localTempControl";
            mainTablePanel.SetRow(localTempControl, 0);
            localTempControl.Size = new System.Drawing.Size(660, 284);
            localTempControl.TabIndex = 0;
            // 
            // advancedArticleSettingsControl
            // 
            advancedArticleSettingsControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            advancedArticleSettingsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            advancedArticleSettingsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            advancedArticleSettingsControl.Appearance.Options.UseBackColor = true;
            advancedArticleSettingsControl.Appearance.Options.UseFont = true;
            advancedArticleSettingsControl.Appearance.Options.UseForeColor = true;
            advancedArticleSettingsControl.AutoScrollPositionX = 0;
            advancedArticleSettingsControl.AutoScrollPositionY = 0;
            mainTablePanel.SetColumn(advancedArticleSettingsControl, 0);
            advancedArticleSettingsControl.Dock = DockStyle.Top;
            advancedArticleSettingsControl.Location = new System.Drawing.Point(16, 470);
            advancedArticleSettingsControl.Name = "advancedArticleSettingsControl";
            mainTablePanel.SetRow(advancedArticleSettingsControl, 6);
            advancedArticleSettingsControl.Size = new System.Drawing.Size(660, 22);
            advancedArticleSettingsControl.TabIndex = 3;
            // 
            // itemsSelectControl
            // 
            itemsSelectControl.Appearance.BackColor = System.Drawing.Color.FromArgb(233, 233, 233);
            itemsSelectControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            itemsSelectControl.Appearance.Options.UseBackColor = true;
            itemsSelectControl.Appearance.Options.UseFont = true;
            itemsSelectControl.AutoScrollPositionX = 0;
            itemsSelectControl.AutoScrollPositionY = 0;
            itemsSelectControl.Dock = DockStyle.Top;
            itemsSelectControl.EmptyText = null;
            itemsSelectControl.Location = new System.Drawing.Point(0, 34);
            itemsSelectControl.Name = "itemsSelectControl";
            itemsSelectControl.Size = new System.Drawing.Size(692, 110);
            itemsSelectControl.TabIndex = 0;
            itemsSelectControl.PlusClick += itemsSelectControl_WantAddNewItem;
            itemsSelectControl.RightClickOnItem += itemsSelectControl_RightClickOnItem;
            itemsSelectControl.SelectedHeaderItemChanging += itemsSelectControl_ItemSelecting;
            itemsSelectControl.SelectedHeaderItemChanged += itemsSelectControl_ItemSelected;
            itemsSelectControl.DropOccurred += itemsSelectControl_DropOccurred;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel2);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 652);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(692, 44);
            formBottomPanel1.TabIndex = 2;
            // 
            // tablePanel2
            // 
            tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel2.Appearance.Options.UseBackColor = true;
            tablePanel2.AutoSize = false;
            tablePanel2.Columns.AddRange(new[]
            {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)
            });
            tablePanel2.Controls.Add(buttonOptions);
            tablePanel2.Controls.Add(buttonCancel);
            tablePanel2.Controls.Add(buttonOK);
            tablePanel2.Dock = DockStyle.Fill;
            tablePanel2.Location = new System.Drawing.Point(15, 9);
            tablePanel2.Name = "tablePanel2";
            tablePanel2.Rows.AddRange(new[]
            {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
            });
            tablePanel2.Size = new System.Drawing.Size(662, 26);
            tablePanel2.TabIndex = 0;
            // 
            // buttonOptions
            // 
            buttonOptions.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonOptions.Appearance.Options.UseFont = true;
            tablePanel2.SetColumn(buttonOptions, 0);
            buttonOptions.Dock = DockStyle.Fill;
            buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonOptions.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage) resources.GetObject("buttonOptions.ImageOptions.SvgImage");
            buttonOptions.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonOptions.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonOptions.Location = new System.Drawing.Point(0, 0);
            buttonOptions.Margin = new Padding(0, 0, 5, 0);
            buttonOptions.Name = "buttonOptions";
            tablePanel2.SetRow(buttonOptions, 0);
            buttonOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonOptions.Size = new System.Drawing.Size(26, 26);
            buttonOptions.TabIndex = 3;
            buttonOptions.TabStop = false;
            buttonOptions.ToolTip = "Weitere Einstellungen";
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(buttonCancel, 3);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Dock = DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonCancel.ImeMode = ImeMode.NoControl;
            buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonCancel.Location = new System.Drawing.Point(569, 0);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel2.SetRow(buttonCancel, 0);
            buttonCancel.Size = new System.Drawing.Size(93, 26);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "ABBRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(buttonOK, 2);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOK.ImeMode = ImeMode.NoControl;
            buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonOK.Location = new System.Drawing.Point(471, 0);
            buttonOK.Margin = new Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel2.SetRow(buttonOK, 0);
            buttonOK.Size = new System.Drawing.Size(93, 26);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] {deleteButton});
            barManager.MaxItemId = 5;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(692, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 696);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(692, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 696);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(692, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 696);
            // 
            // deleteButton
            // 
            deleteButton.Caption = "Löschen";
            deleteButton.Id = 0;
            deleteButton.Name = "deleteButton";
            deleteButton.ItemClick += deleteButton_ItemClick;
            // 
            // headerItemPopupMenu
            // 
            headerItemPopupMenu.LinksPersistInfo.AddRange(new[] {new LinkPersistInfo(deleteButton)});
            headerItemPopupMenu.Manager = barManager;
            headerItemPopupMenu.Name = "headerItemPopupMenu";
            headerItemPopupMenu.BeforePopup += headerItemPopupMenu_BeforePopup;
            // 
            // headerUpdateTimer
            // 
            headerUpdateTimer.Interval = 1000;
            headerUpdateTimer.Tick += headerUpdateTimer_Tick;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(692, 1);
            formTopHorizontalLine.TabIndex = 7;
            // 
            // symlinkInfoControl1
            // 
            symlinkInfoControl1.BackColor = System.Drawing.Color.White;
            symlinkInfoControl1.DidAdjustHeight = false;
            symlinkInfoControl1.Dock = DockStyle.Top;
            symlinkInfoControl1.Location = new System.Drawing.Point(0, 1);
            symlinkInfoControl1.Name = "symlinkInfoControl1";
            symlinkInfoControl1.Size = new System.Drawing.Size(692, 33);
            symlinkInfoControl1.TabIndex = 12;
            symlinkInfoControl1.TabStop = false;
            // 
            // mainTablePanel
            // 
            mainTablePanel.AutoSize = false;
            mainTablePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mainTablePanel.Columns.AddRange(new[]
            {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
            });
            mainTablePanel.Controls.Add(advancedArticleSettingsControl);
            mainTablePanel.Controls.Add(globalTempControl);
            mainTablePanel.Controls.Add(separatorLine);
            mainTablePanel.Controls.Add(localTempControl);
            mainTablePanel.Dock = DockStyle.Fill;
            mainTablePanel.Location = new System.Drawing.Point(0, 144);
            mainTablePanel.Name = "mainTablePanel";
            mainTablePanel.Rows.AddRange(new[]
            {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)
            });
            mainTablePanel.Size = new System.Drawing.Size(692, 508);
            mainTablePanel.TabIndex = 1;
            // 
            // GenericListArticleEditForm
            // 
            AcceptButton = buttonOK;
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(692, 696);
            Controls.Add(mainTablePanel);
            Controls.Add(formBottomPanel1);
            Controls.Add(itemsSelectControl);
            Controls.Add(symlinkInfoControl1);
            Controls.Add(formTopHorizontalLine);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GenericListArticleEditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Header";
            FormClosing += GenericListArticleEditForm_FormClosing;
            Load += GenericListArticleEditForm_Load;
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize) tablePanel2).EndInit();
            tablePanel2.ResumeLayout(false);
            ((ISupportInitialize) barManager).EndInit();
            ((ISupportInitialize) headerItemPopupMenu).EndInit();
            ((ISupportInitialize) mainTablePanel).EndInit();
            mainTablePanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
