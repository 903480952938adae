/*
 * Dialog for editing one web page permission, with nearly all work delegated to the embedded
 * content control. Callers call Initialize before showing the dialog; on Load the form fills the
 * content control's lists, writes the item into its controls, then refreshes the UI. Each UI
 * refresh enables OK only while the content control's CanOK holds. On OK, control values are
 * written back to the item, and the dialog closes only if that succeeds.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.Permissions;

public partial class PagePermissionEditForm : DevExpressXtraFormBase {
    #region Konstruktor

    public PagePermissionEditForm() {
        InitializeComponent();

        if (!DesignModeHelper.IsDesignMode) {
            // Lets the content control request a refresh whenever its state changes, so DoUpdateUI
            // recomputes whether OK is enabled.
            contentControl.NeedUpdateUI += (a, b) => { this.PerformUpdateUI(null); };
        }
    }

    #endregion

    #region Initialisierung

    public void Initialize(
        WebPagePermission myPermission, bool forceEntailOnNew) {
            contentControl.Initialize(myPermission, forceEntailOnNew);
    }
    #endregion

    #region DoUpdateUI

    public override void DoUpdateUI(UpdateUIInformation information) {

        if (information.CanDoUpdateUI(this.UuiController)) {

            base.DoUpdateUI(information);
            // This is the only place OK's enabled state is set, so every change that affects CanOK
            // must raise NeedUpdateUI.
            buttonOK.Enabled = contentControl.CanOK();
        }
    }

    #endregion

    #region FillLists

    protected override async Task InitiallyFillLists() {
        await base.InitiallyFillLists();

        contentControl.InitiallyFillLists();
    }

    #endregion

    #region FillItemToControls

    protected override async Task FillItemToControls() {
        await base.FillItemToControls();

        contentControl.FillItemToControls();
    }

    #endregion

    #region FillControlsToItem

    protected override async Task FillControlsToItem() {
        await base.FillControlsToItem();

        contentControl.FillControlsToItem();
    }

    #endregion

    #region Ereignisbehandlungsroutinen

    private async void PagePermissionEditForm_Load(object sender, EventArgs e) {
        try {
            if (!DesignModeHelper.IsDesignMode) {
                this.CenterToParent();
                await this.InitiallyFillLists();
                // Lists come first, then the item; the refresh after them sets OK from the loaded
                // values.
                await this.FillItemToControls();
                this.PerformUpdateUI(null);
            }
        } catch (Exception ex) {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void PagePermissionEditForm_FormClosing(
        object sender, FormClosingEventArgs e) {

    }

    private async void buttonOK_Click(object sender, EventArgs e) {
        try {
            // Clicking OK has already set the form's result to OK; it is saved and cleared so the
            // modal dialog stays open while the item is filled asynchronously.
            DialogResult dialogResult = this.DialogResult;
            this.DialogResult = DialogResult.None;
            try {
                await this.FillControlsToItem();
                this.DialogResult = dialogResult;
            } catch (ValidationException) {
                // On a validation failure the result stays None, keeping the dialog open; the
                // rethrow is caught below and reported.
                this.DialogResult = DialogResult.None;
                throw;
            }
        } catch (Exception ex) {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    #endregion
}
