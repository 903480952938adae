/*
 * Shows every time-planning item returned by TimePlanningOverviewViewController.GetAll() in a
 * read-only grid, with a context menu to go to one item or delete reminders. InitiallyFillLists
 * loads the grid, and fillGrid reloads it after a deletion. Selection, focus, click and
 * right-click events all go through notifyNeedUpdateUI, which reruns DoUpdateUI to set which menu
 * buttons are enabled. Go to stores the chosen row in ModelToGoTo and closes the hosting form with
 * OK.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Appointments;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Project.TimePlanning
{
    public partial class TimePlanningOverviewUserControl : DevExpressXtraUserControlBase
    {
        public TimePlanningOverviewUserControl()
        {
            InitializeComponent();

            // The grid view is initialized only at runtime, not while the designer hosts the
            // control.
            if (!DesignModeHelper.IsDesignMode)
            {
                itemsGridView.Init();
            }
        }

        /// <summary>
        /// Marks the UI as stale and then runs the update at once, so the button states match the
        /// grid right after each event.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            NotifyNeedUpdateUI();
            PerformUpdateUI();
        }

        /// <summary>
        /// Runs only when CanDoUpdateUI allows it. Delete is enabled for one or more selected rows
        /// and Go to only for exactly one; delete is then narrowed to reminders.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                this.buttonDelete.Enabled = (itemsGridView.SelectedRowsCount > 0);
                this.buttonGoto.Enabled = (itemsGridView.SelectedRowsCount == 1);

                // Button Löschen
                if (this.buttonGoto.Enabled || this.buttonDelete.Enabled)
                {
                    // Only the first selected row is checked, so with two rows selected where the
                    // first is a reminder, Delete stays enabled and Go to is disabled.
                    if (this.buttonDelete.Enabled)
                    {
                        int selectedRowIndex = itemsGridView.GetSelectedRows()[0];
                        var model = (TimePlanningGeneralItemViewModel)itemsGridView.GetRow(selectedRowIndex);

                        this.buttonDelete.Enabled = (model.Type == TimePlanningGeneralItemType.Reminder);
                    }
                }
            }
        }

        /// <summary>
        /// The two date columns display formatted text and use custom sort mode, so rows are
        /// ordered by their raw ValidFrom or ValidTo values instead of by the displayed string. Any
        /// other column is left unhandled and sorts the default way.
        /// </summary>
        private void itemsGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "ValidFromFormatted":
                    var xValidFrom = (TimePlanningGeneralItemViewModel)e.RowObject1;
                    var yValidFrom = (TimePlanningGeneralItemViewModel)e.RowObject2;
                    e.Handled = true;
                    e.Result = xValidFrom.ValidFrom.CompareTo(yValidFrom.ValidFrom);
                    break;

                case "ValidToFormatted":
                    var xValidTo = (TimePlanningGeneralItemViewModel)e.RowObject1;
                    var yValidTo = (TimePlanningGeneralItemViewModel)e.RowObject2;
                    e.Handled = true;
                    e.Result = xValidTo.ValidTo.CompareTo(yValidTo.ValidTo);
                    break;
            }
        }

        /// <summary>
        /// Stays null until Go to is clicked.
        /// </summary>
        public TimePlanningGeneralItemViewModel ModelToGoTo { get; private set; }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            fillGrid();
        }

        /// <summary>
        /// The query result is turned into a list before binding, and the rebind runs inside a
        /// GridViewSelectionPreserver scope.
        /// </summary>
        private void fillGrid()
        {
            using (var preserver = new GridViewSelectionPreserver(itemsGridView))
            {
                itemsGridControl.DataSource = TimePlanningOverviewViewController.GetAll().ToList();
            }
        }

        /// <summary>
        /// Takes the first selected row, which DoUpdateUI only allows when exactly one row is
        /// selected. If the control has no parent form, only ModelToGoTo is set.
        /// </summary>
        private void buttonGoto_ItemClick(object sender, ItemClickEventArgs e)
        {
            int selectedRowIndex = itemsGridView.GetSelectedRows()[0];
            ModelToGoTo = (TimePlanningGeneralItemViewModel)itemsGridView.GetRow(selectedRowIndex);
            var form = FindForm();
            if (form != null)
            {
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
        }

        private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Runs only when the answer is Yes, and No is the default button. If MainHost.Instance
            // is null, the comparison gets null, which is not Yes, so nothing is deleted. After
            // the reminder is deleted by its ID, the grid is reloaded and the buttons are
            // refreshed.
            if (MainHost.Instance?.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = this,
                Text = "Möchten Sie die Erinnerung wirklich löschen?",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2,
            }
                .SetButtonText(DialogResult.Yes, "Erinnerung löschen").SetButtonText(DialogResult.No, Resources.CancelButton))
                == DialogResult.Yes)
            {
                using (new WaitCursor(this))
                {
                    int selectedRowIndex = itemsGridView.GetSelectedRows()[0];
                    var model = (TimePlanningGeneralItemViewModel)itemsGridView.GetRow(selectedRowIndex);

                    new TimePlanningReminderController(MainHost.Instance.Project).DeleteReminderByID(model.ID);
                    fillGrid();
                }

                notifyNeedUpdateUI();
            }
        }

        private void itemsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void itemsGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            notifyNeedUpdateUI();
        }

        /// <summary>
        /// A right-click on a row first selects only that row and refreshes the buttons, so the
        /// menu matches that row. A right-click outside any row shows no menu.
        /// </summary>
        private void itemsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = (GridView)sender;
            GridHitInfo hitInfo = view.CalcHitInfo(e.Point);

            if (hitInfo.InRow)
            {
                view.SafeSelectSingleRow(hitInfo.RowHandle);

                notifyNeedUpdateUI();

                contextPopupMenu.ShowPopup(MousePosition);
            }
        }

        private void itemsGridView_SingleClick(object sender, SingleClickEventArgs e)
        {
            notifyNeedUpdateUI();
        }

        /// <summary>
        /// The hover icon opens the same context menu at the position given by the event.
        /// </summary>
        private void itemsGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
        {
            contextPopupMenu.ShowPopup(e.ScreenPosition);
        }

        /// <summary>
        /// Items in the Overdue state are drawn in red. Rows whose handle returns no model are left
        /// unchanged.
        /// </summary>
        private void itemsGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode && itemsGridView != null)
            {
                var model = (TimePlanningGeneralItemViewModel)itemsGridView.GetRow(e.RowHandle);
                if (model != null)
                {
                    if (model.State == TimePlanningGeneralStateType.Overdue)
                    {
                        e.Appearance.ForeColor = Color.Red;
                    }
                }
            }
        }
    }
}
