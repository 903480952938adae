/*
 * Shows the options of one shop article in a grid and lets the user create, edit and delete them
 * through dialogs and a context menu. Initialize must supply the article model before the control
 * loads, because loading, creating and deleting all read its option list. Each change is stored
 * through a ShopArticleOptionController, then fillGrid rebuilds the sorted grid source and
 * notifyNeedUpdateUI refreshes the enabled state of the edit and delete items. Rows can also be
 * reordered by drag and drop, which gives the moved option a new order position between its
 * neighbours and stores it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Extensions;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;

namespace NorvoFen.Main.Shop.ArticleOptions;

public partial class MainShopArticleOptionsControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Article whose options are listed; null until Initialize runs, and Load, fillGrid,
    /// buttonNew_Click and buttonDelete_ItemClick all dereference it.
    /// </summary>
    private ShopArticleModel _model;

    public MainShopArticleOptionsControl()
    {
        InitializeComponent();

        // Runtime-only setup; in the designer the popup helper and grid initialisation are
        // skipped.
        if (!DesignModeHelper.IsDesignMode)
        {
            new PopupMenuCloseHelper(contextPopupMenu);
            gridView.Init();
        }
    }

    public void Initialize(ShopArticleModel model)
    {
        _model = model;
    }

    public bool CanStore => true;

    #region UI-Events

    #region Änderungsmeldungen nach außen

    /// <summary>
    /// Notifies listeners outside the control, then runs this control's own update so the button
    /// states follow the new selection at once.
    /// </summary>
    private void notifyNeedUpdateUI()
    {
        NotifyNeedUpdateUI();
        PerformUpdateUI();
    }

    #endregion

    #region MainProductFinanceSection

    private void MainShopArticleOptionsControl_Load(object sender, EventArgs e)
    {
        if (DesignModeHelper.IsDesignMode == false)
        {
            InitiallyFillLists();
            FillItemToControls();
            notifyNeedUpdateUI();
        }
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            // Delete needs at least one selected row and edit exactly one: with three rows
            // selected, delete is enabled and edit is disabled.
            buttonDelete.Enabled = gridView.SelectedRowsCount > 0;
            buttonEdit.Enabled = gridView.SelectedRowsCount == 1;
        }
    }

    #endregion

    #region Load

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();
        fillGrid();
    }

    #endregion

    #endregion

    #region Funktionen

    private void fillGrid()
    {
        // Keeps the current selection across the replacement of the DataSource.
        using (new GridViewSelectionPreserver(gridView))
        {
            // When Options is null, the null-conditional operator yields a null list, which is
            // passed to the collection as it is.
            var viewModels = _model.Options?.Select(m =>
                m.ToViewModel(MainHost.Instance.ShopContext, true)).ToList();
            var temp = new ShopArticleOptionViewModelCollection(viewModels);
            // Sorting before binding gives the row order that the drag-and-drop reordering
            // computes new positions from.
            temp.SortSimple();
            gridControl.DataSource = temp;
        }
    }

    private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Taking the first selected handle is enough because the item is only enabled when exactly
        // one row is selected.
        int handle = gridView.GetSelectedRows()[0];
        var viewModel = (ShopArticleOptionViewModel)gridView.GetRow(handle);

        using (var editForm = new ShopArticleOptionEditForm())
        {
            editForm.Initialize(viewModel.Model);

            // The option is stored and the grid reloaded only when the dialog closes with OK.
            if (editForm.ShowDialog(this) == DialogResult.OK)
            {
                var ctrl = new ShopArticleOptionController(MainHost.Instance.ShopContext);
                ctrl.Store(viewModel.Model);

                fillGrid();
                notifyNeedUpdateUI();
            }
        }
    }

    private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
    {
        var messageBoxInformation = new MyMessageBoxInformation
        {
            Owner = this,
            Text = "Möchten Sie die Option wirklich endgültig löschen?",
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Question,
            DefaultButton = MessageBoxDefaultButton.Button2
        }.SetButtonText(DialogResult.Yes, "Option löschen")
            .SetButtonText(DialogResult.No, Properties.Resources.CancelButton);

        var result = MainHost.Instance.MessageBoxShow(messageBoxInformation);

        if (result == DialogResult.Yes)
        {
            // These counts choose the wording of the warning shown after the loop.
            int countDeleted = 0;
            int countNotDeleted = 0;

            using (new WaitCursor(this))
            {
                var ctrl = new ShopArticleOptionController(MainHost.Instance.ShopContext);

                // GetSelectedRows gives an array of handles, and the grid is rebuilt only after
                // the loop, so the handles stay valid while options are removed from the model.
                foreach (int handle in gridView.GetSelectedRows())
                {
                    var viewModel = (ShopArticleOptionViewModel)gridView.GetRow(handle);

                    // Options still used by variants are skipped and counted instead of deleted.
                    if (ctrl.IsOptionInUse(viewModel.Model))
                    {
                        countNotDeleted++;
                    }
                    else
                    {
                        ctrl.Delete(viewModel.Model);

                        // Removing the option from the article's list keeps the following fillGrid
                        // from showing it again.
                        _model.Options.Remove(viewModel.Model);
                        countDeleted++;
                    }
                }

                fillGrid();
            }

            if (countNotDeleted > 0)
            {
                string message;

                // The wording depends on whether anything was deleted. For example, 2 deleted and
                // 3 kept gives "3 Optionen wurden nicht gelöscht…", while 0 deleted and 1 kept
                // gives the singular "Die Option wurde nicht gelöscht…".
                if (countDeleted > 0)
                {
                    message = countNotDeleted == 1
                        ? "Eine Option wurde nicht gelöscht, weil sie von Varianten verwendet wird."
                        : $"{countNotDeleted} Optionen wurden nicht gelöscht, weil sie von Varianten verwendet werden.";
                }
                else
                {
                    message = countNotDeleted == 1
                        ? "Die Option wurde nicht gelöscht, weil sie von Varianten verwendet wird."
                        : "Die Optionen wurden nicht gelöscht, weil sie von Varianten verwendet werden.";
                }

                var informationMessageBoxInformation = new MyMessageBoxInformation
                {
                    Owner = this,
                    Text = message,
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.OK,
                    Icon = MessageBoxIcon.Warning,
                    DefaultButton = MessageBoxDefaultButton.Button1
                };

                MainHost.Instance.MessageBoxShow(informationMessageBoxInformation);
            }

            notifyNeedUpdateUI();
        }
    }

    #endregion

    #region UI-Events

    private void buttonNew_Click(object sender, EventArgs e)
    {
        using (var editForm = new ShopArticleOptionEditForm())
        {
            // The new option is initialised against the parent article but is added to its list
            // and stored only after OK. The list is created first when it is null.
            var model = new ShopArticleOptionModel().Initialize(_model, MainHost.Instance.ShopContext, true);
            editForm.Initialize(model);

            if (editForm.ShowDialog(this) == DialogResult.OK)
            {
                if (_model.Options == null)
                {
                    _model.Options = new List<ShopArticleOptionModel>
                    {
                        model
                    };
                }
                else
                {
                    _model.Options.Add(model);
                }

                var ctrl = new ShopArticleOptionController(MainHost.Instance.ShopContext);
                ctrl.Store(model);

                fillGrid();
                notifyNeedUpdateUI();
            }
        }
    }

    #region GridView

    private void articleOptionsGridView_FocusedRowChanged(object sender,
        FocusedRowChangedEventArgs e)
    {
        notifyNeedUpdateUI();
    }

    private void articleOptionsGridView_SelectionChanged(object sender,
        DevExpress.Data.SelectionChangedEventArgs e)
    {
        notifyNeedUpdateUI();
    }

    /// <summary>
    /// A right-click on a row selects only that row, so edit becomes available and delete acts on
    /// that row alone. Outside a row no menu is shown.
    /// </summary>
    private void articleOptionsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        var view = (GridView)sender;
        var hi = view.CalcHitInfo(e.Point);

        if (hi.InRow)
        {
            view.SafeSelectSingleRow(hi.RowHandle);
            contextPopupMenu.ShowPopup(MousePosition);
        }
    }

    /// <summary>
    /// The UI is updated first so that buttonEdit.Enabled reflects the selection made by this
    /// click. A single click then opens the edit dialog only when exactly one row is selected.
    /// </summary>
    private void articleOptionsGridView_SingleClick(object sender, SingleClickEventArgs e)
    {
        notifyNeedUpdateUI();

        if (buttonEdit.Enabled)
        {
            buttonEdit.PerformClick();
        }
    }

    /// <summary>
    /// The hover menu icon opens the same context menu at the screen position given by the event.
    /// </summary>
    private void articleOptionsGridView_NeedShowHoverMenu(object sender,
        NeedShowHoverMenuEventArgs e)
    {
        contextPopupMenu.ShowPopup(e.ScreenPosition);
    }

    #endregion

    #endregion
}
