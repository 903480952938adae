/*
 * Hosts the shop settings dialog: Load restores window state, reads a ShopEnrichedSettingsModel
 * through ShopSettingsController, hands it to the editor controls on each tab page and fills them,
 * and OK writes the controls back into that same model before storing it. When the model is in
 * simple shop mode, four more tabs are created at run time, all editing the model's
 * SimpleModeLegalEntity, and they take part in every fill, store and enable check. The
 * integrations tab is a dynamic dialog surface, so the form implements the owner and live-storage
 * interfaces it needs, mostly with null or empty members. Each child editor raises NeedUpdateUI,
 * which re-runs DoUpdateUI so that OK is enabled only while every editor can store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.Main.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Shop.LegalEntities;
using NorvoFen.Main.Shop.OptionValues;
using NorvoFen.Main.Shop.PaymentMethods;
using NorvoFen.Main.Shop.ShipmentCosts;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using CustomButton = NorvoFen.ExtendedControls.Core.Skinning.CustomButton;
using CustomCheckEdit = NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using CustomDropDownButton = NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton;
using CustomGroup = NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using CustomHyperLinkEdit = NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using CustomListBox = NorvoFen.ExtendedControls.Core.Skinning.CustomListBox;
using CustomPanel = NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using CustomTabControl = NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using Normal = NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;

namespace NorvoFen.Main.Shop.Settings
{
    /// <summary>
    /// Built as a modal dialog: CmdOK and CmdCancel are the accept and cancel buttons, and all
    /// runtime work starts in the Load handler.
    /// </summary>
    public class ShopSettingsEditForm : DevExpressXtraFormBase, IAdvancedArticleSettingsHolder,
                                       IDynamicDialogPartOwner, IDynamicDialogPartOwnerForm,
                                       ISimpleLiveNameValueStorage
    {
        #region Fields

        /// <summary>
        /// Model loaded in InitiallyFillLists; every editor writes into this one object, and
        /// buttonOK_Click stores its CoreModel and, in simple mode, its SimpleModeLegalEntity.
        /// </summary>
        private ShopEnrichedSettingsModel _model;

        /// <summary>
        /// These four stay null unless the model is in simple shop mode; every use outside
        /// InitiallyFillLists guards for null.
        /// </summary>
        private ShopLegalEntityCoreEditControl _legalEntityControl;
        private ShopLegalEntityMoreEditControl _legalEntityMoreControl;
        private MainShopPaymentMethodsControl _paymentMethodsControl;
        private MainShopShipmentCostSetsControl _shipmentCostsControl;

        /// <summary>
        /// Created only when the integrations control connects for the first time; otherwise it
        /// stays null and the store step in FillControlsToItem is skipped.
        /// </summary>
        private ShopSettingsDynamicDialogPartProvider _valuesProvider;
        /// <summary>
        /// Captured in FillControlsToItem and read after storing to decide whether all bundles must
        /// be regenerated.
        /// </summary>
        private bool _wereLayoutValuesChanged;
        private IContainer components;
        private FormBottomPanel formBottomPanel1;
        private Normal.MySimpleButton CmdCancel;
        private Normal.MySimpleButton CmdOK;
        private CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl shopTabPageSelectorControl;
        private CustomTabControl.MyHelperXtraTabControl tabControl;
        private CustomTabControl.MyHelperXtraTabPage settingsTabPage;
        private CustomGroup.MyGroupControlForArrowDialogs groupControl1;
        private ShopSettingsMainCoreEditControl mainSettingsControl;
        private CustomTabControl.MyHelperXtraTabPage layoutValuesTabPage;
        private CustomGroup.MyGroupControlForArrowDialogs myGroupControlForArrowDialogs2;
        private OptionValues.MainShopOptionValuesControl layoutOptionValuesControl;
        private Helper.ShopLimitedInfoControl shopLimitedInfoControl1;
        private CustomPanel.MyPanelControl panelControl1;
        private CustomTabControl.MyHelperXtraTabPage emailValuesTabPage;
        private CustomGroup.MyGroupControlForArrowDialogs myGroupControlForArrowDialogs1;
        private OptionValues.MainShopOptionValuesControl emailOptionValuesControl;
        private CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private CustomTabControl.MyHelperXtraTabPage integrationsTabPage;
        private CustomGroup.MyGroupControlForArrowDialogs myGroupControlForArrowDialogs3;
        private ArticleSurfaceEditorUserControl integrationsTempControl;
        private CustomTabControl.MyHelperXtraTabPage optionsTabPage;
        private CustomGroup.MyGroupControlForArrowDialogs myGroupControlForArrowDialogs4;
        private ShopSettingsMainCoreOptionsControl optionsControl;
        private CustomPanel.MyFooterTablePanel tablePanel1;

        /// <summary>
        /// Kept in application lifetime storage rather than on the instance, so the form is widened
        /// for the simple-mode tab selector only once per application run, not each time the dialog
        /// opens. When that storage is absent, the setter stores nothing.
        /// </summary>
        private bool _didEverChangeWidth
        {
            get => ConvertHelper.ToBoolean(
                AppHost.MainHost.Instance.ApplicationLifetimeStorage?.RetrieveValue(
                    "ShopSettingsEditForm.DidEverChangeWidth"));
            set => AppHost.MainHost.Instance.ApplicationLifetimeStorage?.PersistValue(
                "ShopSettingsEditForm.DidEverChangeWidth",
                value);
        }

        #endregion

        #region Public members

        /// <summary>
        /// Design-time instances stop after building the controls, so the runtime colour change
        /// below is never applied in the designer.
        /// </summary>
        public ShopSettingsEditForm()
        {
            this.InitializeComponent();

            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            this.integrationsTempControl.BackColor = Color.Transparent;
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Order matters: every editor gets the model through Initialize before any of them fills
        /// its lists, and simple-mode tabs are added here so that they exist before Load binds the
        /// tab selector.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            var model = new ShopSettingsController(AppHost.MainHost.Instance.ShopContext).GetSettings(true);

            this._model = model;

            this.mainSettingsControl.Initialize(model);
            // The same control type serves two tabs; the "view" and "email" keys passed here are
            // what set apart the layout values from the e-mail server values.
            this.layoutOptionValuesControl.Initialize(model, "view");
            this.emailOptionValuesControl.Initialize(model, "email");
            this.optionsControl.Initialize(model);

            this.mainSettingsControl.InitiallyFillLists();
            this.layoutOptionValuesControl.InitiallyFillLists();
            this.emailOptionValuesControl.InitiallyFillLists();
            this.optionsControl.InitiallyFillLists();

            // Guarded so that a repeated call does not create a second provider or connect the
            // control again.
            if (!this.integrationsTempControl.HasEverConnected)
            {
                this._valuesProvider = new ShopSettingsDynamicDialogPartProvider(AppHost.MainHost.Instance.ShopContext);
                this.integrationsTempControl.Connect(this, this._valuesProvider,
                                                     null);
            }

            // Simple mode adds four tabs. Each insert position counts the pages as they stand
            // after the earlier inserts, so the call order matters: starting from Allgemein,
            // Layout, E-Mail-Server, Integrationen, Optionen, the inserts at 1, 2, 3 and 5 give
            // Allgemein, Währung, Zahlungsarten, Versandarten, Layout, Rechnungen, E-Mail-Server,
            // Integrationen, Optionen.
            if (model.IsSimpleShopMode)
            {
                this._legalEntityControl =
                    this.addTabPage("Währung", new ShopLegalEntityCoreEditControl(), 1);

                this._paymentMethodsControl =
                    this.addTabPage("Zahlungsarten", new MainShopPaymentMethodsControl(), 2);

                this._shipmentCostsControl =
                    this.addTabPage("Versandarten", new MainShopShipmentCostSetsControl(), 3);

                this._legalEntityMoreControl =
                    this.addTabPage("Rechnungen", new ShopLegalEntityMoreEditControl(), 5);

                // All four controls edit the same SimpleModeLegalEntity object, so changes made in
                // one are visible to the others through the model.
                this._legalEntityControl.Initialize(model.SimpleModeLegalEntity, true);
                this._legalEntityMoreControl.Initialize(model.SimpleModeLegalEntity);
                this._paymentMethodsControl.Initialize(model.SimpleModeLegalEntity);
                this._shipmentCostsControl.Initialize(model.SimpleModeLegalEntity);

                // The designer wires the fixed editors to NeedUpdateUI; these run-time controls
                // are wired here so that they also re-evaluate the OK button.
                this._legalEntityControl.NeedUpdateUI += (a, b) => { this.PerformUpdateUI(null); };
                this._legalEntityMoreControl.NeedUpdateUI += (a, b) => { this.PerformUpdateUI(null); };
                this._paymentMethodsControl.NeedUpdateUI += (a, b) => { this.PerformUpdateUI(null); };
                this._shipmentCostsControl.NeedUpdateUI += (a, b) => { this.PerformUpdateUI(null); };

                // The selector is widened to 165 scaled for the form's DPI, and the form grows by
                // the same amount so the tab area keeps its width.
                var width = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 165);

                var oldWidth = this.shopTabPageSelectorControl.Width;
                this.shopTabPageSelectorControl.Width = width;
                // Read back rather than reusing width, so the form grows by what the control
                // actually took; for example, going from 190 to 206 gives a diff of 16 and the
                // form gets 16 wider.
                var newWidth = this.shopTabPageSelectorControl.Width;

                var diff = newWidth - oldWidth;

                if (!this._didEverChangeWidth)
                {
                    this._didEverChangeWidth = true;
                    this.Width += diff;
                    // Raising the minimum to the new size keeps the user from shrinking the form
                    // back below the widened layout.
                    this.MinimumSize = new Size(this.Width, this.Height);
                }
            }
        }

        /// <summary>
        /// Wraps a content control in a titled group inside a new tab page, so each page's first
        /// child is the group and the group's first child is the content;
        /// tabControl_SelectedPageChanged depends on that nesting. A position that is negative or
        /// not below the current page count appends the page instead. The content control is
        /// returned so that the caller can keep it in a field.
        /// </summary>
        private T addTabPage<T>(string title, T control, int insertPosition)
            where T : DevExpressXtraUserControlBase
        {
            control.Dock = DockStyle.Fill;
            control.AutoSize = true;
            control.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var groupControl = new MyGroupControlForArrowDialogs
                               {
                                   Text = title,
                                   Dock = DockStyle.Fill
                               };
            groupControl.Controls.Add(control);
            groupControl.SetPaddingToDpiScaled();

            var tabPage = new MyHelperXtraTabPage();
            tabPage.Margin = new Padding(0);
            tabPage.Controls.Add(groupControl);

            if (insertPosition >= 0 && insertPosition < this.tabControl.TabPages.Count)
            {
                this.tabControl.TabPages.Insert(insertPosition, tabPage);
            }
            else
            {
                this.tabControl.TabPages.Add(tabPage);
            }

            return control;
        }

        /// <summary>
        /// Pushes the model into every editor; the simple-mode controls are filled only when they
        /// exist.
        /// </summary>
        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            this.mainSettingsControl.FillItemToControls();
            this.layoutOptionValuesControl.FillItemToControls();
            this.emailOptionValuesControl.FillItemToControls();
            this.optionsControl.FillItemToControls();

            // The integrations surface is filled through the dynamic-part data exchange instead of
            // a FillItemToControls method, and it is awaited before the simple-mode controls are
            // filled.
            await this.integrationsTempControl.ExchangeControlsData(DataExchangeDirection.ToControlFromItem, false,
                                                                    true, this,
                                                                    null);

            this._legalEntityControl?.FillItemToControls();
            this._legalEntityMoreControl?.FillItemToControls();
            this._paymentMethodsControl?.FillItemToControls();
            this._shipmentCostsControl?.FillItemToControls();
        }

        /// <summary>
        /// Reverse of FillItemToControls: each editor writes its control values into the shared
        /// model. buttonOK_Click runs this before storing, and any exception thrown here stops the
        /// store.
        /// </summary>
        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            this.mainSettingsControl.FillControlsToItem();
            this.layoutOptionValuesControl.FillControlsToItem();
            this.emailOptionValuesControl.FillControlsToItem();
            this.optionsControl.FillControlsToItem();

            await this.integrationsTempControl.ExchangeControlsData(DataExchangeDirection.FromControlToItem, false,
                                                                    true, this,
                                                                    null);

            // Taken from the layout control's own change tracking, after its values have been
            // written back.
            this._wereLayoutValuesChanged = this.layoutOptionValuesControl.DidUserChangeSomething();

            // Called after the integrations exchange above; it is skipped when this form did not
            // create the provider.
            this._valuesProvider?.StoreModifiedOnes();

            this._legalEntityControl?.FillControlsToItem();
            this._legalEntityMoreControl?.FillControlsToItem();
            this._paymentMethodsControl?.FillControlsToItem();
            this._shipmentCostsControl?.FillControlsToItem();
        }

        /// <summary>
        /// Returns early when the update controller does not allow an update, so OK keeps its last
        /// state.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(this.UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            // OK is enabled only when each editor reports that it can store; a simple-mode control
            // that was never created counts as true, so outside simple mode only the fixed editors
            // decide.
            this.CmdOK.Enabled = this.mainSettingsControl.CanStore &&
                                 this.layoutOptionValuesControl.CanStore &&
                                 this.emailOptionValuesControl.CanStore &&
                                 (this._legalEntityControl?.CanStore ?? true) &&
                                 (this._legalEntityMoreControl?.CanStore ?? true) &&
                                 (this._paymentMethodsControl?.CanStore ?? true) &&
                                 (this._shipmentCostsControl?.CanStore ?? true) &&
                                 this.optionsControl.CanStore;
        }

        #endregion

        #region Event listeners

        /// <summary>
        /// Load order: restore the saved window state, centre on the parent, build the lists and
        /// tabs, fill the values, then bind the selector to the tab pages, which now include any
        /// simple-mode tabs, and finally enable or disable OK. Any exception is reported through
        /// the host rather than escaping the async void handler.
        /// </summary>
        private async void ShopOptionsEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (DesignModeHelper.IsDesignMode)
                {
                    return;
                }

                WinFormsPersistanceHelper.RestoreState(AppHost.MainHost.Instance.ApplicationLifetimeStorage, this);

                this.CenterToParent();

                await this.InitiallyFillLists();
                await this.FillItemToControls();

                this.shopTabPageSelectorControl?.EffectiveListBox?.BindToTabControl(this.tabControl);

                this.PerformUpdateUI(null);
            }
            catch (Exception ex)
            {
                AppHost.MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// The form's DialogResult is saved and cleared so that the dialog stays open while the
        /// async write-back runs. It is put back only after FillControlsToItem returns, so an
        /// exception there leaves it at None and the dialog open.
        /// </summary>
        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                var before = this.DialogResult;

                this.DialogResult = DialogResult.None;

                try
                {
                    await this.FillControlsToItem();

                    this.DialogResult = before;

                    // The core model is always stored; in simple mode the legal entity is stored
                    // as well, and the legal entities are then set up. All of this runs inside
                    // ShopStoreHelper.ProtectStore.
                    ShopStoreHelper.ProtectStore(() =>
                    {
                        var context = AppHost.MainHost.Instance.ShopContext;
                        new ShopSettingsController(context).Store(this._model?.CoreModel);

                        if (this._model.IsSimpleShopMode)
                        {
                            new ShopLegalEntityController(context).Store(this._model.SimpleModeLegalEntity);
                            var controller = new ShopLegalEntityController(context);
                            controller.EnsureLegalEntitesSetUp();
                        }
                    });

                    // Every bundle is regenerated only when the user changed layout values, since
                    // those values affect the rendered output.
                    if (this._wereLayoutValuesChanged)
                    {
                        new BundleRenderFileOperationenManager(
                            AppHost.MainHost.Instance.FolderScopeSearchContext,
                            StoreInformation.All).ForceRegenerateAllBundles();
                    }

                    // Read through the interface because the property is only implemented
                    // explicitly; this form never sets it itself, so it is written through the
                    // interface from outside this form.
                    if (((IDynamicDialogPartOwnerForm)this).FontsChanged)
                    {
                        new FontsUsageController(AppHost.MainHost.Instance.Project).CheckNotifyPossibleWebFontsChanged(
                            false, true);
                    }
                }
                catch (ValidationException)
                {
                    // A validation failure clears DialogResult again so that the dialog stays open
                    // for correction; the rethrow lets the outer catch report it.
                    this.DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception ex)
            {
                AppHost.MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// These three handlers only re-run DoUpdateUI, so OK follows each editor's CanStore state.
        /// </summary>
        private void emailSettingsControl_NeedUpdateUI(object sender, EventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        private void mainSettingsControl_NeedUpdateUI(object sender, EventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        private void optionValuesControl_NeedUpdateUI(object sender, EventArgs e)
        {
            this.PerformUpdateUI(null);
        }


        /// <summary>
        /// Counterpart of RestoreState in the Load handler; it saves the window state to the same
        /// application lifetime storage.
        /// </summary>
        private void ShopSettingsEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            WinFormsPersistanceHelper.SaveState(AppHost.MainHost.Instance.ApplicationLifetimeStorage, this);
        }

        /// <summary>
        /// When the user leaves the currency tab, its values are written into the shared
        /// SimpleModeLegalEntity right away, so the other simple-mode tabs see them. The two
        /// Controls[0] steps follow the page, group and content nesting built by addTabPage;
        /// outside simple mode the field is null and the comparison is false.
        /// </summary>
        private void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.PrevPage != null && e.PrevPage.Controls[0].Controls[0] == this._legalEntityControl)
            {
                this._legalEntityControl.FillControlsToItem();
            }
        }

        #endregion

        #region Implemented interfaces

        #region IAdvancedArticleSettingsHolder

        /// <summary>
        /// A new, default configuration object is returned on each read.
        /// </summary>
        DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation =>
            new DynamicDialogPartConfigurationInformation();

        /// <summary>
        /// This form edits no article, so the article-related holder members return null, and the
        /// expand, collapse and more-dialog members do nothing.
        /// </summary>
        WebArticle IAdvancedArticleSettingsHolder.Article => null;

        CustomButton.FooterCheck.MyFormFooterCheckButton IAdvancedArticleSettingsHolder.ButtonShowHideMore => null;

        ArticleEditFormBase IAdvancedArticleSettingsHolder.Form => null;

        PageTemplateAreaInfo IAdvancedArticleSettingsHolder.AreaInfo => null;

        CustomCheckEdit.MyCheckEdit IAdvancedArticleSettingsHolder.RssCheckEdit => null;

        CustomHyperLinkEdit.MyHyperLinkEdit IAdvancedArticleSettingsHolder.MoreLinkEdit => null;

        void IAdvancedArticleSettingsHolder.Expand()
        {
        }

        void IAdvancedArticleSettingsHolder.InitiallyCollapse(bool hasRssCheckEdit)
        {
        }

        void IAdvancedArticleSettingsHolder.Collapse()
        {
        }

        /// <summary>
        /// Always reports Cancel without showing anything.
        /// </summary>
        Task<DialogResult> IAdvancedArticleSettingsHolder.ShowMoreDialog()
        {
            return Task.FromResult(DialogResult.Cancel);
        }

        #endregion

        #region IDynamicDialogPartOwner

        /// <summary>
        /// The form is its own owning form, so hosted dialog parts reach FontsChanged and the other
        /// owner-form members through this instance.
        /// </summary>
        IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm => (IDynamicDialogPartOwnerForm)this;

        void IDynamicDialogPartOwnerForm.NotifyNeedUpdatePreview()
        {
        }

        bool IDynamicDialogPartOwnerForm.CanAdjustControlHeight => false;

        /// <summary>
        /// Plain storage that the hosted parts can set; buttonOK_Click reads it after storing.
        /// </summary>
        bool IDynamicDialogPartOwnerForm.FontsChanged { get; set; }

        string IDynamicDialogPartOwnerForm.HeadlineText => null;

        Control IDynamicDialogPartOwner.OwningControl => this;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        CustomDropDownButton.Normal.MyDropDownButton IDynamicDialogPartOwner.DropDownButton => null;

        /// <summary>
        /// Always 0; any value assigned is discarded.
        /// </summary>
        int IDynamicDialogPartOwner.WidestLabelWidth
        {
            get => 0;
            set { }
        }

        bool IDynamicDialogPartOwner.WantSetFocus => false;

        WebProject IDynamicDialogPartOwner.WebProject => AppHost.MainHost.Instance.Project;

        WebPage IDynamicDialogPartOwner.Page => null;

        WebArticle IDynamicDialogPartOwner.ArticleToEdit => null;

        bool IDynamicDialogPartOwner.NoLabels => false;

        int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd => 0;

        /// <summary>
        /// Live value lookups by hosted parts are answered by GetValueForKey on this form.
        /// </summary>
        ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage => this;

        bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl => true;

        void IDynamicDialogPartOwner.NotifyControlValueChanged(WebStyleFieldDefinitionBase fieldDefinition, object control,
                                                               object newControlValue, bool isLive)
        {
        }

        #endregion

        #endregion

        #region IDynamicDialogPartOwnerForm

        Control IDynamicDialogPartOwnerForm.OwnerControl => this;

        #endregion

        #region ISimpleLiveNameValueStorage

        ISimpleLiveNameValueStorage ISimpleLiveNameValueStorage.Parent => null;

        ISimpleLiveNameValueStorage[] ISimpleLiveNameValueStorage.Children => null;

        /// <summary>
        /// Looks up the current value for a key directly in the integrations control, so a lookup
        /// returns what the user has entered even before it is written to the model.
        /// </summary>
        string ISimpleLiveNameValueStorage.GetValueForKey(string key, string fallBack)
        {
            string value;
            this.integrationsTempControl.ReadControlData(key, out value,
                                                         false, false,
                                                         new AdditionalExchangeOptions());
            return value;
        }

        #endregion

        #region Windows stuff

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the base class handles the
            // rest.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.formBottomPanel1 = new CustomForm.FormBottomPanel();
            this.tablePanel1 = new CustomPanel.MyFooterTablePanel();
            this.CmdCancel = new Normal.MySimpleButton();
            this.CmdOK = new Normal.MySimpleButton();
            this.panelControl1 = new CustomPanel.MyPanelControl();
            this.tabControl = new CustomTabControl.MyHelperXtraTabControl();
            this.settingsTabPage = new CustomTabControl.MyHelperXtraTabPage();
            this.groupControl1 = new CustomGroup.MyGroupControlForArrowDialogs();
            this.mainSettingsControl = new ShopSettingsMainCoreEditControl();
            this.layoutValuesTabPage = new CustomTabControl.MyHelperXtraTabPage();
            this.myGroupControlForArrowDialogs2 = new CustomGroup.MyGroupControlForArrowDialogs();
            this.layoutOptionValuesControl = new OptionValues.MainShopOptionValuesControl();
            this.emailValuesTabPage = new CustomTabControl.MyHelperXtraTabPage();
            this.myGroupControlForArrowDialogs1 = new CustomGroup.MyGroupControlForArrowDialogs();
            this.emailOptionValuesControl = new OptionValues.MainShopOptionValuesControl();
            this.integrationsTabPage = new CustomTabControl.MyHelperXtraTabPage();
            this.myGroupControlForArrowDialogs3 = new CustomGroup.MyGroupControlForArrowDialogs();
            this.integrationsTempControl = new ArticleSurfaceEditorUserControl();
            this.optionsTabPage = new CustomTabControl.MyHelperXtraTabPage();
            this.myGroupControlForArrowDialogs4 = new CustomGroup.MyGroupControlForArrowDialogs();
            this.optionsControl = new ShopSettingsMainCoreOptionsControl();
            this.shopTabPageSelectorControl = new CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl();
            this.shopLimitedInfoControl1 = new Helper.ShopLimitedInfoControl();
            this.formTopHorizontalLine = new CustomForm.FormTopHorizontalLine();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.settingsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.layoutValuesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs2)).BeginInit();
            this.myGroupControlForArrowDialogs2.SuspendLayout();
            this.emailValuesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs1)).BeginInit();
            this.myGroupControlForArrowDialogs1.SuspendLayout();
            this.integrationsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs3)).BeginInit();
            this.myGroupControlForArrowDialogs3.SuspendLayout();
            this.optionsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs4)).BeginInit();
            this.myGroupControlForArrowDialogs4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shopTabPageSelectorControl)).BeginInit();
            this.SuspendLayout();
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 587);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(784, 44);
            this.formBottomPanel1.TabIndex = 2;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.CmdOK);
            this.tablePanel1.Controls.Add(this.CmdCancel);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(754, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // CmdCancel
            // 
            this.CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.CmdCancel.Appearance.Options.UseFont = true;
            this.CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdCancel, 2);
            this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.Location = new System.Drawing.Point(661, 0);
            this.CmdCancel.Margin = new System.Windows.Forms.Padding(0);
            this.CmdCancel.Name = "CmdCancel";
            this.tablePanel1.SetRow(this.CmdCancel, 0);
            this.CmdCancel.Size = new System.Drawing.Size(93, 26);
            this.CmdCancel.TabIndex = 1;
            this.CmdCancel.Text = "ABBRECHEN";
            this.CmdCancel.WantDrawFocusRectangle = true;
            // 
            // CmdOK
            // 
            this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.CmdOK.Appearance.Options.UseFont = true;
            this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdOK, 1);
            this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.Location = new System.Drawing.Point(563, 0);
            this.CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.CmdOK.Name = "CmdOK";
            this.tablePanel1.SetRow(this.CmdOK, 0);
            this.CmdOK.Size = new System.Drawing.Size(93, 26);
            this.CmdOK.TabIndex = 0;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl);
            this.panelControl1.Controls.Add(this.shopTabPageSelectorControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 34);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(784, 553);
            this.panelControl1.TabIndex = 1;
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(190, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.settingsTabPage;
            this.tabControl.Size = new System.Drawing.Size(594, 553);
            this.tabControl.TabIndex = 1;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.settingsTabPage,
            this.layoutValuesTabPage,
            this.emailValuesTabPage,
            this.integrationsTabPage,
            this.optionsTabPage});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            // 
            // settingsTabPage
            // 
            this.settingsTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.settingsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.settingsTabPage.Controls.Add(this.groupControl1);
            this.settingsTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.settingsTabPage.Name = "settingsTabPage";
            this.settingsTabPage.Size = new System.Drawing.Size(592, 528);
            this.settingsTabPage.Text = "Allgemein";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.mainSettingsControl);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(592, 528);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Allgemein";
            // 
            // mainSettingsControl
            // 
            this.mainSettingsControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.mainSettingsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mainSettingsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.mainSettingsControl.Appearance.Options.UseBackColor = true;
            this.mainSettingsControl.Appearance.Options.UseFont = true;
            this.mainSettingsControl.Appearance.Options.UseForeColor = true;
            this.mainSettingsControl.AutoScrollPositionX = 0;
            this.mainSettingsControl.AutoScrollPositionY = 0;
            this.mainSettingsControl.AutoSize = true;
            this.mainSettingsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSettingsControl.Location = new System.Drawing.Point(40, 40);
            this.mainSettingsControl.Margin = new System.Windows.Forms.Padding(0);
            this.mainSettingsControl.Name = "mainSettingsControl";
            this.mainSettingsControl.Size = new System.Drawing.Size(511, 447);
            this.mainSettingsControl.TabIndex = 0;
            this.mainSettingsControl.NeedUpdateUI += new System.EventHandler(this.mainSettingsControl_NeedUpdateUI);
            // 
            // layoutValuesTabPage
            // 
            this.layoutValuesTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.layoutValuesTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.layoutValuesTabPage.Controls.Add(this.myGroupControlForArrowDialogs2);
            this.layoutValuesTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.layoutValuesTabPage.Name = "layoutValuesTabPage";
            this.layoutValuesTabPage.Size = new System.Drawing.Size(592, 528);
            this.layoutValuesTabPage.Text = "Layout";
            // 
            // myGroupControlForArrowDialogs2
            // 
            this.myGroupControlForArrowDialogs2.Controls.Add(this.layoutOptionValuesControl);
            this.myGroupControlForArrowDialogs2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControlForArrowDialogs2.Location = new System.Drawing.Point(0, 0);
            this.myGroupControlForArrowDialogs2.Name = "myGroupControlForArrowDialogs2";
            this.myGroupControlForArrowDialogs2.Size = new System.Drawing.Size(592, 528);
            this.myGroupControlForArrowDialogs2.TabIndex = 2;
            this.myGroupControlForArrowDialogs2.Text = "Layout";
            // 
            // layoutOptionValuesControl
            // 
            this.layoutOptionValuesControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.layoutOptionValuesControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.layoutOptionValuesControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.layoutOptionValuesControl.Appearance.Options.UseBackColor = true;
            this.layoutOptionValuesControl.Appearance.Options.UseFont = true;
            this.layoutOptionValuesControl.Appearance.Options.UseForeColor = true;
            this.layoutOptionValuesControl.AutoScrollPositionX = 0;
            this.layoutOptionValuesControl.AutoScrollPositionY = 0;
            this.layoutOptionValuesControl.AutoSize = true;
            this.layoutOptionValuesControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layoutOptionValuesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutOptionValuesControl.Location = new System.Drawing.Point(40, 40);
            this.layoutOptionValuesControl.Margin = new System.Windows.Forms.Padding(0);
            this.layoutOptionValuesControl.Name = "layoutOptionValuesControl";
            this.layoutOptionValuesControl.Size = new System.Drawing.Size(511, 447);
            this.layoutOptionValuesControl.TabIndex = 0;
            this.layoutOptionValuesControl.NeedUpdateUI += new System.EventHandler(this.optionValuesControl_NeedUpdateUI);
            // 
            // emailValuesTabPage
            // 
            this.emailValuesTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.emailValuesTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.emailValuesTabPage.Controls.Add(this.myGroupControlForArrowDialogs1);
            this.emailValuesTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.emailValuesTabPage.Name = "emailValuesTabPage";
            this.emailValuesTabPage.Size = new System.Drawing.Size(592, 528);
            this.emailValuesTabPage.Text = "E-Mail-Server";
            // 
            // myGroupControlForArrowDialogs1
            // 
            this.myGroupControlForArrowDialogs1.Controls.Add(this.emailOptionValuesControl);
            this.myGroupControlForArrowDialogs1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControlForArrowDialogs1.Location = new System.Drawing.Point(0, 0);
            this.myGroupControlForArrowDialogs1.Name = "myGroupControlForArrowDialogs1";
            this.myGroupControlForArrowDialogs1.Size = new System.Drawing.Size(592, 528);
            this.myGroupControlForArrowDialogs1.TabIndex = 3;
            this.myGroupControlForArrowDialogs1.Text = "E-Mail-Server";
            // 
            // emailOptionValuesControl
            // 
            this.emailOptionValuesControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.emailOptionValuesControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.emailOptionValuesControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.emailOptionValuesControl.Appearance.Options.UseBackColor = true;
            this.emailOptionValuesControl.Appearance.Options.UseFont = true;
            this.emailOptionValuesControl.Appearance.Options.UseForeColor = true;
            this.emailOptionValuesControl.AutoScrollPositionX = 0;
            this.emailOptionValuesControl.AutoScrollPositionY = 0;
            this.emailOptionValuesControl.AutoSize = true;
            this.emailOptionValuesControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.emailOptionValuesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emailOptionValuesControl.Location = new System.Drawing.Point(40, 40);
            this.emailOptionValuesControl.Margin = new System.Windows.Forms.Padding(0);
            this.emailOptionValuesControl.Name = "emailOptionValuesControl";
            this.emailOptionValuesControl.Size = new System.Drawing.Size(511, 447);
            this.emailOptionValuesControl.TabIndex = 0;
            this.emailOptionValuesControl.NeedUpdateUI += new System.EventHandler(this.emailSettingsControl_NeedUpdateUI);
            // 
            // integrationsTabPage
            // 
            this.integrationsTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.integrationsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.integrationsTabPage.Controls.Add(this.myGroupControlForArrowDialogs3);
            this.integrationsTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.integrationsTabPage.Name = "integrationsTabPage";
            this.integrationsTabPage.Size = new System.Drawing.Size(592, 528);
            this.integrationsTabPage.Text = "Integrationen";
            // 
            // myGroupControlForArrowDialogs3
            // 
            this.myGroupControlForArrowDialogs3.Controls.Add(this.integrationsTempControl);
            this.myGroupControlForArrowDialogs3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControlForArrowDialogs3.Location = new System.Drawing.Point(0, 0);
            this.myGroupControlForArrowDialogs3.Name = "myGroupControlForArrowDialogs3";
            this.myGroupControlForArrowDialogs3.Size = new System.Drawing.Size(592, 528);
            this.myGroupControlForArrowDialogs3.TabIndex = 3;
            this.myGroupControlForArrowDialogs3.Text = "Integrationen";
            // 
            // integrationsTempControl
            // 
            this.integrationsTempControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.integrationsTempControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.integrationsTempControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.integrationsTempControl.Appearance.Options.UseBackColor = true;
            this.integrationsTempControl.Appearance.Options.UseFont = true;
            this.integrationsTempControl.Appearance.Options.UseForeColor = true;
            this.integrationsTempControl.AutoScrollPositionX = 0;
            this.integrationsTempControl.AutoScrollPositionY = 0;
            this.integrationsTempControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.integrationsTempControl.FontsChanged = false;
            this.integrationsTempControl.Location = new System.Drawing.Point(40, 40);
            this.integrationsTempControl.Margin = new System.Windows.Forms.Padding(0);
            this.integrationsTempControl.Name = "integrationsTempControl";
            this.integrationsTempControl.Size = new System.Drawing.Size(511, 447);
            this.integrationsTempControl.TabIndex = 4;
            // 
            // optionsTabPage
            // 
            this.optionsTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.optionsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.optionsTabPage.Controls.Add(this.myGroupControlForArrowDialogs4);
            this.optionsTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.optionsTabPage.Name = "optionsTabPage";
            this.optionsTabPage.Size = new System.Drawing.Size(592, 528);
            this.optionsTabPage.Text = "Optionen";
            // 
            // myGroupControlForArrowDialogs4
            // 
            this.myGroupControlForArrowDialogs4.Controls.Add(this.optionsControl);
            this.myGroupControlForArrowDialogs4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControlForArrowDialogs4.Location = new System.Drawing.Point(0, 0);
            this.myGroupControlForArrowDialogs4.Name = "myGroupControlForArrowDialogs4";
            this.myGroupControlForArrowDialogs4.Size = new System.Drawing.Size(592, 528);
            this.myGroupControlForArrowDialogs4.TabIndex = 1;
            this.myGroupControlForArrowDialogs4.Text = "Optionen";
            // 
            // optionsControl
            // 
            this.optionsControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.optionsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.optionsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.optionsControl.Appearance.Options.UseBackColor = true;
            this.optionsControl.Appearance.Options.UseFont = true;
            this.optionsControl.Appearance.Options.UseForeColor = true;
            this.optionsControl.AutoScrollPositionX = 0;
            this.optionsControl.AutoScrollPositionY = 0;
            this.optionsControl.AutoSize = true;
            this.optionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.optionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsControl.Location = new System.Drawing.Point(40, 40);
            this.optionsControl.Margin = new System.Windows.Forms.Padding(0);
            this.optionsControl.Name = "optionsControl";
            this.optionsControl.Size = new System.Drawing.Size(511, 447);
            this.optionsControl.TabIndex = 0;
            this.optionsControl.NeedUpdateUI += new System.EventHandler(this.optionValuesControl_NeedUpdateUI);
            // 
            // shopTabPageSelectorControl
            // 
            this.shopTabPageSelectorControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.shopTabPageSelectorControl.Location = new System.Drawing.Point(0, 0);
            this.shopTabPageSelectorControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.shopTabPageSelectorControl.Name = "shopTabPageSelectorControl";
            this.shopTabPageSelectorControl.Size = new System.Drawing.Size(190, 553);
            this.shopTabPageSelectorControl.TabIndex = 0;
            // 
            // shopLimitedInfoControl1
            // 
            this.shopLimitedInfoControl1.BackColor = System.Drawing.Color.White;
            this.shopLimitedInfoControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.shopLimitedInfoControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.shopLimitedInfoControl1.Location = new System.Drawing.Point(0, 1);
            this.shopLimitedInfoControl1.Name = "shopLimitedInfoControl1";
            this.shopLimitedInfoControl1.Size = new System.Drawing.Size(784, 33);
            this.shopLimitedInfoControl1.TabIndex = 3;
            this.shopLimitedInfoControl1.TabStop = false;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(784, 1);
            this.formTopHorizontalLine.TabIndex = 4;
            // 
            // ShopSettingsEditForm
            // 
            this.AcceptButton = this.CmdOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdCancel;
            this.ClientSize = new System.Drawing.Size(784, 631);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.shopLimitedInfoControl1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.ShowIcon = false;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(786, 663);
            this.Name = "ShopSettingsEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Shop-Einstellungen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShopSettingsEditForm_FormClosing);
            this.Load += new System.EventHandler(this.ShopOptionsEditForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.settingsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.layoutValuesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs2)).EndInit();
            this.myGroupControlForArrowDialogs2.ResumeLayout(false);
            this.myGroupControlForArrowDialogs2.PerformLayout();
            this.emailValuesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs1)).EndInit();
            this.myGroupControlForArrowDialogs1.ResumeLayout(false);
            this.myGroupControlForArrowDialogs1.PerformLayout();
            this.integrationsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs3)).EndInit();
            this.myGroupControlForArrowDialogs3.ResumeLayout(false);
            this.optionsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs4)).EndInit();
            this.myGroupControlForArrowDialogs4.ResumeLayout(false);
            this.myGroupControlForArrowDialogs4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shopTabPageSelectorControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
