using System.Windows.Forms;
using DevExpress.XtraTab;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.LegalEntities; 

/// <summary>
/// Represents the form for editing a <see cref="ShopLegalEntityModel"/> with its
/// core data, further settings and the assigned payment and shipment cost options.
/// </summary>
public partial class ShopLegalEntityEditForm : DevExpressXtraFormBase {
    private ShopLegalEntityModel _model;
    private int _tabIndex;

    #region Initializing

    public ShopLegalEntityEditForm() {
        InitializeComponent();
    }

    /// <summary>
    /// Initializes the form with the specified model and optional zero-based tab
    /// page index to activate.
    /// </summary>
    /// <param name="model">A legal entity object.</param>
    /// <param name="tabIndex">The zero-based index of the tab page to activate.</param>
    public void Initialize(ShopLegalEntityModel model, int tabIndex = 0) {
        _model = model;
        _tabIndex = tabIndex;

        legalEntityControl.Initialize(model, false);
        moreEditControl.Initialize(model);
        shipmentCostsControl.Initialize(model);
        paymentMethodsControl.Initialize(model);
    }

    /// <summary>
    /// Loads all controls asynchronously.
    /// </summary>
    /// <returns>A task that represents the asynchronous operation.</returns>
    protected override async Task InitiallyFillLists() {
        await base.InitiallyFillLists();
        // Binding must happen before the tab index is applied on load, otherwise selecting an
        // index has no tab to switch to.
        selectorControl.EffectiveListBox.BindToTabControl(tabControl);

        legalEntityControl.InitiallyFillLists();
        moreEditControl.InitiallyFillLists();
        shipmentCostsControl.InitiallyFillLists();
        paymentMethodsControl.InitiallyFillLists();
    }

    /// <summary>
    /// Transfers model values to controls asynchronously.
    /// </summary>
    /// <returns>A task that represents the asynchronous operation.</returns>
    protected override async Task FillItemToControls() {
        await base.FillItemToControls();

        legalEntityControl.FillItemToControls();
        moreEditControl.FillItemToControls();
        shipmentCostsControl.FillItemToControls();
        paymentMethodsControl.FillItemToControls();
    }

    /// <summary>
    /// Transfers control values to the model asynchronously.
    /// </summary>
    /// <returns>A task that represents the asynchronous operation.</returns>
    protected override async Task FillControlsToItem() {
        await base.FillControlsToItem();

        legalEntityControl.FillControlsToItem();
        moreEditControl.FillControlsToItem();
        shipmentCostsControl.FillControlsToItem();
        paymentMethodsControl.FillControlsToItem();
    }
    #endregion

    #region UpdateUI
    public override void DoUpdateUI(UpdateUIInformation information) {
        if (!information.CanDoUpdateUI(UuiController)) {
            return;
        }

        base.DoUpdateUI(information);

        // OK is enabled only when all four controls report they can store; one control that cannot
        // store blocks the whole dialog.
        CmdOK.Enabled =
            legalEntityControl.CanStore &&
            moreEditControl.CanStore &&
            shipmentCostsControl.CanStore &&
            paymentMethodsControl.CanStore;
    }
    #endregion

    #region EventHandlers
    private async void ShopLegalEntityEditForm_Load(object sender, EventArgs e) {
        try {
            // Skips loading in the designer, where no model has been set.
            if (DesignModeHelper.IsDesignMode) {
                return;
            }

            CenterToParent();

            await InitiallyFillLists();
            await FillItemToControls();

            // The tab is chosen through the side list rather than the tab control, because the
            // list is bound to the tab control and keeps both in step; this runs after the fill so
            // the bound list already exists.
            selectorControl.EffectiveListBox.SelectedIndex = _tabIndex;

            // Recomputes OK's state once all values are in the controls.
            PerformUpdateUI(null);
        } catch (Exception ex) {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// OK's DialogResult is cleared before the awaited save so the dialog stays open while it runs,
    /// and is restored only after every control has written back; when saving throws, the dialog
    /// stays open.
    /// </summary>
    private async void buttonOK_Click(object sender, EventArgs e) {
        try {
            DialogResult before = DialogResult;
            DialogResult = DialogResult.None;

            try {
                await FillControlsToItem();
                DialogResult = before;
            } catch (ValidationException) {
                DialogResult = DialogResult.None;
                throw;
            }
        } catch (Exception ex) {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void legalEntityControl_NeedUpdateUI(object sender, EventArgs e) {
        PerformUpdateUI(null);
    }

    private void paymentMethodsControl_NeedUpdateUI(object sender, EventArgs e) {
        PerformUpdateUI(null);
    }

    private void shipmentCostsControl_NeedUpdateUI(object sender, EventArgs e) {
        PerformUpdateUI(null);
    }

    private void moreEditControl_NeedUpdateUI(object sender, EventArgs e) {
        PerformUpdateUI(null);
    }

    private void tabControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e) {
        // The core control is written to the model whenever its tab is entered or left, so the
        // other tabs, which share the same model, see its current values.
        if (e.Page == legalEntityTabPage || e.PrevPage == legalEntityTabPage) {
            legalEntityControl.FillControlsToItem();
        }
    }

    #endregion
}
