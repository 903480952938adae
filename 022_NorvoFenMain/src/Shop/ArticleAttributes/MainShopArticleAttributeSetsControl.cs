/*
 * Lists shop article attribute sets in a grid, filters them by typed text, and lets the user
 * create, edit or delete them. Data comes from ShopArticleAttributeSetController.GetAll, is mapped
 * to view models and set as the grid's data source. fillGrid reloads the grid after every store or
 * delete and then reapplies the current filter. Typing restarts filterTimer, whose tick applies
 * the filter only when the text has changed. Selection, focus and click events all call
 * notifyNeedUpdateUI, which drives DoUpdateUI to set the Edit and Delete states.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.ArticleAttributes;

public partial class MainShopArticleAttributeSetsControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Last filter text the timer handled, trimmed and lower-cased, so an unchanged filter is not
    /// reapplied. It starts as null, so a first tick with empty text still differs from it and
    /// applies.
    /// </summary>
    private string _previousFilter;

    /// <summary>
    /// Constructor
    /// </summary>
    public MainShopArticleAttributeSetsControl()
    {
        InitializeComponent();
        // Runtime-only setup is skipped when the control is hosted in the designer.
        if (!DesignModeHelper.IsDesignMode)
        {
            new PopupMenuCloseHelper(contextPopupMenu);
            attributeSetsGridView.Init();
        }
    }

    /// <summary>
    /// Load event
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void MainShopArticleAttributeSetsControl_Load(object sender, EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            // The grid is filled and filtered before the UI update, so DoUpdateUI counts the rows
            // actually selected after loading.
            InitiallyFillLists();
            FillItemToControls();
            notifyNeedUpdateUI();
        }
    }

    /// <summary>
    /// Returns a value indicating whether data can be stored. 
    /// </summary>
    public bool CanStore => true;

    /// <summary>
    /// Notify and force UI update.
    /// </summary>
    private void notifyNeedUpdateUI()
    {
        // Pairs the notification with an immediate PerformUpdateUI call, so the button states set
        // in DoUpdateUI are refreshed at once.
        NotifyNeedUpdateUI();
        PerformUpdateUI();
    }

    /// <summary>
    /// Used to make the real update of the UI
    /// </summary>
    /// <param name="information">information</param>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // Button states are recomputed only when the information allows an update for
        // UuiController. With three rows selected, Delete is enabled and Edit is disabled. With
        // one row selected, both are enabled. With none selected, both are disabled.
        if (information.CanDoUpdateUI(UuiController))
            {
            base.DoUpdateUI(information);
            buttonDelete.Enabled = attributeSetsGridView.SelectedRowsCount > 0;
            buttonEdit.Enabled = attributeSetsGridView.SelectedRowsCount == 1;
            }
    }

    /// <summary>
    /// Override this function to fill lists, which does not need a view to be applied. 
    /// Will called only once.
    /// </summary>
    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();
        fillGrid();
    }

    /// <summary>
    /// Füllt die Liste der Attributsätze
    /// </summary>
    private void fillGrid()
    {
        // Only the data source replacement sits inside the GridViewSelectionPreserver scope;
        // applyFilter runs after that scope ends.
        using (new GridViewSelectionPreserver(attributeSetsGridView))
            {
            // Each reload queries every attribute set again and maps each one to a view model
            // using the shop context. The Name column and the FilterSearchString field that
            // applyFilter uses are read from these view models.
            attributeSetsGridControl.DataSource = new ShopArticleAttributeSetController(MainHost.Instance.ShopContext).GetAll().Select(m => m.ToViewModel(MainHost.Instance.ShopContext)).ToList();
            }
        applyFilter();
    }

    /// <summary>
    /// Applies the filter
    /// </summary>
    private void applyFilter()
    {
        // Empty or whitespace-only text clears the filter and hides button 0, the close button
        // that the designer adds to the text box.
        string filterValue = filterTextBox.Text.Trim();
        if (string.IsNullOrEmpty(filterValue))
            {
            attributeSetsGridView.ActiveFilterString = string.Empty;
            attributeSetsGridView.ActiveFilterEnabled = false;
            filterTextBox.Properties.Buttons[0].Visible = false;
            return;
            }

        // Brackets the LIKE wildcards % and _ so they match literally, and doubles single quotes
        // so the text stays inside the quoted literal. Example: 50%_'x' becomes the filter
        // [FilterSearchString] LIKE '%50[%][_]''x''%'.
        string search = filterValue;
        search = search.Replace("%", "[%]");
        search = search.Replace("_", "[_]");
        search = search.Replace("'", "''");

        attributeSetsGridView.ActiveFilterString = "[FilterSearchString] LIKE '%" + search + "%'";
        attributeSetsGridView.ActiveFilterEnabled = true;
        filterTextBox.Properties.Buttons[0].Visible = true;
    }

    /// <summary>
    /// Button "Bearbeiten"
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Takes the first selected row. This relies on DoUpdateUI enabling Edit only when exactly
        // one row is selected.
        int ri = attributeSetsGridView.GetSelectedRows()[0];
        var vm = (ShopArticleAttributeSetViewModel)attributeSetsGridView.GetRow(ri);

        // The form receives the view model's Model. It is stored, and the grid reloaded, only when
        // the dialog returns OK.
        using (ShopArticleAttributeSetEditForm form = new())
        {
            form.Initialize(vm.Model);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                new ShopArticleAttributeSetController(MainHost.Instance.ShopContext).Store(vm.Model);
                fillGrid();
                notifyNeedUpdateUI();
            }
        }
    }

    /// <summary>
    /// Button "Löschen"
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
    {
        // The second button (No) is the default, so pressing Enter does not delete anything.
        DialogResult dialogResult = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
            Owner = this,
            Text = "Möchten Sie den Attributsatz wirklich endgültig löschen?",
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Question,
            DefaultButton = MessageBoxDefaultButton.Button2
            }
            .SetButtonText(DialogResult.Yes, "Attributsatz löschen")
            .SetButtonText(DialogResult.No, NorvoFen.Main.Properties.Resources.CancelButton));

        if (dialogResult == DialogResult.Yes)
            {
            // Row handles are read and deleted one by one with a single controller before fillGrid
            // replaces the data source. The grid is reloaded once after the loop, under the wait
            // cursor, and the buttons are refreshed afterwards.
            using (new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(this))
            {
                ShopArticleAttributeSetController c = new(MainHost.Instance.ShopContext);
                foreach (int i in attributeSetsGridView.GetSelectedRows())
                {
                    ShopArticleAttributeSetViewModel vm = (ShopArticleAttributeSetViewModel)attributeSetsGridView.GetRow(i);
                    c.Delete(vm.Model);
                }
                fillGrid();
            }
            notifyNeedUpdateUI();
            }
    }

    /// <summary>
    /// On button "Neu" click
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void buttonNew_Click(object sender, EventArgs e)
    {
        using (ShopArticleAttributeSetEditForm form = new())
        {
            // A new model, initialized with the shop context, is stored only if the dialog is
            // confirmed. On cancel, no controller call is made.
            var newArticleAttributeSet = new RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleAttributeSetModel().Initialize(MainHost.Instance.ShopContext);
            form.Initialize(newArticleAttributeSet);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                new ShopArticleAttributeSetController(MainHost.Instance.ShopContext).Store(newArticleAttributeSet);
                fillGrid();
                notifyNeedUpdateUI();
            }
        }
    }

    /// <summary>
    /// When focused element changes
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void attributeSetsGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
        notifyNeedUpdateUI();
    }

    /// <summary>
    /// On selection changed
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void attributeSetsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        notifyNeedUpdateUI();
    }

    /// <summary>
    /// On showing popup menu
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void attributeSetsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        // A right-click outside any row shows no menu. On a row, that row alone becomes the
        // selection first, so Edit and Delete act on it.
        GridView view = (GridView)sender;
        GridHitInfo hitInfo = view.CalcHitInfo(e.Point);
        if (hitInfo.InRow)
            {
            view.SafeSelectSingleRow(hitInfo.RowHandle);
            contextPopupMenu.ShowPopup(Control.MousePosition);
            }
    }

    /// <summary>
    /// single click
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void attributeSetsGridView_SingleClick(object sender, SingleClickEventArgs e)
    {
        // Buttons are refreshed first so that buttonEdit.Enabled reflects the selection after the
        // click. A click that leaves exactly one row selected therefore opens the edit dialog.
        notifyNeedUpdateUI();
        if (buttonEdit.Enabled)
        {
            buttonEdit.PerformClick();
        }
    }

    /// <summary>
    /// need hover menu
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void attributeSetsGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
    {
        // The hover menu icon opens the same Edit and Delete menu, at the screen position the
        // event supplies.
        contextPopupMenu.ShowPopup(e.ScreenPosition);
    }

    /// <summary>
    /// On text changed
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void filterTextBox_EditValueChanged(object sender, EventArgs e)
    {
        // Stopping and then starting restarts the interval, so the tick comes only after typing
        // pauses for a full interval.
        filterTimer.Stop();
        filterTimer.Start();
    }

    private void filterTextBox_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        // Setting Text raises EditValueChanged, which restarts the timer. The Stop that follows
        // cancels that restart, and the filter is cleared at once through applyFilter instead.
        filterTextBox.Text = string.Empty;
        filterTextBox.Properties.Buttons[0].Visible = false;
        filterTimer.Stop();
        _previousFilter = string.Empty;
        applyFilter();
    }

    /// <summary>
    /// Timer tick
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void filterTimer_Tick(object sender, EventArgs e)
    {
        filterTimer.Stop();
        // Lower-casing is used only for the comparison, since applyFilter reads the text box
        // again. Changing Farbe to farbe compares equal, so that tick does nothing.
        string filterValue = filterTextBox.Text.Trim().ToLowerInvariant();
        if (_previousFilter != filterValue)
            {
            _previousFilter = filterValue;
            // Layout is suspended while the filter changes, and ResumeLayout(false) resumes it
            // without forcing an immediate layout pass.
            SuspendLayout();
            applyFilter();
            ResumeLayout(false);
            }
    }
}
