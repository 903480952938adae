/*
 * Shows an article's variants in a grid and lets the user create, edit and delete them, each
 * change going through a ShopArticleVariantController. Initialize must run before Load, because
 * Load calls fillGrid, which reads _model.Variants. After every store or delete, fillGrid rebuilds
 * sorted view models and raises CountChanged, and notifyNeedUpdateUI refreshes which buttons are
 * enabled for the current selection. The context menu, the hover menu and a single click on a row
 * all lead to the same edit and delete bar items.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shop.ArticleOptions;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.ArticleVariants;

public partial class MainShopArticleVariantsControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Article set by Initialize and read by every handler; its Variants list is changed in place
    /// on add and delete, so it stays in step with what was stored.
    /// </summary>
    private ShopArticleModel _model;

    public MainShopArticleVariantsControl()
    {
        InitializeComponent();

        // Grid setup is skipped in the designer, where no runtime services are available.
        if (!DesignModeHelper.IsDesignMode)
        {
            articleVariantsGridView.Init();
        }
    }

    public void Initialize(ShopArticleModel model)
    {
        _model = model;
    }

    public bool CanStore => true;
    public event EventHandler? CountChanged;

    /// <summary>
    /// Counts the rows in the grid rather than in _model.Variants, so it follows the last fillGrid.
    /// </summary>
    public int Count => articleVariantsGridView.DataRowCount;

    private void notifyCountChanged()
    {
        CountChanged?.Invoke(this, EventArgs.Empty);
    }

    private void notifyNeedUpdateUI()
    {
        NotifyNeedUpdateUI();
        PerformUpdateUI(null);
    }

    /// <summary>
    /// The lists are filled before the controls, and the UI is refreshed last so the button states
    /// match the freshly loaded grid.
    /// </summary>
    private void MainShopArticleVariantsControl_Load(object sender, EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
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
            // Delete works on a multi-selection, while edit needs exactly one row; with two rows
            // selected, delete is enabled and edit is disabled.
            buttonDelete.Enabled = articleVariantsGridView.SelectedRowsCount > 0;
            buttonEdit.Enabled = articleVariantsGridView.SelectedRowsCount == 1;
        }
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();
        fillGrid();
    }

    private void fillGrid()
    {
        // Replacing the DataSource would lose the selection, so the preserver wraps the swap.
        using (new GridViewSelectionPreserver(articleVariantsGridView))
        {
            // If Variants is null, l stays null, the sort is skipped and the grid gets a null
            // DataSource.
            var l = _model.Variants?.Select(m => m.ToViewModel(AppHost.MainHost.Instance.ShopContext, true)).ToList();
            // Rows are ordered by their Options text through CompareNoCase.
            l?.Sort((a, b) => a.Options.CompareNoCase(b.Options));
            articleVariantsGridControl.DataSource = l;
        }

        // Raised after every refill so listeners see the new Count.
        notifyCountChanged();
    }

    private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Takes the first selected row; this handler is reached through buttonEdit, which
        // DoUpdateUI enables only when exactly one row is selected.
        var index = articleVariantsGridView.GetSelectedRows()[0];
        var viewModel = (ShopArticleVariantViewModel)articleVariantsGridView.GetRow(index);
        using var form = new ShopArticleVariantEditForm();
        // The form edits the model object behind the row; it is stored only on OK, and the grid is
        // refilled so the row shows the new values.
        form.Initialize(viewModel.Model);
        if (form.ShowDialog(this) == DialogResult.OK)
        {
            ShopStoreHelper.ProtectStore(() =>
            {
                var controller = new ShopArticleVariantController(AppHost.MainHost.Instance.ShopContext);
                controller.Store(viewModel.Model);
            });

            fillGrid();
            notifyNeedUpdateUI();
        }
    }

    private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Button2, the No button, is the default, so pressing Enter does not delete.
        var answer = AppHost.MainHost.Instance.MessageBoxShow(new ExtendedControls.Core.Specialized.MessageBox.MyMessageBoxInformation
        {
            Owner = this,
            Text = "Möchten Sie die Variante wirklich endgültig löschen?",
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Question,
            DefaultButton = MessageBoxDefaultButton.Button2
        }.SetButtonText(DialogResult.Yes, "Variante löschen")
            .SetButtonText(DialogResult.No, Resources.CancelButton));

        if (answer == DialogResult.Yes)
        {
            using (new WaitCursor(this))
            {
                var controller = new ShopArticleVariantController(AppHost.MainHost.Instance.ShopContext);

                // Each selected variant is deleted from the store and removed from the article.
                // The grid is refilled only once, after the loop, so the row handles stay valid
                // while it runs.
                foreach (var i in articleVariantsGridView.GetSelectedRows())
                {
                    var viewModel = (ShopArticleVariantViewModel)articleVariantsGridView.GetRow(i);
                    controller.Delete(viewModel.Model);
                    _model.Variants.Remove(viewModel.Model);
                }

                fillGrid();
            }

            notifyNeedUpdateUI();
        }
    }

    private void buttonNew_Click(object sender, EventArgs e)
    {
        // A null Options list counts as zero options.
        var optionsCount = _model.Options?.Count ?? 0;
        if (optionsCount == 0)
        {
            var answer = AppHost.MainHost.Instance.MessageBoxShow(new ExtendedControls.Core.Specialized.MessageBox.MyMessageBoxInformation
            {
                Owner = this,
                Text = "Bitte erstellen Sie zuerst Optionen, bevor Sie Varianten erstellen.",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.OKCancel,
                Icon = MessageBoxIcon.Information,
                DefaultButton = MessageBoxDefaultButton.Button1
            }.SetButtonText(DialogResult.OK, "Jetzt Optionen erstellen")
                .SetButtonText(DialogResult.Cancel, Resources.SR_Cancel));

            if (answer == DialogResult.OK)
            {
                // Opens the options form through the same handler as the link. The method then
                // returns, so this click creates no variant even after options are added.
                manageOptionsLink_OpenLink(this, new OpenLinkEventArgs(string.Empty));
            }

            return;
        }

        using var form = new ShopArticleVariantEditForm();
        // The new variant is built from the parent article, and it joins _model.Variants only
        // after OK; the list is created if it is null.
        var model = new ShopArticleVariantModel().Initialize(_model, AppHost.MainHost.Instance.ShopContext);
        form.Initialize(model);
        if (form.ShowDialog(this) == DialogResult.OK)
        {
            if (_model.Variants == null)
            {
                _model.Variants = [model];
            }
            else
            {
                _model.Variants.Add(model);
            }

            ShopStoreHelper.ProtectStore(() =>
            {
                var controller = new ShopArticleVariantController(AppHost.MainHost.Instance.ShopContext);
                controller.Store(model);
            });

            fillGrid();
            notifyNeedUpdateUI();
        }
    }

    private void articleVariantsGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
        notifyNeedUpdateUI();
    }

    private void articleVariantsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        notifyNeedUpdateUI();
    }

    private void articleVariantsGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
        var hitInfo = view.CalcHitInfo(e.Point);
        // Reacts only to clicks on a row, selecting that row alone so edit and delete act on it.
        if (hitInfo.InRow)
        {
            view.SafeSelectSingleRow(hitInfo.RowHandle);
            contextPopupMenu.ShowPopup(System.Windows.Forms.Control.MousePosition);
        }
    }

    private void articleVariantsGridView_SingleClick(object sender, SingleClickEventArgs e)
    {
        // Refreshes first so that buttonEdit.Enabled reflects the current selection before the
        // editor is opened.
        notifyNeedUpdateUI();
        if (buttonEdit.Enabled)
        {
            buttonEdit.PerformClick();
        }
    }

    private void articleVariantsGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
    {
        contextPopupMenu.ShowPopup(e.ScreenPosition);
    }

    private void manageOptionsLink_OpenLink(object sender, OpenLinkEventArgs e)
    {
        // Marked handled so the hyperlink does not run its default link action; the options form
        // is shown instead.
        e.Handled = true;
        using var form = new ShopArticleOptionsForm();
        form.Initialize(_model);
        // The dialog result is ignored and the grid is not refilled here.
        form.ShowDialog(this);
    }
}
