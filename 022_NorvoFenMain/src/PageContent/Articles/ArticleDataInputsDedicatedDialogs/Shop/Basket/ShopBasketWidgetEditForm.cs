/*
 * Edits a shop basket widget article in a fixed-size dialog. The visible controls are a label, an
 * item-template selector, a separator, a surface editor and advanced article settings, stacked in
 * one table column above an OK/Cancel footer. Setting Article connects the surface editor.
 * InitiallyFillLists sets the title and the selector, and the two Fill methods move
 * ItemTemplateName and the surface editor data between article and controls. After Load connects
 * the advanced-settings controller, it drives InitiallyCollapse, Expand and Collapse, which hide
 * or show table rows 2–6 and shrink or grow the form by the shared _collapsedItemsHeight. The form
 * also serves as its own live name/value storage by reading values from the surface editor.
 */
using MoreLinq;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ItemTemplateSelect;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.Main.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.RuntimeBusinessLogic.Helpers;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using System.ComponentModel;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.Basket
{
    public partial class ShopBasketWidgetEditForm : ShopArticleEditFormBase, IAdvancedArticleSettingsHolder, IDynamicDialogPartOwner, IDynamicDialogPartOwnerForm, NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ISimpleLiveNameValueStorage
    {
        #region Fields

        /// <summary>
        /// Assigned only outside design mode, so it stays null in the designer; Load uses a
        /// null-conditional call for that reason.
        /// </summary>
        private readonly InlineAdvancedArticleSettingsController _advancedArticleSettingsController;
        /// <summary>
        /// Re-entrancy guard: Expand and Collapse return at once while one of them is running, so a
        /// nested call cannot add or subtract the height twice.
        /// </summary>
        private bool _isDuringExpandOrCollapse;
        /// <summary>
        /// Pixel amount that Collapse subtracts from and Expand adds to the form height. It is set
        /// once in InitiallyCollapse and trimmed by the gap on the first Expand. Example: rows
        /// summing to 120 and a gap of 15 give a first expand of +120−15, and every later collapse
        /// or expand moves by 105.
        /// </summary>
        private int _collapsedItemsHeight;
        /// <summary>
        /// Rows toggled by the options button: the separator rows, the 2-pixel line row, the
        /// surface editor row and the advanced settings row. Rows 0 and 1 (label and template
        /// selector) stay visible, and the relative filler row 7 is not touched.
        /// </summary>
        private readonly int[] _moreControlsRowIndices = new int[] { 2, 3, 4, 5, 6 };
        /// <summary>
        /// Makes the gap correction in Expand run only on the first expansion.
        /// </summary>
        private bool _didEverUseGap;

        #endregion

        #region Constructors

        public ShopBasketWidgetEditForm()
        {
            this.InitializeComponent();

            // In the designer the constructor stops after layout, so no runtime appearance, grid
            // setting or controller is applied.
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            this.globalTempControl.BackColor = Color.Transparent;
            // The table grid display comes from configuration rather than from the designer.
            this.mainTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();

            this._advancedArticleSettingsController = new InlineAdvancedArticleSettingsController();
        }

        #endregion

        #region Overriden Methods

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The surface editor row was laid out as AutoSize. Once a handle exists, it is fixed
            // to an absolute height taken from the control's current height plus its vertical
            // margin.
            var rowIndex = this.mainTablePanel.GetRow(this.globalTempControl);
            var globalTempHeight = this.globalTempControl.Height;
            var globalTempMarginVertical = this.globalTempControl.Margin.Vertical;
            this.mainTablePanel.Rows[rowIndex].Style = DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute;
            // The measured pixels are divided by the DPI scale factor, and 10% is added as
            // headroom. Example: height 85 plus margins 0 and 7 at scale 1.0 gives (85+7)/1×1.10 =
            // 101.2.
            this.mainTablePanel.Rows[rowIndex].Height = (globalTempHeight + globalTempMarginVertical) / HighDpiFormCalculationHelper.DpiScaleFactor(this) * 1.10f;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The form height in this dialog is managed only by InitiallyCollapse, Expand and
        /// Collapse.
        /// </summary>
        protected override bool CanChangeDialogSizeByCode => false;

        protected internal override bool CanSaveRestoreWindowInformation => false;

        /// <summary>
        /// Gets or sets the article.
        /// </summary>
        /// <value>The article.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override WebArticle Article
        {
            protected get => base.Article;
            set
            {
                if (DesignModeHelper.IsDesignMode)
                {
                    return;
                }

                // Design mode returns before this, so the base article is never set in the
                // designer.
                base.Article = value;

                // Only the first assignment connects the surface editor, so a later article
                // assignment keeps the first connection.
                if (!this.globalTempControl.HasEverConnected)
                {
                    this.globalTempControl.Connect(this, this.Article);
                }

                #region Auto-Hide RSS CheckEdit aktivieren wenn RSS ausgeschaltet ist

                // An RssGenerationOption of 0 means RSS generation is off, so the RSS checkbox is
                // hidden whatever the article holds.
                var isRssGenerationEnabled = MainHost.Instance.Project.SettingsGeneral.RssGenerationOption != 0;
                if (!isRssGenerationEnabled)
                {
                    this.advancedArticleSettingsControl.HideRssCheckEdit();
                }

                #endregion
            }
        }

        #endregion

        #region IDynamicDialogPartOwner Implementation

        /// <summary>
        /// Each read returns a new default configuration object.
        /// </summary>
        DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation => new DynamicDialogPartConfigurationInformation();

        #endregion

        #region IAdvancedArticleSettingsHolder Interface Implementation

        WebArticle IAdvancedArticleSettingsHolder.Article => Article;

        /// <summary>
        /// The footer options button acts as the show/hide toggle that the advanced-settings
        /// controller uses for Expand and Collapse.
        /// </summary>
        ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton IAdvancedArticleSettingsHolder.ButtonShowHideMore => buttonOptions;

        ArticleEditFormBase IAdvancedArticleSettingsHolder.Form => this;

        PageTemplateAreaInfo IAdvancedArticleSettingsHolder.AreaInfo => this.AreaInfo;

        ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit IAdvancedArticleSettingsHolder.RssCheckEdit => this.advancedArticleSettingsControl.RssCheckEdit;

        ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit IAdvancedArticleSettingsHolder.MoreLinkEdit => this.advancedArticleSettingsControl.MoreLinkEdit;

        private void hideMoreControls()
        {
            // MoreLinq ForEach over the fixed row indices; hiding rows does not change the form
            // height by itself.
            this._moreControlsRowIndices.ForEach(i =>
            {
                this.mainTablePanel.Rows[i].Visible = false;
            });
        }

        private void showMoreControls()
        {
            this._moreControlsRowIndices.ForEach(i =>
            {
                this.mainTablePanel.Rows[i].Visible = true;
            });
        }

        void IAdvancedArticleSettingsHolder.InitiallyCollapse(bool hasRssCheckEdit)
        {
            // The rows are measured before hideMoreControls runs, so the sum reflects their
            // visible heights.
            _collapsedItemsHeight = this._moreControlsRowIndices.Sum(i => this.mainTablePanel.GetTablePanelApproxRealRowHeight(i));

            // The symlink info height is counted at most once. DidAdjustHeight is set here, so a
            // later call skips it even when the control still wants to hide.
            if (this.symlinkInfoControl1.IsInitialized && this.symlinkInfoControl1.WantHide && !this.symlinkInfoControl1.DidAdjustHeight)
            {
                this.symlinkInfoControl1.DidAdjustHeight = true;
                _collapsedItemsHeight += this.symlinkInfoControl1.Height;
            }

            // Lets the caller drop the RSS checkbox independently of the project-wide RSS option
            // checked in the Article setter.
            if (!hasRssCheckEdit)
            {
                this.advancedArticleSettingsControl.HideRssCheckEdit();
            }

            this.hideMoreControls();

            // The form shrinks by the full measured amount, including any symlink height added
            // above.
            Height -= _collapsedItemsHeight;
        }

        void IAdvancedArticleSettingsHolder.Expand()
        {
            if (this._isDuringExpandOrCollapse)
            {
                return;
            }

            // The guard is reset only after the height changes, so Collapse called during this
            // block is ignored.
            this._isDuringExpandOrCollapse = true;

            this.showMoreControls();
            Height += _collapsedItemsHeight;

            // The gap is measured after the rows are shown and the height has grown. The empty
            // space below the bottom control is then removed from both the form height and the
            // stored collapse amount, so collapse and expand cycles stay symmetric.
            if (!this._didEverUseGap)
            {
                var gap = this.GetGap();
                Height -= gap;
                _collapsedItemsHeight -= gap;
                this._didEverUseGap = true;
            }

            this._isDuringExpandOrCollapse = false;
        }

        void IAdvancedArticleSettingsHolder.Collapse()
        {
            if (this._isDuringExpandOrCollapse)
            {
                return;
            }

            this._isDuringExpandOrCollapse = true;

            this.hideMoreControls();
            // Uses the same possibly gap-trimmed amount that Expand added.
            Height -= _collapsedItemsHeight;

            this._isDuringExpandOrCollapse = false;
        }

        Task<DialogResult> IAdvancedArticleSettingsHolder.ShowMoreDialog()
        {
            // Before the advanced dialog opens, the surface editor's template state is fetched and
            // the selector value is written to the article, so the dialog starts from the values
            // being edited.
            this.globalTempControl.GetItemTemplateNew(false);
            if (this.Article != null)
            {
                this.Article.ItemTemplateName = (string)this.itemTemplateControl.ControlValue;
            }

            using (var dialog = new ArticleEditFormAdvanced())
            {
                dialog.Initialize(this.Article, null);

                // On OK the dialog may have changed the article. The surface editor's template
                // state is set again, the UI updated and the selector refreshed from
                // ItemTemplateName. The modal dialog is disposed on leaving the using block, and
                // the task is already completed when returned.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.globalTempControl.SetItemTemplateNew(true);
                    this.PerformUpdateUI();
                    this.itemTemplateControl.ControlValue = this.Article?.ItemTemplateName;
                    return Task.FromResult(DialogResult.OK);
                }

                return Task.FromResult(DialogResult.Cancel);
            }
        }

        #endregion

        #region FormHelper Implementation

        protected override async Task FillItemToControls()
        {
            // Base data is filled first, then the selector, then the surface editor.
            await base.FillItemToControls();

            this.itemTemplateControl.ControlValue = this.Article?.ItemTemplateName;

            await this.coreFillItemToControls();
        }

        private Task coreFillItemToControls()
        {
            // Pushes article data into the surface editor controls.
            return this.globalTempControl.ExchangeControlsData(DataExchangeDirection.ToControlFromItem, false, true, this);
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            // Without an article the template name is skipped, but the surface editor exchange
            // below still runs.
            if (this.Article != null)
            {
                this.Article.ItemTemplateName = (string)this.itemTemplateControl.ControlValue;
            }

            await this.globalTempControl.ExchangeControlsData(DataExchangeDirection.FromControlToItem, false, true, this);
        }

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            // The title falls back to an empty string when the article or its style is null.
            this.Text = this.Article?.GetStyle()?.UINameIntelligent ?? string.Empty;

            this.itemTemplateControl.Initialize(this.Article);
        }

        #endregion

        #region Macro_neu (handled) event handlers

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The OK button's DialogResult has already been placed on the form. It is saved
                // and reset to None so the form stays open while the async handling runs, and the
                // saved value is passed on to that handling.
                var originalDialogResult = DialogResult;
                DialogResult = DialogResult.None;
                await this.DoHandleButtonOKClick(originalDialogResult);
            }
            catch (Exception exc)
            {
                // An async void handler has no caller to observe exceptions, so they are reported
                // here instead.
                MainHost.Instance.NotifyAboutException(exc);
            }
        }

        private void ShopBasketWidgetEditForm_Load(object sender, EventArgs e)
        {
            // Connecting the controller here, after construction, lets it call back into the
            // holder members above.
            this._advancedArticleSettingsController?.Connect(this);

            this.PerformUpdateUI();
        }

        #endregion

        #region IDynamicDialogPartOwner Interface Implementatin

        bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl => true;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Control IDynamicDialogPartOwner.OwningControl => this;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton IDynamicDialogPartOwner.DropDownButton => null;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm => this;

        /// <summary>
        /// Intentionally empty: the form has no preview to refresh.
        /// </summary>
        void IDynamicDialogPartOwnerForm.NotifyNeedUpdatePreview()
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        string IDynamicDialogPartOwnerForm.HeadlineText => null;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd => 0;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IDynamicDialogPartOwner.WidestLabelWidth
        {
            // Always reports 0, and assigned values are discarded.
            get
            {
                return 0;
            }
            set
            {
            }
        }

        void IDynamicDialogPartOwner.NotifyControlValueChanged(NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base.WebStyleFieldDefinitionBase fieldDefinition, object control, object newControlValue, bool isLive)
        {
            // Each notification builds a new controller and an Article-typed context keyed by the
            // article ID, or 0 when no article is set. The field definition and the new value are
            // then forwarded.
            var liveChangingController = new Common.LiveChanging.ControlValueLiveChangingController();
            var liveChangingContext = new Common.LiveChanging.LiveChangingContext
            {
                ContextID = this.Article?.ID ?? 0,
                ContextType = Common.LiveChanging.LiveChangingContextType.Article
            };

            liveChangingController.HandleControlValueChanged(liveChangingContext, fieldDefinition, newControlValue);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool IDynamicDialogPartOwner.WantSetFocus => false;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        WebArticle IDynamicDialogPartOwner.ArticleToEdit => this.Article;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool IDynamicDialogPartOwner.NoLabels => false;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject IDynamicDialogPartOwner.WebProject => this.Article?.WebProject;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage IDynamicDialogPartOwner.Page
        {
            get
            {
                // Resolved through ArticleToEdit, so the page is null whenever no article is set.
                var articleToEdit = ((IDynamicDialogPartOwner)this).ArticleToEdit;
                return articleToEdit?.Page;
            }
        }

        NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage => this;

        Control IDynamicDialogPartOwnerForm.OwnerControl => this;

        /// <summary>
        /// True when Style is null or its UseDialogHeight is not true.
        /// </summary>
        bool IDynamicDialogPartOwnerForm.CanAdjustControlHeight => this.Style is not { UseDialogHeight: true };

        #endregion

        #region ISimpleLiveNameValueStorage Implementation

        string NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ISimpleLiveNameValueStorage.GetValueForKey(string key, string fallBack)
        {
            // Values come straight from the surface editor's data for the key.
            this.globalTempControl.ReadControlData(key, out var dataValue, false, false, new AdditionalExchangeOptions());
            return dataValue;
        }

        /// <summary>
        /// A single-level storage node with no parent and no children.
        /// </summary>
        NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ISimpleLiveNameValueStorage NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ISimpleLiveNameValueStorage.Parent => null;

        NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ISimpleLiveNameValueStorage[] NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ISimpleLiveNameValueStorage.Children => null;

        #endregion

        #region Gap Berechnung

        public int GetGap()
        {
            // 1) Grenze unten im Screen-Koordinatenraum (ohne Padding, aber mit HighDpi)
            var panelScreenRect = this.mainTablePanel.RectangleToScreen(this.mainTablePanel.ClientRectangle);
            // Subtracting the DPI-scaled bottom padding of the panel keeps that padding out of the
            // gap.
            var gapBound = panelScreenRect.Bottom - HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, this.mainTablePanel.Padding.Bottom);

            // 2) Unterstes Control holen
            var bottomCtrl = this.mainTablePanel.GetBottommostControl();
            // With no controls there is nothing to measure, so Expand leaves the height unchanged.
            if (bottomCtrl == null) return 0;

            // 3) Realen Screen-Bottom des unteren Controls
            var ctrlScreenRect = bottomCtrl.RectangleToScreen(bottomCtrl.ClientRectangle);
            // A DPI-scaled 2 pixels are reserved below the bottom control.
            var ctrlBottom = ctrlScreenRect.Bottom + HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 2f);

            // 4) Differenz = Rest
            var rest = gapBound - ctrlBottom;
            // Both bounds are in screen coordinates, so the form position cancels out. Example:
            // panel bottom 600 and padding 16 at scale 1.0 give 584, and a control bottom of 560
            // gives 562, so the gap is 22. A negative result would make Expand enlarge the form
            // instead.
            return rest;
        }

        #endregion
    }
}
