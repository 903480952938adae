/*
 * Edits an HTML form article in a modal dialog that stacks a headline control, a local form
 * editor, a global fields surface and an advanced settings control in one table panel.
 * InitiallyFillLists binds the local and advanced controls to the article. FillItemToControls
 * copies article data into each control, and FillControlsToItem copies it back in the same order.
 * Rows 3 to 8 of the panel form a collapsible area that the IAdvancedArticleSettingsHolder methods
 * hide and show, sharing _collapsedItemsHeight. The OK button is enabled only while both the local
 * and advanced controls report valid input. Closing without OK resets live changes for the
 * article.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MoreLinq;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.BusinessLogic;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.Main.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm
{
    public class HtmlFormEditForm : ArticleEditFormBase, IAdvancedArticleSettingsHolder, IDynamicDialogPartOwner, IDynamicDialogPartOwnerForm, ISimpleLiveNameValueStorage
    {
        /// <summary>
        /// Designer rows 3 to 8 hold a separator, separatorLine (row 4), a separator,
        /// globalTempControl (row 6), a separator and advancedArticleSettingsControl (row 8). Rows
        /// 0 to 2 (headline, separator, local editor) stay visible when collapsed.
        /// </summary>
        private readonly int[] _moreControlsRowIndices = new int[] { 3, 4, 5, 6, 7, 8 };
        /// <summary>
        /// Created only outside design mode, so it stays null in the designer;
        /// HtmlFormEditForm_Load uses ?. for that reason.
        /// </summary>
        private readonly InlineAdvancedArticleSettingsController _advancedArticleSettingsController;

        /// <summary>
        /// Guard set while Expand or Collapse runs. A nested call arriving during the show/hide or
        /// the Height change returns early, so the height delta is not applied twice.
        /// </summary>
        private bool _isDuringExpandOrCollapse;

        /// <summary>
        /// Measured once in InitiallyCollapse, then subtracted on every collapse and added on every
        /// expand. Expand and Collapse therefore move the form by the same amount each time.
        /// </summary>
        private int _collapsedItemsHeight;

        public HtmlFormEditForm()
        {
            InitializeComponent();
            // The transparent background and the settings controller are set up only at runtime,
            // not in the designer.
            if (!DesignModeHelper.IsDesignMode)
            {
                globalTempControl.BackColor = Color.Transparent;

                _advancedArticleSettingsController = new InlineAdvancedArticleSettingsController();
            }
        }

        /// <summary>
        /// Pins the row holding globalTempControl to an absolute height once a window handle
        /// exists. The value is the control's pixel height plus vertical margin, divided by the
        /// form's DPI scale factor, plus 10 percent. For example, height 110, margin 0 and factor 1
        /// give 110 / 1 * 1.1 = 121.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            int rowIndex = mainTablePanel.GetRow(globalTempControl);
            int height = globalTempControl.Height;
            int margin = globalTempControl.Margin.Vertical;
            mainTablePanel.Rows[rowIndex].Style = DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute;
            mainTablePanel.Rows[rowIndex].Height = (height + margin) / HighDpiHelper.HighDpiFormCalculationHelper.DpiScaleFactor(this) * 1.1f;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override WebArticle Article
        {
            protected get { return base.Article; }
            set
            {
                base.Article = value;

                // HasEverConnected keeps a repeated Article assignment from connecting
                // globalTempControl a second time.
                if (!globalTempControl.HasEverConnected)
                {
                    globalTempControl.Connect(this, Article, null);
                }

                var setting = ConfigurationSettingsController.Read(value?.GetStyle());
                // With no setting, height stays 0 and the check below skips the resize. Otherwise
                // the configured GlobalFieldsAreaHeight is converted to a DPI-aware pixel size.
                int height = setting == null ? 0 : HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, setting.GlobalFieldsAreaHeight, 0f);
                if (setting != null && height != globalTempControl.Height)
                {
                    // newHeight works out to the configured height. For example, a DPI-aware size
                    // of 150 and a current height of 110 give delta 40 and newHeight 150.
                    // MinimumSize is raised as well, so layout cannot shrink the control below
                    // that.
                    int delta = height - globalTempControl.Height;
                    int newHeight = globalTempControl.Height + delta;
                    globalTempControl.MinimumSize = new Size(0, newHeight);
                    globalTempControl.Height = newHeight;
                }
            }
        }

        protected override WebArticleStyle Style
        {
            // Yields null when there is no article. The explicit cast throws if ArticleStyle is
            // not a WebArticleStyle.
            get { return (WebArticleStyle)Article?.ArticleStyle; }
        }

        protected override bool CanChangeDialogSizeByCode
        {
            get { return false; }
        }

        protected internal override bool CanSaveRestoreWindowInformation
        {
            get { return false; }
        }

        DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation
        {
            get { return new DynamicDialogPartConfigurationInformation(); }
        }

        WebArticle IAdvancedArticleSettingsHolder.Article { get { return Article; } }

        MyFormFooterCheckButton IAdvancedArticleSettingsHolder.ButtonShowHideMore { get { return buttonOptions; } }

        ArticleEditFormBase IAdvancedArticleSettingsHolder.Form { get { return this; } }

        PageTemplateAreaInfo IAdvancedArticleSettingsHolder.AreaInfo { get { return AreaInfo; } }

        /// <summary>
        /// This form has no RSS check box of its own. InitiallyCollapse hides the one inside
        /// advancedArticleSettingsControl when the caller reports none.
        /// </summary>
        NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit IAdvancedArticleSettingsHolder.RssCheckEdit { get { return null; } }

        NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit IAdvancedArticleSettingsHolder.MoreLinkEdit { get { return advancedArticleSettingsControl.MoreLinkEdit; } }

        private void hideMoreControls()
        {
            // Hides whole table rows by index, not the individual controls, so the panel also
            // drops the separators between them.
            _moreControlsRowIndices.ForEach(i => mainTablePanel.Rows[i].Visible = false);
        }

        private void showMoreControls()
        {
            _moreControlsRowIndices.ForEach(i => mainTablePanel.Rows[i].Visible = true);
        }

        /// <summary>
        /// Measures the collapsible rows while they are still visible, before hideMoreControls
        /// runs. The reverse order would hide them first and measure afterwards.
        /// </summary>
        void IAdvancedArticleSettingsHolder.InitiallyCollapse(bool hasRssCheckEdit)
        {
            _collapsedItemsHeight = _moreControlsRowIndices
                .Sum(i => mainTablePanel.GetTablePanelApproxRealRowHeight(i));

            // symlinkInfoControl1 sits outside mainTablePanel, docked at the top. Its height joins
            // the collapsed amount only when it is initialized and wants hiding.
            if (symlinkInfoControl1.IsInitialized && symlinkInfoControl1.WantHide)
            {
                _collapsedItemsHeight += symlinkInfoControl1.Height;
            }

            if (!hasRssCheckEdit)
            {
                advancedArticleSettingsControl.HideRssCheckEdit();
            }

            hideMoreControls();

            // Shrinks the form by the measured amount, so the dialog starts collapsed without
            // empty space.
            Height -= _collapsedItemsHeight;
        }

        void IAdvancedArticleSettingsHolder.Expand()
        {
            if (_isDuringExpandOrCollapse)
            {
                return;
            }

            _isDuringExpandOrCollapse = true;

            showMoreControls();

            // Restores exactly the height removed by InitiallyCollapse or Collapse.
            Height += _collapsedItemsHeight;

            _isDuringExpandOrCollapse = false;
        }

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

        /// <summary>
        /// Calls GetItemTemplateNew(false) on the global control before opening the advanced
        /// dialog. SetItemTemplateNew(false) runs only after the user confirms with OK. On OK the
        /// UI is refreshed and, if requested, the auto-save restore runs before OK is returned.
        /// Cancel returns without SetItemTemplateNew. The using block disposes the advanced form on
        /// both paths.
        /// </summary>
        async Task<DialogResult> IAdvancedArticleSettingsHolder.ShowMoreDialog()
        {
            globalTempControl.GetItemTemplateNew(false);

            using (var form = new ArticleEditFormAdvanced())
            {
                form.Initialize(Article, null, null);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    globalTempControl.SetItemTemplateNew(false);
                    PerformUpdateUI(null);

                    if (form.WantRestore)
                    {
                        await doRestore();
                    }

                    return DialogResult.OK;
                }
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Runs the auto-save restore only for a non-null, non-empty article. The global control is
        /// refreshed from the item in every case, then focus moves to OK.
        /// </summary>
        private async Task doRestore()
        {
            var webArticle = Article;
            if (webArticle != null && !webArticle.IsEmpty)
            {
                new WebArticleAutoSaveController(Article).Restore();
            }

            await coreFillItemToControls();

            buttonOK.Select();
            buttonOK.Focus();
        }

        /// <summary>
        /// Overridden with an empty body, so the base zoom and resize handling does not run for
        /// this form.
        /// </summary>
        protected override void ApplyZoomAndResizeStuff()
        {
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Work is done only when CanDoUpdateUI allows it for this form's UuiController.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Refreshes the local editor before its validity is read, so IsValidToStore sees
                // current state.
                localTempControl.PerformUpdateUI(null);

                bool valid = localTempControl.IsValidToStore();
                // Short-circuits, so the advanced control is not checked once the local editor is
                // invalid.
                valid = valid && advancedArticleSettingsControl.IsValidToStore();

                buttonOK.Enabled = valid;
            }
        }

        /// <summary>
        /// The base lists are filled first. The local editor is then initialized so that its Model
        /// exists before it is handed to the advanced control.
        /// </summary>
        protected async override Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            localTempControl.Initialize(this.Article);

            advancedArticleSettingsControl.Initialize(this.Article, localTempControl?.Model);

            PerformUpdateUI();
        }

        /// <summary>
        /// Order of filling: base, headline, advanced settings, local editor, then the global
        /// fields via coreFillItemToControls. A positive FormFieldID then preselects that field in
        /// the local editor, and a final UI update sets the OK button state.
        /// </summary>
        protected async override Task FillItemToControls()
        {
            await base.FillItemToControls();

            headlineControl.SetInformation(Article.HeadlineInformation);
            
            advancedArticleSettingsControl.FillItemToControls();

            localTempControl.FillItemToControls();
            await coreFillItemToControls();

            if (FormFieldID > 0)
            {
                localTempControl.SelectField(FormFieldID);
            }

            PerformUpdateUI(null);
        }

        /// <summary>
        /// Copies item data into the global surface control. FillItemToControls and doRestore both
        /// call it.
        /// </summary>
        private Task coreFillItemToControls()
        {
            return globalTempControl.ExchangeControlsData(DataExchangeDirection.ToControlFromItem, false, true, this, null);
        }

        /// <summary>
        /// Mirrors FillItemToControls: base, headline, advanced settings, local editor (awaited),
        /// then the global surface control in the FromControlToItem direction.
        /// </summary>
        protected async override Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            Article.HeadlineInformation = headlineControl.GetInformation();

            advancedArticleSettingsControl.FillControlsToItem();

            await localTempControl.FillControlsToItemAsync();
            await globalTempControl.ExchangeControlsData(DataExchangeDirection.FromControlToItem, false, true, this, null);
        }

        private void HtmlFormEditForm_Load(object sender, EventArgs e)
        {
            // Null-conditional because the controller is only created at runtime.
            _advancedArticleSettingsController?.Connect(this);

            this.CenterToParent();

            PerformUpdateUI();
        }

        private void HtmlFormEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close whose result is not OK, such as Cancel, Escape or the title bar, resets
            // live value changes. The reset uses the article context, with ID 0 when there is no
            // article.
            if (DialogResult != DialogResult.OK)
            {
                new ControlValueLiveChangingController().HandleWantReset(new LiveChangingContext { ContextID = Article?.ID ?? 0, ContextType = LiveChangingContextType.Article });
            }
        }

        private void formEditControl_NeedUpdatUI(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// buttonOK carries DialogResult.OK, so WinForms has already set the form's result before
        /// this handler runs. The handler saves that value and sets None so the dialog stays open
        /// during the asynchronous OK handling. It then passes the saved result on. Exceptions are
        /// reported through MainHost, because an async void handler has no caller to receive them.
        /// </summary>
        private async void buttonOK_Click_1(object sender, EventArgs e)
        {
            try
            {
                var tmpResult = this.DialogResult;
                this.DialogResult = DialogResult.None;
                await this.DoHandleButtonOKClick(tmpResult);
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private void optionsControl_NeedUpdatUI(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl { get { return false; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Control IDynamicDialogPartOwner.OwningControl { get { return this; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        MyDropDownButton IDynamicDialogPartOwner.DropDownButton { get { return null; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm { get { return this; } }

        void IDynamicDialogPartOwnerForm.NotifyNeedUpdatePreview()
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        string IDynamicDialogPartOwnerForm.HeadlineText { get { return null; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd { get { return 0; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IDynamicDialogPartOwner.WidestLabelWidth { get { return 0; } set { } }

        /// <summary>
        /// Forwards a value change to the live changing controller under the article's context. The
        /// control and isLive arguments are not passed on, and the last argument is always null.
        /// </summary>
        void IDynamicDialogPartOwner.NotifyControlValueChanged(
            WebStyleFieldDefinitionBase fieldDefinition, object control, object newControlValue, bool isLive)
        {
            new ControlValueLiveChangingController().HandleControlValueChanged(
                new LiveChangingContext { ContextID = Article?.ID ?? 0, ContextType = LiveChangingContextType.Article },
                fieldDefinition,
                newControlValue,
                null);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool IDynamicDialogPartOwner.WantSetFocus { get { return false; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        WebArticle IDynamicDialogPartOwner.ArticleToEdit { get { return this.Article; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool IDynamicDialogPartOwner.NoLabels { get { return false; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject IDynamicDialogPartOwner.WebProject { get { return this.Article.WebProject; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage IDynamicDialogPartOwner.Page
        {
            // Resolves through ArticleToEdit, so it returns null when no article is set.
            get
            {
                var article = (this as IDynamicDialogPartOwner).ArticleToEdit;
                return article?.Page;
            }
        }

        ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage { get { return this; } }

        Control IDynamicDialogPartOwnerForm.OwnerControl { get { return this; } }

        /// <summary>
        /// True when there is no style or the style does not set UseDialogHeight. It turns false
        /// only for a style that fixes the dialog height.
        /// </summary>
        bool IDynamicDialogPartOwnerForm.CanAdjustControlHeight
        {
            get
            {
                var style = Style;
                return !(style != null && style.UseDialogHeight);
            }
        }

        /// <summary>
        /// Reads the key's value from globalTempControl's out parameter. fallBack is not passed on,
        /// so the return value is whatever ReadControlData produced.
        /// </summary>
        string ISimpleLiveNameValueStorage.GetValueForKey(string key, string fallBack)
        {
            string result;
            globalTempControl.ReadControlData(key, out result, false, false, new AdditionalExchangeOptions());
            return result;
        }

        /// <summary>
        /// Null parent and children make this storage a single node without a hierarchy.
        /// </summary>
        ISimpleLiveNameValueStorage ISimpleLiveNameValueStorage.Parent { get { return null; } }

        ISimpleLiveNameValueStorage[] ISimpleLiveNameValueStorage.Children { get { return null; } }


        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton buttonOptions;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        /// <summary>
        /// Local form editor in mainTablePanel row 2. It stays visible when the collapsible rows
        /// are hidden.
        /// </summary>
        private HtmlFormEditUserControl localTempControl;
        private MoreInformationControl advancedArticleSettingsControl;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline.SingleHeadlineUserControlNew headlineControl;
        private NorvoFen.ExtendedControls.Core.General.LineUserControl separatorLine;
        /// <summary>
        /// Global fields surface in row 6. Its row is pinned to an absolute height in
        /// OnHandleCreated.
        /// </summary>
        private NorvoFen.Main.PageContent.Articles.Common.Main.ArticleSurfaceEditorUserControl globalTempControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        /// <summary>
        /// Docked at the top of the form outside mainTablePanel, which is why InitiallyCollapse
        /// adds its height separately.
        /// </summary>
        private NorvoFen.Main.PageContent.Symlink.SymlinkInfoControl symlinkInfoControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;
        /// <summary>
        /// Nine rows, of which rows 3 to 8 are hidden and shown through _moreControlsRowIndices.
        /// </summary>
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel mainTablePanel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlFormEditForm));
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.buttonOptions = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.localTempControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.HtmlFormEditUserControl();
            this.headlineControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline.SingleHeadlineUserControlNew();
            this.separatorLine = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            this.globalTempControl = new NorvoFen.Main.PageContent.Articles.Common.Main.ArticleSurfaceEditorUserControl();
            this.advancedArticleSettingsControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.MoreInformationControl();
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
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel2);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 624);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(584, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel2
            // 
            this.tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel2.Appearance.Options.UseBackColor = true;
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel2.Controls.Add(this.buttonOptions);
            this.tablePanel2.Controls.Add(this.buttonCancel);
            this.tablePanel2.Controls.Add(this.buttonOK);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel2.Location = new System.Drawing.Point(15, 9);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel2.Size = new System.Drawing.Size(554, 26);
            this.tablePanel2.TabIndex = 6;
            // 
            // buttonOptions
            // 
            this.buttonOptions.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonOptions.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.buttonOptions, 0);
            this.buttonOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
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
            this.buttonOptions.ToolTip = "Weitere Einstellungen";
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
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(461, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel2.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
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
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(363, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel2.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click_1);
            // 
            // localTempControl
            // 
            this.localTempControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.localTempControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.localTempControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.localTempControl.Appearance.Options.UseBackColor = true;
            this.localTempControl.Appearance.Options.UseFont = true;
            this.localTempControl.Appearance.Options.UseForeColor = true;
            this.localTempControl.AutoScrollPositionX = 0;
            this.localTempControl.AutoScrollPositionY = 0;
            this.mainTablePanel.SetColumn(this.localTempControl, 0);
            this.localTempControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localTempControl.Location = new System.Drawing.Point(16, 66);
            this.localTempControl.Margin = new System.Windows.Forms.Padding(0);
            this.localTempControl.Name = "localTempControl";
            this.mainTablePanel.SetRow(this.localTempControl, 2);
            this.localTempControl.Size = new System.Drawing.Size(552, 310);
            this.localTempControl.TabIndex = 1;
            this.localTempControl.NeedUpdatUI += new System.EventHandler(this.formEditControl_NeedUpdatUI);
            // 
            // headlineControl
            // 
            this.headlineControl.Appearance.BackColor = System.Drawing.SystemColors.ControlDark;
            this.headlineControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.headlineControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.headlineControl.Appearance.Options.UseBackColor = true;
            this.headlineControl.Appearance.Options.UseFont = true;
            this.headlineControl.Appearance.Options.UseForeColor = true;
            this.headlineControl.AutoScrollPositionX = 0;
            this.headlineControl.AutoScrollPositionY = 0;
            this.mainTablePanel.SetColumn(this.headlineControl, 0);
            this.headlineControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.headlineControl.Location = new System.Drawing.Point(16, 16);
            this.headlineControl.Margin = new System.Windows.Forms.Padding(0);
            this.headlineControl.Name = "headlineControl";
            this.headlineControl.NullValuePrompt = "Überschrift";
            this.mainTablePanel.SetRow(this.headlineControl, 0);
            this.headlineControl.Size = new System.Drawing.Size(552, 30);
            this.headlineControl.TabIndex = 0;
            // 
            // separatorLine
            // 
            this.mainTablePanel.SetColumn(this.separatorLine, 0);
            this.separatorLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.separatorLine.Location = new System.Drawing.Point(16, 396);
            this.separatorLine.Margin = new System.Windows.Forms.Padding(0);
            this.separatorLine.Name = "separatorLine";
            this.mainTablePanel.SetRow(this.separatorLine, 4);
            this.separatorLine.Size = new System.Drawing.Size(552, 1);
            this.separatorLine.TabIndex = 2;
            // 
            // globalTempControl
            // 
            this.globalTempControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.globalTempControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.globalTempControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.globalTempControl.Appearance.Options.UseBackColor = true;
            this.globalTempControl.Appearance.Options.UseFont = true;
            this.globalTempControl.Appearance.Options.UseForeColor = true;
            this.globalTempControl.AutoScrollPositionX = 0;
            this.globalTempControl.AutoScrollPositionY = 0;
            this.mainTablePanel.SetColumn(this.globalTempControl, 0);
            this.globalTempControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.globalTempControl.FontsChanged = false;
            this.globalTempControl.Location = new System.Drawing.Point(16, 418);
            this.globalTempControl.Margin = new System.Windows.Forms.Padding(0);
            this.globalTempControl.Name = "globalTempControl";
            this.mainTablePanel.SetRow(this.globalTempControl, 6);
            this.globalTempControl.Size = new System.Drawing.Size(552, 110);
            this.globalTempControl.TabIndex = 3;
            // 
            // advancedArticleSettingsControl
            // 
            this.advancedArticleSettingsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.advancedArticleSettingsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.advancedArticleSettingsControl.Appearance.Options.UseFont = true;
            this.advancedArticleSettingsControl.Appearance.Options.UseForeColor = true;
            this.advancedArticleSettingsControl.AutoScrollPositionX = 0;
            this.advancedArticleSettingsControl.AutoScrollPositionY = 0;
            this.advancedArticleSettingsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.SetColumn(this.advancedArticleSettingsControl, 0);
            this.advancedArticleSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedArticleSettingsControl.Location = new System.Drawing.Point(16, 548);
            this.advancedArticleSettingsControl.MaximumSize = new System.Drawing.Size(0, 26);
            this.advancedArticleSettingsControl.Name = "advancedArticleSettingsControl";
            this.mainTablePanel.SetRow(this.advancedArticleSettingsControl, 8);
            this.advancedArticleSettingsControl.Size = new System.Drawing.Size(552, 26);
            this.advancedArticleSettingsControl.TabIndex = 4;
            this.advancedArticleSettingsControl.NeedUpdatUI += new System.EventHandler(this.optionsControl_NeedUpdatUI);
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(584, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // symlinkInfoControl1
            // 
            this.symlinkInfoControl1.BackColor = System.Drawing.Color.White;
            this.symlinkInfoControl1.DidAdjustHeight = false;
            this.symlinkInfoControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.symlinkInfoControl1.Location = new System.Drawing.Point(0, 1);
            this.symlinkInfoControl1.Name = "symlinkInfoControl1";
            this.symlinkInfoControl1.Size = new System.Drawing.Size(584, 33);
            this.symlinkInfoControl1.TabIndex = 13;
            this.symlinkInfoControl1.TabStop = false;
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Controls.Add(this.advancedArticleSettingsControl);
            this.mainTablePanel.Controls.Add(this.globalTempControl);
            this.mainTablePanel.Controls.Add(this.separatorLine);
            this.mainTablePanel.Controls.Add(this.localTempControl);
            this.mainTablePanel.Controls.Add(this.headlineControl);
            this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTablePanel.Location = new System.Drawing.Point(0, 34);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.mainTablePanel.Size = new System.Drawing.Size(584, 590);
            this.mainTablePanel.TabIndex = 0;
            // 
            // HtmlFormEditForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(584, 668);
            this.Controls.Add(this.mainTablePanel);
            this.Controls.Add(this.symlinkInfoControl1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HtmlFormEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Formular";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HtmlFormEditForm_FormClosing);
            this.Load += new System.EventHandler(this.HtmlFormEditForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
            this.mainTablePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
