/*
 * Shows a list of shop validation results in a one-column grid, where the column shows each item's
 * Title, and lets the user act on the single selected row. SetData binds the list. Focus and
 * selection changes call PerformUpdateUI, and DoUpdateUI then sets the three action controls from
 * the selected item. The click handlers read the first selected row and run that item's action.
 * Init applies the skin's text color to the Details link and initializes the grid view.
 */
#nullable enable
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Shop.Validation
{
    /// <summary>
    /// Wizard page that lists the results of a shop validation.
    /// </summary>
    public partial class ShopValidateResultsWizardContentControl : DevExpressXtraUserControlBase
    {
        public ShopValidateResultsWizardContentControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public void Init()
        {
            buttonDetailsDialog.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
            linksGridView.Init();
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Returns early when the update controller refuses the update; otherwise the base
            // update runs before the buttons are set.
            if (!information.CanDoUpdateUI(UuiController)) return;

            base.DoUpdateUI(information);

            // Each of the three checks first needs exactly one selected row that is a data row, so
            // GetSelectedRows()[0] is valid. The Goto button is disabled when it does not apply,
            // while the fix button and the details link are hidden.
            buttonGoto.Enabled = linksGridView.SelectedRowsCount == 1
                && linksGridView.IsDataRow(linksGridView.GetSelectedRows()[0])
                && ((ShopValidationResultItem)linksGridView.GetRow(linksGridView.GetSelectedRows()[0])).GotoOrOpenAction != null;

            buttonFixIt.Visible = linksGridView.SelectedRowsCount == 1
                && linksGridView.IsDataRow(linksGridView.GetSelectedRows()[0])
                && ((ShopValidationResultItem)linksGridView.GetRow(linksGridView.GetSelectedRows()[0])).FixAction != null;

            buttonDetailsDialog.Visible = linksGridView.SelectedRowsCount == 1
                && linksGridView.IsDataRow(linksGridView.GetSelectedRows()[0])
                && !string.IsNullOrWhiteSpace(((ShopValidationResultItem)linksGridView.GetRow(linksGridView.GetSelectedRows()[0])).Description);
        }

        public void SetData(List<ShopValidationResultItem> items)
        {
            linksGridControl.DataSource = items;
        }

        private void linksGridView_FocusedRowChanged(object? sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void linksGridView_SelectionChanged(object? sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void buttonGoto_Click(object? sender, EventArgs e)
        {
            // Runs only while DoUpdateUI has the button enabled, which means one data row is
            // selected and its GotoOrOpenAction is not null.
            var rFocusedRowHandle = linksGridView.GetSelectedRows()[0];
            var shopValidationResultItem = (ShopValidationResultItem)linksGridView.GetRow(rFocusedRowHandle);
            shopValidationResultItem.GotoOrOpenAction!.Invoke();
        }

        private void linksGridView_DoubleClick(object? sender, EventArgs e)
        {
            // Refreshes the button state first, so that Enabled matches the current selection
            // before the Goto click path is reused.
            PerformUpdateUI();

            if (buttonGoto.Enabled)
            {
                buttonGoto.PerformClick();
            }
        }

        private void buttonDetailsDialog_OpenLink(object? sender, OpenLinkEventArgs e)
        {
            // Marks the link as handled, so the editor does not open the link itself; the
            // Description is shown in a modal text form instead.
            e.Handled = true;

            var rFocusedRowHandle = linksGridView.GetSelectedRows()[0];
            var shopValidationResultItem = (ShopValidationResultItem)linksGridView.GetRow(rFocusedRowHandle);

            using var textForm = new TextBoxForm(shopValidationResultItem.Description!, buttonDetailsDialog.Text);
            textForm.ShowDialog(this);
        }

        private void buttonFixIt_Click(object? sender, EventArgs e)
        {
            var rFocusedRowHandle = linksGridView.GetSelectedRows()[0];
            var shopValidationResultItem = (ShopValidationResultItem)linksGridView.GetRow(rFocusedRowHandle);
            // The row handle is read before the action runs; that row is then deleted, so a fixed
            // item leaves the list.
            shopValidationResultItem.FixAction!.Invoke();
            linksGridView.DeleteRow(rFocusedRowHandle);
        }
    }
}
