/*
 * A modal WinForms dialog for a shop promoted-article widget, where the user picks a shop article
 * (its id is stored in Article.Values["article"]), an item template and the style fields hosted by
 * globalTempControl. DoShowDialog first asks for a shop article if none is stored. Setting Article
 * connects globalTempControl. InitiallyFillLists, FillItemToControls and FillControlsToItem then
 * move data between the article and the controls in that order of responsibility, and DoValidate
 * rejects ids of zero or below. Through IAdvancedArticleSettingsHolder the form hides and shows
 * rows 4 to 8 of mainTablePanel, resizing itself by _collapsedItemsHeight, a value that
 * InitiallyCollapse, Expand and Collapse share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.Main.Shop.CategoriesAndArticles.Select;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Files.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.Articles.Common;
using NorvoFen.Main.PageContent.Articles.Common.Main;


namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.PromotedArticle
{
    /// <summary>
    /// The form acts as its own advanced-settings holder, dynamic dialog part owner, owner form and
    /// live value storage, so the controller and globalTempControl both talk back to this instance.
    /// </summary>
    public class ShopPromotedArticleWidgetEditForm : ShopArticleEditFormBase,
                                                    IAdvancedArticleSettingsHolder, IDynamicDialogPartOwner, IDynamicDialogPartOwnerForm,
                                                    ISimpleLiveNameValueStorage
    {
        /// <summary>
        /// Created only outside design mode, so it is null in the designer; the Load handler calls
        /// it with ?. for that reason.
        /// </summary>
        private readonly InlineAdvancedArticleSettingsController _advancedArticleSettingsController;
        /// <summary>
        /// While set, any nested Expand or Collapse call returns at once without touching row
        /// visibility or Height.
        /// </summary>
        private bool _isDuringExpandOrCollapse;
        /// <summary>
        /// Pixels removed from Height on collapse and added back on expand. InitiallyCollapse sets
        /// it, and the first Expand reduces it by the measured gap.
        /// </summary>
        private int _collapsedItemsHeight;
        /// <summary>
        /// Row indices of mainTablePanel. Per InitializeComponent, row 5 holds separatorLine, 7
        /// holds globalTempControl and 8 holds advancedArticleSettingsControl, while 4 and 6 are
        /// separator rows.
        /// </summary>
        private readonly int[] _moreControlsRowIndices = new[] {4, 5, 6, 7, 8};
        /// <summary>
        /// Ensures the gap correction in Expand is applied only on the first expand.
        /// </summary>
        private bool _didEverUseGap;
        private System.ComponentModel.IContainer components;
        private AdvancedArticleSettingsUserControl advancedArticleSettingsControl;
        private FormBottomPanel formBottomPanel1;
        private MyFormFooterCheckButton buttonOptions;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private MyLabelControl myLabelControl3;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ItemTemplateSelect.ItemTemplateSelectUserControl itemTemplateControl;
        private MyLabelControl myLabelControl1;
        private ShopArticleSelectSummaryControl articleSelectControl;
        private FormTopHorizontalLine formTopHorizontalLine;
        private SymlinkInfoControl symlinkInfoControl1;
        private NorvoFen.ExtendedControls.Core.General.LineUserControl separatorLine;
        /// <summary>
        /// Hosts the style field editors; it is the target of both data exchange directions and the
        /// source for ISimpleLiveNameValueStorage lookups.
        /// </summary>
        private ArticleSurfaceEditorUserControl globalTempControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;
        private MyFormMainContentTablePanel mainTablePanel;

        public ShopPromotedArticleWidgetEditForm()
        {
            InitializeComponent();

            // In design mode the designer only needs the layout, so the runtime styling and the
            // controller are skipped and the controller stays null.
            if (!DesignModeHelper.IsDesignMode)
            {
                globalTempControl.BackColor = System.Drawing.Color.Transparent;
                mainTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();

                _advancedArticleSettingsController = new InlineAdvancedArticleSettingsController();
            }
        }

        /// <summary>
        /// Runs once a window handle exists, so globalTempControl has its laid-out height by this
        /// point.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            var row = mainTablePanel.GetRow(globalTempControl);

            int height = globalTempControl.Height;
            int marginVertical = globalTempControl.Margin.Vertical;

            // The row is switched to AutoSize and given a height of (control height + vertical
            // margin) / DPI scale * 1.10. For example, a height of 62 with margin 0,0,0,7 at scale
            // 1 gives 69 * 1.10 = 75.9.
            mainTablePanel.Rows[row].Style = TablePanelEntityStyle.AutoSize;
            mainTablePanel.Rows[row].Height = (height + marginVertical) / HighDpiHelper.HighDpiFormCalculationHelper.DpiScaleFactor(this) * 1.10f;
        }

        /// <summary>
        /// If no shop article is stored yet, the article picker opens before the form does.
        /// Cancelling the picker, or getting an id of zero or below, returns Cancel and the form is
        /// never shown.
        /// </summary>
        public override DialogResult DoShowDialog(IWin32Window owner)
        {
            int articleNumber = ConvertHelper.ToInt32(Article?.Values["article"]);
            if (articleNumber <= 0)
            {
                SelectShopArticleHelper.SelectArticleResult result = SelectShopArticleHelper.SelectArticle(null);
                if (result.Canceled || (result.ArticleId <= 0))
                {
                    return DialogResult.Cancel;
                }

                // With a null Article the picked id is not stored anywhere, but the dialog is
                // still shown.
                if (Article != null)
                {
                    Article.Values["article"] =  result.ArticleId;
                }
            }

            return base.DoShowDialog(owner);
        }

        /// <summary>
        /// Returns false; the form changes its own Height in InitiallyCollapse, Expand and Collapse
        /// instead.
        /// </summary>
        protected override bool CanChangeDialogSizeByCode
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false, so window size and position are not saved or restored for this dialog.
        /// </summary>
        protected internal override bool CanSaveRestoreWindowInformation
        {
            get
            {
                return false;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override WebArticle Article
        {
            protected get { return base.Article; }
            // The setter has no effect in design mode.
            set
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    base.Article = value;

                    // globalTempControl connects only the first time an article is assigned, so
                    // assigning a different article later does not reconnect it.
                    if (!globalTempControl.HasEverConnected)
                    {
                        globalTempControl.Connect(this, Article);
                    }

                    // The RSS checkbox stays visible unless the project's RSS option equals
                    // DoNotGenerateRssDefault.
                    bool wantRss =
                        (AppHost.MainHost.Instance.Project.SettingsGeneral.RssGenerationOption != RuntimeBusinessLogic.Rendering.Rss.ProjectRssGenerationOption.DoNotGenerateRssDefault);
                    if (!wantRss)
                    {
                        advancedArticleSettingsControl.HideRssCheckEdit();
                    }
                }
            }
        }

        DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation
        {
            // Each read returns a new, default-constructed instance.
            get { return new DynamicDialogPartConfigurationInformation(); }
        }

        WebArticle IAdvancedArticleSettingsHolder.Article
        {
            get { return this.Article; }
        }

        MyFormFooterCheckButton IAdvancedArticleSettingsHolder.ButtonShowHideMore
        {
            // The footer check button is handed to the controller as the show/hide-more toggle.
            get { return this.buttonOptions; }
        }

        ArticleEditFormBase IAdvancedArticleSettingsHolder.Form
        {
            get { return this; }
        }

        PageTemplateAreaInfo IAdvancedArticleSettingsHolder.AreaInfo
        {
            get { return this.AreaInfo; }
        }

        MyCheckEdit IAdvancedArticleSettingsHolder.RssCheckEdit
        {
            get { return advancedArticleSettingsControl.RssCheckEdit; }
        }

        MyHyperLinkEdit IAdvancedArticleSettingsHolder.MoreLinkEdit
        {
            get { return advancedArticleSettingsControl.MoreLinkEdit; }
        }

        private void hideMoreControls()
        {
            // Sets Visible on every row listed in _moreControlsRowIndices; showMoreControls below
            // does the reverse.
            _moreControlsRowIndices.ForEach(i => mainTablePanel.Rows[i].Visible = false);
        }

        private void showMoreControls()
        {
            _moreControlsRowIndices.ForEach(i => mainTablePanel.Rows[i].Visible = true);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            Trace.TraceInformation("OnSizeChanged.");
        }

        /// <summary>
        /// Must measure before hideMoreControls, because it sums the approximate heights of rows 4
        /// to 8 while they are still visible.
        /// </summary>
        void IAdvancedArticleSettingsHolder.InitiallyCollapse(bool hasRssCheckEdit)
        {
            _collapsedItemsHeight = _moreControlsRowIndices.Sum(i => mainTablePanel.GetTablePanelApproxRealRowHeight(i));

            // The symlink bar's height is added only once, when it is initialized, wants to be
            // hidden and has not been counted yet. DidAdjustHeight blocks a second addition. For
            // example, rows summing to 120 plus a 33-pixel bar shrink the form by 153.
            if (symlinkInfoControl1.IsInitialized &&
                symlinkInfoControl1.WantHide &&
                !symlinkInfoControl1.DidAdjustHeight)
            {
                symlinkInfoControl1.DidAdjustHeight = true;
                _collapsedItemsHeight += symlinkInfoControl1.Height;
            }

            if(!hasRssCheckEdit)
            {
                advancedArticleSettingsControl.HideRssCheckEdit();
            }

            hideMoreControls();

            Height -= _collapsedItemsHeight;
        }

        /// <summary>
        /// Shows the rows and grows the form by the stored height. On the first call only, it then
        /// measures the empty space left under the bottommost control and takes it off both Height
        /// and _collapsedItemsHeight. For example, 153 stored and a gap of 12 give a net growth of
        /// 141, and 141 is stored for later toggles.
        /// </summary>
        void IAdvancedArticleSettingsHolder.Expand()
        {
            if (_isDuringExpandOrCollapse)
            {
                return;
            }

            _isDuringExpandOrCollapse = true;

            showMoreControls();
            Height += _collapsedItemsHeight;
            if (!_didEverUseGap)
            {
                int gap = GetGap();
                Height -= gap;
                _collapsedItemsHeight -= gap;
                _didEverUseGap = true;
            }

            _isDuringExpandOrCollapse = false;
        }

        /// <summary>
        /// Hides the rows again and shrinks the form by the current _collapsedItemsHeight, which
        /// reflects any gap correction from the first Expand.
        /// </summary>
        void IAdvancedArticleSettingsHolder.Collapse()
        {
            if (_isDuringExpandOrCollapse)
            {
                return;
            }
            
            _isDuringExpandOrCollapse = true;

            hideMoreControls();
            Height -= _collapsedItemsHeight;

            _isDuringExpandOrCollapse = false;
        }

        Task<DialogResult> IAdvancedArticleSettingsHolder.ShowMoreDialog()
        {
            // The template currently chosen in the control is written into the article first, so
            // the advanced dialog starts from the unsaved selection.
            if (Article != null)
            {
                Article.ItemTemplateName = (string) itemTemplateControl.ControlValue;
            }

            using (var form = new ArticleEditFormAdvanced())
            {
                // Article may be null here; it is passed on as is.
                form.Initialize(Article, null, null);

                // The advanced dialog is modal and blocks, so the returned task is already
                // completed. Only OK refreshes the template state and UI and reads the template
                // name back into the control.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    globalTempControl.SetItemTemplateNew(true);
                    PerformUpdateUI();

                    itemTemplateControl.ControlValue = Article?.ItemTemplateName;

                    return Task.FromResult(DialogResult.OK);
                }

                return Task.FromResult(DialogResult.Cancel);
            }
        }

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            // The caption falls back to an empty string when there is no article, style or UI
            // name.
            Text = Article?.GetStyle()?.UINameIntelligent ?? string.Empty;

            itemTemplateControl.Initialize(Article);
        }

        protected override async Task FillItemToControls()
        {
            // Order matters: the base fills first, then the article id and template, then the
            // style fields through globalTempControl.
            await base.FillItemToControls();

            // GetValue with a null default is used here, and the result is converted to an int for
            // the selection control.
            articleSelectControl.ArticleIdToSelect =
                ConvertHelper.ToInt32(Article?.Values.GetValue("article", (object) null));
            itemTemplateControl.ControlValue = Article?.ItemTemplateName;

            await coreFillItemToControls();
        }

        private Task coreFillItemToControls()
        {
            return globalTempControl.ExchangeControlsData(DataExchangeDirection.ToControlFromItem, false, true, this);
        }

        protected override async Task FillControlsToItem()
        {
            // Writes back in the same order as loading: base data first, then the article id and
            // template, then the style fields.
            await base.FillControlsToItem();

            if (Article != null)
            {
                Article.Values["article"] = articleSelectControl.ArticleIdToSelect;
                Article.ItemTemplateName = (string) itemTemplateControl.ControlValue;
            }

            await globalTempControl.ExchangeControlsData(DataExchangeDirection.FromControlToItem, false, true, this);
        }

        protected override void DoValidate()
        {
            base.DoValidate();

            // Any id of zero or below, including the value left when no article was picked, fails
            // validation with a message asking the user to select an article.
            int articleId = ConvertHelper.ToInt32(Article?.Values["article"]);
            if (articleId <= 0)
            {
                throw new ValidationException(@"Bitte wählen Sie einen Artikel aus.");
            }
        }

        /// <summary>
        /// buttonOK has DialogResult OK, so WinForms sets the form's DialogResult before this
        /// handler runs. Reset it to None to keep the form open during the async save, and pass the
        /// captured value on instead. Because this is async void, exceptions are caught and
        /// reported here, as nothing else would observe them.
        /// </summary>
        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                var dialogResult = DialogResult;
                DialogResult = DialogResult.None;

                await DoHandleButtonOKClick(dialogResult);
            }
            catch (Exception ex)
            {
                AppHost.MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void ShopPromotedArticleWidgetEditForm_Load(object sender, EventArgs e)
        {
            // Connecting the controller here is what triggers the InitiallyCollapse and
            // Expand/Collapse callbacks. It is skipped when the controller is null, as in design
            // mode.
            _advancedArticleSettingsController?.Connect(this);

            PerformUpdateUI();
        }

        bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl
        {
            get { return true; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Control IDynamicDialogPartOwner.OwningControl
        {
            get { return this; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        MyDropDownButton IDynamicDialogPartOwner.DropDownButton
        {
            get { return null; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm
        {
            get { return this; }
        }

        void IDynamicDialogPartOwnerForm.NotifyNeedUpdatePreview()
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        string IDynamicDialogPartOwnerForm.HeadlineText
        {
            get { return null; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd
        {
            get { return 0; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IDynamicDialogPartOwner.WidestLabelWidth
        {
            get { return 0; }
            set { }
        }

        void IDynamicDialogPartOwner.NotifyControlValueChanged(WebStyleFieldDefinitionBase fieldDefinition,
                                                               object control, object newControlValue, bool isLive)
        {
            // The live-change context is keyed to the article's ID, or to 0 when there is no
            // article.
            var liveChangingContext = new LiveChangingContext
                                          {
                                              ContextID = Article?.ID ?? 0,
                                              ContextType = LiveChangingContextType.Article
                                          };
            // Only the field definition and the new value are passed on; no previous value is
            // given.
            new ControlValueLiveChangingController().HandleControlValueChanged(liveChangingContext, fieldDefinition,
                                                                               newControlValue, null);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool IDynamicDialogPartOwner.WantSetFocus
        {
            get { return false; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        WebArticle IDynamicDialogPartOwner.ArticleToEdit
        {
            get { return Article; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool IDynamicDialogPartOwner.NoLabels
        {
            get { return false; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        WebProject IDynamicDialogPartOwner.WebProject
        {
            get { return Article?.WebProject; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        WebPage IDynamicDialogPartOwner.Page
        {
            get
            {
                // Reads through the interface's ArticleToEdit so that Page always matches the
                // article reported there.
                WebArticle webArticle = ((IDynamicDialogPartOwner) this).ArticleToEdit;
                return webArticle?.Page;
            }
        }

        ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage
        {
            get { return this; }
        }

        Control IDynamicDialogPartOwnerForm.OwnerControl
        {
            get { return this; }
        }

        /// <summary>
        /// The height may be adjusted unless the article's style asks for a fixed dialog height. A
        /// null style also allows adjustment.
        /// </summary>
        bool IDynamicDialogPartOwnerForm.CanAdjustControlHeight
        {
            get
            {
                WebArticleStyle webArticleStyle = Style;
                return (webArticleStyle == null) || (!webArticleStyle.UseDialogHeight);
            }
        }

        /// <summary>
        /// The value comes from globalTempControl's current control contents, not from the saved
        /// article, so unsaved edits are visible to callers.
        /// </summary>
        string ISimpleLiveNameValueStorage.GetValueForKey(string key, string fallBack)
        {
            string value;
            globalTempControl.ReadControlData(key, out value, false, false, new AdditionalExchangeOptions());
            return value;
        }

        /// <summary>
        /// Null means this storage has no parent; Children below likewise reports none.
        /// </summary>
        ISimpleLiveNameValueStorage ISimpleLiveNameValueStorage.Parent
        {
            get { return null; }
        }

        ISimpleLiveNameValueStorage[] ISimpleLiveNameValueStorage.Children
        {
            get { return null; }
        }

        /// <summary>
        /// Works in screen pixels. Take the panel's client bottom minus its DPI-scaled bottom
        /// padding, then subtract the bottommost control's bottom plus 2 DPI-aware pixels. At 100%,
        /// a panel bottom of 400 with padding 16 and a control bottom of 370 gives 384 - 372 = 12.
        /// The result can be negative if the control reaches past the padding.
        /// </summary>
        public int GetGap()
        {
            int mainTablePanelBottom = mainTablePanel.RectangleToScreen(mainTablePanel.ClientRectangle).Bottom;
            mainTablePanelBottom -= HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, mainTablePanel.Padding.Bottom, 0);

            Control bottomCntrl = mainTablePanel.GetBottommostControl();
            // With no control in the panel there is nothing to measure, so no correction is
            // applied.
            if (bottomCntrl == null)
            {
                return 0;
            }

            int bottommostControlBottom = bottomCntrl.RectangleToScreen(bottomCntrl.ClientRectangle).Bottom;
            bottommostControlBottom += HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 2f, 0);

            int gap = mainTablePanelBottom - bottommostControlBottom;

            return gap;
        }

        /// <summary>
        /// Disposes the designer's component container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// mainTablePanel gets ten rows: label (0), article picker (1), label (2), template
        /// selector (3), separator (4), separatorLine (5), separator (6), globalTempControl (7),
        /// advanced settings (8) and a relative filler (9). Rows 4 to 8 are the ones toggled by
        /// collapse and expand.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ShopPromotedArticleWidgetEditForm ) );
            this.separatorLine = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.articleSelectControl = new ShopArticleSelectSummaryControl();
            this.itemTemplateControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ItemTemplateSelect.ItemTemplateSelectUserControl();
            this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.globalTempControl = new NorvoFen.Main.PageContent.Articles.Common.Main.ArticleSurfaceEditorUserControl();
            this.advancedArticleSettingsControl = new NorvoFen.Main.PageContent.Articles.Core.AdvancedArticleSettingsUserControl();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.buttonOptions = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.symlinkInfoControl1 = new NorvoFen.Main.PageContent.Symlink.SymlinkInfoControl();
            this.mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).BeginInit();
            this.mainTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // separatorLine
            // 
            this.mainTablePanel.SetColumn(this.separatorLine, 0);
            this.separatorLine.Dock = System.Windows.Forms.DockStyle.Top;

            this.separatorLine.Location = new System.Drawing.Point(16, 187);
            this.separatorLine.Margin = new System.Windows.Forms.Padding(0);

            this.separatorLine.Name = "separatorLine";
            this.mainTablePanel.SetRow(this.separatorLine, 5);
            this.separatorLine.Size = new System.Drawing.Size(426, 1);

            this.separatorLine.TabIndex = 4;
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(16, 16);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 3);

            this.myLabelControl1.Name = "myLabelControl1";
            this.mainTablePanel.SetRow(this.myLabelControl1, 0);
            this.myLabelControl1.Size = new System.Drawing.Size(138, 17);

            this.myLabelControl1.TabIndex = 0;
            this.myLabelControl1.Text = "Diesen Artikel anzeigen:";
            // 
            // articleSelectControl
            // 
            this.articleSelectControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.articleSelectControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.articleSelectControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.articleSelectControl.Appearance.Options.UseBackColor = true;
            this.articleSelectControl.Appearance.Options.UseFont = true;
            this.articleSelectControl.Appearance.Options.UseForeColor = true;
            this.articleSelectControl.AutoScrollPositionX = 0;
            this.articleSelectControl.AutoScrollPositionY = 0;
            this.mainTablePanel.SetColumn(this.articleSelectControl, 0);
            this.articleSelectControl.Dock = System.Windows.Forms.DockStyle.Fill;

            this.articleSelectControl.Location = new System.Drawing.Point(16, 36);
            this.articleSelectControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);

            this.articleSelectControl.Name = "articleSelectControl";
            this.mainTablePanel.SetRow(this.articleSelectControl, 1);
            this.articleSelectControl.Size = new System.Drawing.Size(426, 67);

            this.articleSelectControl.TabIndex = 1;
            // 
            // itemTemplateControl
            // 
            this.itemTemplateControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.itemTemplateControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.itemTemplateControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.itemTemplateControl.Appearance.Options.UseBackColor = true;
            this.itemTemplateControl.Appearance.Options.UseFont = true;
            this.itemTemplateControl.Appearance.Options.UseForeColor = true;
            this.itemTemplateControl.AutoScrollPositionX = 0;
            this.itemTemplateControl.AutoScrollPositionY = 0;
            this.itemTemplateControl.AutoSize = true;
            this.itemTemplateControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.SetColumn(this.itemTemplateControl, 0);
            this.itemTemplateControl.ControlValue = null;
            this.itemTemplateControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemTemplateControl.IsModified = false;
            this.itemTemplateControl.Location = new System.Drawing.Point(16, 137);
            this.itemTemplateControl.Margin = new System.Windows.Forms.Padding(0);

            this.itemTemplateControl.Name = "itemTemplateControl";
            this.mainTablePanel.SetRow(this.itemTemplateControl, 3);
            this.itemTemplateControl.Size = new System.Drawing.Size(426, 30);

            this.itemTemplateControl.TabIndex = 3;
            // 
            // myLabelControl3
            // 
            this.myLabelControl3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl3, 0);
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new System.Drawing.Point(16, 117);
            this.myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 8, 3);

            this.myLabelControl3.Name = "myLabelControl3";
            this.mainTablePanel.SetRow(this.myLabelControl3, 2);
            this.myLabelControl3.Size = new System.Drawing.Size(69, 17);

            this.myLabelControl3.TabIndex = 2;
            this.myLabelControl3.Text = "Darstellung:";
            // 
            // globalTempControl
            // 
            this.globalTempControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.globalTempControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.globalTempControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.globalTempControl.Appearance.Options.UseBackColor = true;
            this.globalTempControl.Appearance.Options.UseFont = true;
            this.globalTempControl.Appearance.Options.UseForeColor = true;
            this.globalTempControl.AutoScrollPositionX = 0;
            this.globalTempControl.AutoScrollPositionY = 0;
            this.mainTablePanel.SetColumn(this.globalTempControl, 0);
            this.globalTempControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.globalTempControl.FontsChanged = false;
            this.globalTempControl.Location = new System.Drawing.Point(16, 209);
            this.globalTempControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.globalTempControl.MinimumSize = new System.Drawing.Size(0, 62);
            this.globalTempControl.Name = "globalTempControl";
            this.mainTablePanel.SetRow(this.globalTempControl, 7);
            this.globalTempControl.Size = new System.Drawing.Size(426, 62);

            this.globalTempControl.TabIndex = 5;
            // 
            // advancedArticleSettingsControl
            // 
            this.advancedArticleSettingsControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.advancedArticleSettingsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.advancedArticleSettingsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.advancedArticleSettingsControl.Appearance.Options.UseBackColor = true;
            this.advancedArticleSettingsControl.Appearance.Options.UseFont = true;
            this.advancedArticleSettingsControl.Appearance.Options.UseForeColor = true;
            this.advancedArticleSettingsControl.AutoScrollPositionX = 0;
            this.advancedArticleSettingsControl.AutoScrollPositionY = 0;
            this.mainTablePanel.SetColumn(this.advancedArticleSettingsControl, 0);
            this.advancedArticleSettingsControl.Dock = System.Windows.Forms.DockStyle.Top;

            this.advancedArticleSettingsControl.Location = new System.Drawing.Point(16, 278);
            this.advancedArticleSettingsControl.Name = "advancedArticleSettingsControl";
            this.mainTablePanel.SetRow(this.advancedArticleSettingsControl, 8);
            this.advancedArticleSettingsControl.Size = new System.Drawing.Size(426, 22);

            this.advancedArticleSettingsControl.TabIndex = 6;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel2);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 357);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(458, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel2
            // 
            this.tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel2.Appearance.Options.UseBackColor = true;
            this.tablePanel2.AutoSize = false;
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 93F)});
            this.tablePanel2.Controls.Add(this.buttonOptions);
            this.tablePanel2.Controls.Add(this.buttonOK);
            this.tablePanel2.Controls.Add(this.buttonCancel);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel2.Location = new System.Drawing.Point(15, 9);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel2.Size = new System.Drawing.Size(428, 26);
            this.tablePanel2.TabIndex = 0;
            // 
            // buttonOptions
            // 
            this.buttonOptions.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonOptions.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.buttonOptions, 0);
            this.buttonOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.buttonOptions.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonOptions.ImageOptions.SvgImage")));
            this.buttonOptions.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOptions.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOptions.Location = new System.Drawing.Point(0, 0);
            this.buttonOptions.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOptions.Name = "buttonOptions";
            this.tablePanel2.SetRow(this.buttonOptions, 0);
            this.buttonOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonOptions.Size = new System.Drawing.Size(26, 26);
            this.buttonOptions.TabIndex = 2;
            this.buttonOptions.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonOK, 2);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(237, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel2.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonCancel, 3);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(335, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel2.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(458, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // symlinkInfoControl1
            // 
            this.symlinkInfoControl1.BackColor = System.Drawing.Color.White;
            this.symlinkInfoControl1.DidAdjustHeight = false;
            this.symlinkInfoControl1.Dock = System.Windows.Forms.DockStyle.Top;

            this.symlinkInfoControl1.Location = new System.Drawing.Point(0, 1);
            this.symlinkInfoControl1.Name = "symlinkInfoControl1";
            this.symlinkInfoControl1.Size = new System.Drawing.Size(458, 33);

            this.symlinkInfoControl1.TabIndex = 2;
            this.symlinkInfoControl1.TabStop = false;
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.AutoSize = false;
            this.mainTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Controls.Add(this.itemTemplateControl);
            this.mainTablePanel.Controls.Add(this.articleSelectControl);
            this.mainTablePanel.Controls.Add(this.myLabelControl3);
            this.mainTablePanel.Controls.Add(this.myLabelControl1);
            this.mainTablePanel.Controls.Add(this.separatorLine);
            this.mainTablePanel.Controls.Add(this.advancedArticleSettingsControl);
            this.mainTablePanel.Controls.Add(this.globalTempControl);
            this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTablePanel.Location = new System.Drawing.Point(0, 34);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 2F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F)});
            this.mainTablePanel.Size = new System.Drawing.Size(458, 323);
            this.mainTablePanel.TabIndex = 0;
            // 
            // ShopPromotedArticleWidgetEditForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(458, 401);
            this.Controls.Add(this.mainTablePanel);
            this.Controls.Add(this.symlinkInfoControl1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopPromotedArticleWidgetEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Shop-Artikel";
            this.Load += new System.EventHandler(this.ShopPromotedArticleWidgetEditForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
            this.mainTablePanel.ResumeLayout(false);
            this.mainTablePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
