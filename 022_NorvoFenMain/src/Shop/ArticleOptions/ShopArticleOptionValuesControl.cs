/*
 * Lists the values of one shop article option in a single-column grid, where the user can create,
 * edit and delete them through an edit dialog and a context menu, and reorder them by dragging
 * rows. Initialize must be called before any handler runs, because every handler reads _model, and
 * the legal-entity switch supplies the language code used whenever the grid is refilled. Each
 * create, edit or delete is written at once through ShopArticleOptionValueController, after which
 * fillGrid rebuilds the data source from _model.Values. The UI update pipeline then enables Edit
 * and Delete from the current selection. Drag and drop shares _downHitInfo and the drop target
 * handle between the mouse, drag and paint handlers, and ends by giving the dragged row an order
 * position between its new neighbours.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.ArticleOptions;

public class ShopArticleOptionValuesControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// The option whose Values list the grid shows; handlers change this list in place when values
    /// are added or deleted.
    /// </summary>
    private ShopArticleOptionModel _model;
    /// <summary>
    /// Gives the selected legal entity's language code when handlers refill the grid; if it or its
    /// selection is null, fillGrid receives a null language code.
    /// </summary>
    private LegalEntitySwitchControl _nameLegalEntityControl;
    private IContainer components;
    private MyBarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private MySimpleButton buttonNew2;
    private MyGridControl gridControl;
    private MyGridView gridView;
    private GridColumn nameGridColumn;
    private BarButtonItem buttonEdit;
    private BarButtonItem buttonDelete;
    private MyPopupMenu contextPopupMenu;
    private MySimpleSvgPictureControl mySimpleSvgPictureControl2;
    private MyToolTipController toolTipController;
    private MyNormalTablePanel myNormalTablePanel1;
    /// <summary>
    /// Hit info of a plain left-button press on a data row; gridView_MouseMove uses it to start a
    /// drag, and it is cleared once the drag starts or another press happens.
    /// </summary>
    private GridHitInfo _downHitInfo;
    /// <summary>
    /// Pen width, in pixels, of the line that marks where a dragged row will land.
    /// </summary>
    private const int IndicatorHeight = 4;
    /// <summary>
    /// Row handle after which the drop line is drawn: -2 or lower means no line, and -1 means above
    /// the first row. Set it through dropTargetRowHandle so that every change repaints the grid.
    /// </summary>
    private int _dropTargetRowHandle = -2;

    private static readonly Color IndicatorColor = DragAndDropConstants.IndicatorColor;

    public ShopArticleOptionValuesControl()
    {
        InitializeComponent();

        // Skipped in the designer so the view's runtime setup does not run on the design surface.
        if (!DesignModeHelper.IsDesignMode)
        {
            gridView.Init();
        }
    }

    /// <summary>
    /// Only stores the references and does not fill the grid; call FillGrid afterwards to show the
    /// values.
    /// </summary>
    public void Initialize(ShopArticleOptionModel model, LegalEntitySwitchControl nameLegalEntityControl)
    {
        _model = model;
        _nameLegalEntityControl = nameLegalEntityControl;
    }

    /// <summary>
    /// Always true, because storing is blocked by ValidateItem throwing rather than by this flag.
    /// </summary>
    public bool CanStore => true;

    /// <summary>
    /// Marks the UI as stale and then updates it at once, so Edit and Delete follow a selection or
    /// data change immediately.
    /// </summary>
    private void notifyNeedUpdateUI()
    {
        NotifyNeedUpdateUI();
        PerformUpdateUI(null);
    }

    private void MainShopArticleOptionValuesControl_Load(object sender, EventArgs e)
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

            // Delete acts on every selected row, while Edit opens a single value, so Edit needs
            // exactly one selected row.
            buttonDelete.Enabled = gridView.SelectedRowsCount > 0;
            buttonEdit.Enabled = gridView.SelectedRowsCount == 1;
        }
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();
        // Validation runs after the base fill, so a thrown ValidationException stops an option
        // without values from being stored.
        ValidateItem();
    }

    public override void ValidateItem()
    {
        base.ValidateItem();

        if (_model.Values.None())
        {
            throw new ValidationException("Bitte geben Sie einen oder mehrere Werte an.", null);
        }
    }

    /// <summary>
    /// Sorts the model values by OrderPosition, then by Id, and converts them to view models for
    /// the given language. If every value still has position 0, it assigns positions synchronously,
    /// then sorts the collection and binds it to the grid.
    /// </summary>
    private void fillGrid(string languageCode2)
    {
        using (new GridViewSelectionPreserver(gridView))
        {
            var shopContext = MainHost.Instance.ShopContext;

            var items = _model.Values?
                .OrderBy(v => v.OrderPosition)
                .ThenBy(v => v.Id)
                .Select(m => m.ToViewModel(shopContext, languageCode2, true))
                .ToList();

            var collection = new ShopArticleOptionValueViewModelCollection(items);

            // With every position at 0, moveRow's midpoint of two neighbours would also be 0, so
            // positions are assigned here before any row is dragged.
            if (collection.All(item => item.Model.OrderPosition == 0))
            {
                OrderPositionHelper.EnsureOrderPositionsSet(
                    collection,
                    new OrderPositionStoreInformation
                    {
                        PostExecuteCallback = null,
                        AsynchronousMode = AsynchronousMode.Synchronous,
                        ShopContext = shopContext
                    });
            }

            // Sorting after positions may have changed keeps grid order equal to OrderPosition
            // order, which moveRow relies on when it reads neighbours by row handle.
            collection.SortSimple();
            gridControl.DataSource = collection;
        }
    }

    private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Reached only with exactly one selected row, since DoUpdateUI enables this item only
        // then, so index 0 is that row.
        var rowHandle = gridView.GetSelectedRows()[0];
        var viewModel = (ShopArticleOptionValueViewModel)gridView.GetRow(rowHandle);

        using var form = new ShopArticleOptionValueEditForm();
        // The form receives the value's model itself; after OK that same model object is stored
        // and the grid is rebuilt to show it.
        form.Initialize(viewModel.Model);

        if (form.ShowDialog(this) == DialogResult.OK)
        {
            new ShopArticleOptionValueController(MainHost.Instance.ShopContext).Store(viewModel.Model);

            fillGrid(_nameLegalEntityControl?.SelectedLegalEntity?.LanguageCode);
            notifyNeedUpdateUI();
        }
    }

    private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
    {
        var result = MainHost.Instance.MessageBoxShow(
            new MyMessageBoxInformation
                {
                    Owner = this,
                    Text = "Möchten Sie den Wert wirklich endgültig löschen?",
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.YesNo,
                    Icon = MessageBoxIcon.Question,
                    DefaultButton = MessageBoxDefaultButton.Button2
                }
                .SetButtonText(DialogResult.Yes, "Wert löschen")
                .SetButtonText(DialogResult.No, Properties.Resources.CancelButton));

        // Any answer other than Yes, including closing the box, cancels the deletion.
        if (result != DialogResult.Yes) return;

        var deletedCount = 0;
        var inUseCount = 0;

        using (new WaitCursor(this))
        {
            var controller = new ShopArticleOptionValueController(MainHost.Instance.ShopContext);

            // Each selected row is checked on its own: values still used by variants are counted
            // and kept, and the rest are deleted from the store and removed from _model.Values so
            // the refill no longer shows them.
            foreach (var rowHandle in gridView.GetSelectedRows())
            {
                var viewModel = (ShopArticleOptionValueViewModel)gridView.GetRow(rowHandle);

                if (controller.IsOptionValueInUse(viewModel.Model))
                {
                    inUseCount++;
                }
                else
                {
                    controller.Delete(viewModel.Model);
                    _model.Values.Remove(viewModel.Model);
                    deletedCount++;
                }
            }

            // The grid is refilled once after all rows are processed, not once per row.
            fillGrid(_nameLegalEntityControl?.SelectedLegalEntity?.LanguageCode);
        }

        // Only shown when something was refused. If nothing was deleted, the whole selection was
        // refused; otherwise the count is named, e.g. 3 selected with 2 in use gives "2 Werte
        // wurden nicht gelöscht…".
        if (inUseCount > 0)
        {
            string message;
            if (deletedCount <= 0)
            {
                message = inUseCount == 1
                    ? "Der Wert wurde nicht gelöscht, weil sie von Varianten verwendet wird."
                    : "Die Werte wurden nicht gelöscht, weil sie von Varianten verwendet werden.";
            }
            else
            {
                message = inUseCount == 1
                    ? "Ein Wert wurde nicht gelöscht, weil sie von Varianten verwendet wird."
                    : $"{inUseCount} Werte wurden nicht gelöscht, weil sie von Varianten verwendet werden.";
            }

            MainHost.Instance.MessageBoxShow(
                new MyMessageBoxInformation
                {
                    Owner = this,
                    Text = message,
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.OK,
                    Icon = MessageBoxIcon.Warning,
                    DefaultButton = MessageBoxDefaultButton.Button1
                });
        }

        notifyNeedUpdateUI();
    }

    private void buttonNew_Click(object sender, EventArgs e)
    {
        using var form = new ShopArticleOptionValueEditForm();
        // The new value is set up from the option, but it is added to _model.Values and stored
        // only when the dialog returns OK; on cancel it is discarded.
        var value = new ShopArticleOptionValueModel().Initialize(_model, MainHost.Instance.ShopContext, true);
        form.Initialize(value);

        if (form.ShowDialog(this) == DialogResult.OK)
        {
            // An option that has no values yet may have a null list, so a new list holding the
            // value is created.
            if (_model.Values == null)
            {
                _model.Values = [value];
            }
            else
            {
                _model.Values.Add(value);
            }

            new ShopArticleOptionValueController(MainHost.Instance.ShopContext).Store(value);

            fillGrid(_nameLegalEntityControl?.SelectedLegalEntity?.LanguageCode);
            notifyNeedUpdateUI();
        }
    }

    private void articleOptionsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        notifyNeedUpdateUI();
    }

    private void articleOptionsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        notifyNeedUpdateUI();
    }

    private void articleOptionsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        var view = (GridView)sender;
        var hitInfo = view.CalcHitInfo(e.Point);

        // The menu opens only over a row, and that row becomes the only selection, so Edit and
        // Delete act on the row that was clicked.
        if (hitInfo.InRow)
        {
            view.SafeSelectSingleRow(hitInfo.RowHandle);
            contextPopupMenu.ShowPopup(MousePosition);
        }
    }

    private void articleOptionsGridView_SingleClick(object sender, SingleClickEventArgs e)
    {
        // Updating first makes buttonEdit.Enabled reflect the selection after the click, so a
        // click that leaves one row selected opens it for editing.
        notifyNeedUpdateUI();

        if (buttonEdit.Enabled)
        {
            buttonEdit.PerformClick();
        }
    }

    private void articleOptionsGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
    {
        // The row's hover menu icon opens the same context menu at the screen point given by the
        // event.
        contextPopupMenu.ShowPopup(e.ScreenPosition);
    }

    /// <summary>
    /// Public entry point for the host to build or rebuild the grid in a given language.
    /// </summary>
    public void FillGrid(string languageCode2)
    {
        fillGrid(languageCode2);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        var resources = new ComponentResourceManager(typeof(ShopArticleOptionValuesControl));
        this.barManager = new MyBarManager(this.components);
        this.barDockControlTop = new BarDockControl();
        this.barDockControlBottom = new BarDockControl();
        this.barDockControlLeft = new BarDockControl();
        this.barDockControlRight = new BarDockControl();
        this.buttonEdit = new BarButtonItem();
        this.buttonDelete = new BarButtonItem();
        this.contextPopupMenu = new MyPopupMenu(this.components);
        this.buttonNew2 = new MySimpleButton();
        this.gridControl = new MyGridControl();
        this.gridView = new MyGridView();
        this.nameGridColumn = new GridColumn();
        this.mySimpleSvgPictureControl2 = new MySimpleSvgPictureControl();
        this.toolTipController = new MyToolTipController(this.components);
        this.myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)this.barManager).BeginInit();
        ((ISupportInitialize)this.contextPopupMenu).BeginInit();
        ((ISupportInitialize)this.gridControl).BeginInit();
        ((ISupportInitialize)this.gridView).BeginInit();
        ((ISupportInitialize)this.myNormalTablePanel1).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // barManager
        // 
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.Form = this;
        this.barManager.Items.AddRange(new BarItem[] {
            this.buttonEdit,
            this.buttonDelete});
        this.barManager.MaxItemId = 18;
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = DockStyle.Top;
        this.barDockControlTop.Location = new Point(0, 0);
        this.barDockControlTop.Manager = this.barManager;
        this.barDockControlTop.Size = new Size(150, 0);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = DockStyle.Bottom;
        this.barDockControlBottom.Location = new Point(0, 150);
        this.barDockControlBottom.Manager = this.barManager;
        this.barDockControlBottom.Size = new Size(150, 0);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = DockStyle.Left;
        this.barDockControlLeft.Location = new Point(0, 0);
        this.barDockControlLeft.Manager = this.barManager;
        this.barDockControlLeft.Size = new Size(0, 150);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = DockStyle.Right;
        this.barDockControlRight.Location = new Point(150, 0);
        this.barDockControlRight.Manager = this.barManager;
        this.barDockControlRight.Size = new Size(0, 150);
        // 
        // buttonEdit
        // 
        this.buttonEdit.Caption = "Bearbeiten";
        this.buttonEdit.Id = 15;
        this.buttonEdit.Name = "buttonEdit";
        this.buttonEdit.ItemClick += new ItemClickEventHandler(this.buttonEdit_ItemClick);
        // 
        // buttonDelete
        // 
        this.buttonDelete.Caption = "Löschen";
        this.buttonDelete.Id = 16;
        this.buttonDelete.Name = "buttonDelete";
        this.buttonDelete.ItemClick += new ItemClickEventHandler(this.buttonDelete_ItemClick);
        // 
        // contextPopupMenu
        // 
        this.contextPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.buttonEdit),
            new LinkPersistInfo(this.buttonDelete)});
        this.contextPopupMenu.Manager = this.barManager;
        this.contextPopupMenu.Name = "contextPopupMenu";
        // 
        // buttonNew2
        // 
        this.buttonNew2.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        this.buttonNew2.Appearance.Options.UseFont = true;
        this.buttonNew2.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.buttonNew2.AppearanceDisabled.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.buttonNew2, 0);
        this.buttonNew2.Dock = DockStyle.Fill;
        this.buttonNew2.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        this.buttonNew2.ImeMode = ImeMode.NoControl;
        this.buttonNew2.InternalCaptionOffset = new Point(0, 0);
        this.buttonNew2.InternalImageOffset = new Point(0, 0);
        this.buttonNew2.Location = new Point(0, 0);
        this.buttonNew2.Margin = new Padding(0);
        this.buttonNew2.MinimumSize = new Size(0, 26);
        this.buttonNew2.Name = "buttonNew2";
        this.myNormalTablePanel1.SetRow(this.buttonNew2, 0);
        this.buttonNew2.Size = new Size(120, 26);
        this.buttonNew2.TabIndex = 8;
        this.buttonNew2.Text = "NEUER WERT";
        this.buttonNew2.WantDrawFocusRectangle = true;
        this.buttonNew2.Click += new EventHandler(this.buttonNew_Click);
        // 
        // gridControl
        // 
        this.gridControl.AllowDrop = true;
        this.myNormalTablePanel1.SetColumn(this.gridControl, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.gridControl, 3);
        this.gridControl.Dock = DockStyle.Fill;
        this.gridControl.Font = new Font("Segoe UI", 10F);
        this.gridControl.Location = new Point(0, 38);
        this.gridControl.MainView = this.gridView;
        this.gridControl.Margin = new Padding(0, 12, 0, 0);
        this.gridControl.Name = "gridControl";
        this.myNormalTablePanel1.SetRow(this.gridControl, 1);
        this.gridControl.Size = new Size(150, 112);
        this.gridControl.TabIndex = 9;
        this.gridControl.ViewCollection.AddRange(new BaseView[] {
            this.gridView});
        this.gridControl.Paint += new PaintEventHandler(this.gridControl_Paint);
        this.gridControl.DragDrop += new DragEventHandler(this.gridControl_DragDrop);
        this.gridControl.DragOver += new DragEventHandler(this.gridControl_DragOver);
        this.gridControl.DragLeave += new EventHandler(this.gridControl_DragLeave);
        // 
        // gridView
        // 
        this.gridView.Appearance.Empty.Font = new Font("Segoe UI", 10F);
        this.gridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F);
        this.gridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F);
        this.gridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F);
        this.gridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F);
        this.gridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F);
        this.gridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F);
        this.gridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F);
        this.gridView.Appearance.Row.Font = new Font("Segoe UI", 10F);
        this.gridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F);
        this.gridView.Columns.AddRange(new GridColumn[] {
            this.nameGridColumn});
        this.gridView.DetailHeight = 297;
        this.gridView.EmptyText = "Keine Elemente";
        this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
        this.gridView.ForbidGroupRowSelection = true;
        this.gridView.GridControl = this.gridControl;
        this.gridView.GroupFormat = "[#image]{1} {2}";
        this.gridView.Name = "gridView";
        this.gridView.OptionsBehavior.AutoExpandAllGroups = true;
        this.gridView.OptionsBehavior.Editable = false;
        this.gridView.OptionsCustomization.AllowColumnMoving = false;
        this.gridView.OptionsCustomization.AllowFilter = false;
        this.gridView.OptionsCustomization.AllowGroup = false;
        this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
        this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
        this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
        this.gridView.OptionsSelection.MultiSelect = true;
        this.gridView.OptionsSelection.UseIndicatorForSelection = false;
        this.gridView.OptionsView.EnableAppearanceEvenRow = true;
        this.gridView.OptionsView.EnableAppearanceOddRow = true;
        this.gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
        this.gridView.OptionsView.ShowIndicator = false;
        this.gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
        this.gridView.WantHotTrack = true;
        this.gridView.WantHoverMenuIcon = true;
        this.gridView.NeedShowHoverMenu += new EventHandler<NeedShowHoverMenuEventArgs>(this.articleOptionsGridView_NeedShowHoverMenu);
        this.gridView.SingleClick += new EventHandler<SingleClickEventArgs>(this.articleOptionsGridView_SingleClick);
        this.gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.articleOptionsGridView_PopupMenuShowing);
        this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.articleOptionsGridView_SelectionChanged);
        this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.articleOptionsGridView_FocusedRowChanged);
        this.gridView.MouseDown += new MouseEventHandler(this.gridView_MouseDown);
        this.gridView.MouseMove += new MouseEventHandler(this.gridView_MouseMove);
        // 
        // nameGridColumn
        // 
        this.nameGridColumn.Caption = "Werte";
        this.nameGridColumn.FieldName = "Value";
        this.nameGridColumn.MinWidth = 17;
        this.nameGridColumn.Name = "nameGridColumn";
        this.nameGridColumn.OptionsColumn.AllowMove = false;
        this.nameGridColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.nameGridColumn.Visible = true;
        this.nameGridColumn.VisibleIndex = 0;
        this.nameGridColumn.Width = 133;
        // 
        // mySimpleSvgPictureControl2
        // 
        this.myNormalTablePanel1.SetColumn(this.mySimpleSvgPictureControl2, 2);
        this.mySimpleSvgPictureControl2.Cursor = Cursors.Help;
        this.mySimpleSvgPictureControl2.Dock = DockStyle.Left;
        this.mySimpleSvgPictureControl2.Font = new Font("Segoe UI", 10F);
        this.mySimpleSvgPictureControl2.ImageBackColor = Color.FromArgb(250, 250, 250);
        this.mySimpleSvgPictureControl2.ImageForeColor = Color.FromArgb(106, 106, 106);
        this.mySimpleSvgPictureControl2.Location = new Point(136, 4);
        this.mySimpleSvgPictureControl2.Margin = new Padding(0, 4, 0, 4);
        this.mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
        this.myNormalTablePanel1.SetRow(this.mySimpleSvgPictureControl2, 0);
        this.mySimpleSvgPictureControl2.Size = new Size(14, 18);
        this.mySimpleSvgPictureControl2.SvgImage = (SvgImage)resources.GetObject("mySimpleSvgPictureControl2.SvgImage");
        this.mySimpleSvgPictureControl2.TabIndex = 121;
        this.mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
        this.toolTipController.SetToolTip(this.mySimpleSvgPictureControl2, "Ändern Sie die Reihenfolge durch Drag and Drop mit der Maus");
        // 
        // toolTipController
        // 
        this.toolTipController.AutoPopDelay = 50000;
        this.toolTipController.InitialDelay = 200;
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 120F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F)});
        this.myNormalTablePanel1.Controls.Add(this.gridControl);
        this.myNormalTablePanel1.Controls.Add(this.buttonNew2);
        this.myNormalTablePanel1.Controls.Add(this.mySimpleSvgPictureControl2);
        this.myNormalTablePanel1.Dock = DockStyle.Fill;
        this.myNormalTablePanel1.Location = new Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Size = new Size(150, 150);
        this.myNormalTablePanel1.TabIndex = 126;
        // 
        // ShopArticleOptionValuesControl
        // 
        this.Appearance.BackColor = Color.Transparent;
        this.Appearance.Font = new Font("Segoe UI", 10F);
        this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new SizeF(7F, 17F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Margin = new Padding(0);
        this.Name = "ShopArticleOptionValuesControl";
        this.Load += new EventHandler(this.MainShopArticleOptionValuesControl_Load);
        ((ISupportInitialize)this.barManager).EndInit();
        ((ISupportInitialize)this.contextPopupMenu).EndInit();
        ((ISupportInitialize)this.gridControl).EndInit();
        ((ISupportInitialize)this.gridView).EndInit();
        ((ISupportInitialize)this.myNormalTablePanel1).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.myNormalTablePanel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void gridControl_Paint(object sender, PaintEventArgs e)
    {
        // Drawing the drop line in Paint puts it on top of the grid's own rows.
        paintForDragAndDrop((GridControl)sender, e.Graphics);
    }

    private void gridView_MouseDown(object sender, MouseEventArgs e)
    {
        var view = (GridView)sender;
        _downHitInfo = null;

        var hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
        // Only a plain left press on a data row, not on the new-item row, can start a drag. Every
        // other press leaves _downHitInfo null, so a later move does nothing.
        if (ModifierKeys == Keys.None && e.Button == MouseButtons.Left && hitInfo.InRow &&
            hitInfo.RowHandle != GridControl.NewItemRowHandle)
        {
            _downHitInfo = hitInfo;
        }
    }

    private void gridView_MouseMove(object sender, MouseEventArgs e)
    {
        var view = (GridView)sender;

        if (e.Button == MouseButtons.Left && _downHitInfo != null)
        {
            // The drag starts only once the pointer leaves a rectangle of the system drag size
            // centred on the press point. For example, a 4×4 drag size spans 2 pixels on each
            // side.
            var dragSize = SystemInformation.DragSize;
            var dragRect = new Rectangle(
                new Point(
                    _downHitInfo.HitPoint.X - dragSize.Width / 2,
                    _downHitInfo.HitPoint.Y - dragSize.Height / 2),
                dragSize);

            if (!dragRect.Contains(new Point(e.X, e.Y)))
            {
                // The stored hit info itself is the drag payload, which DragOver and DragDrop read
                // back by the GridHitInfo type.
                view.GridControl.DoDragDrop(_downHitInfo, DragDropEffects.All);
                _downHitInfo = null;
            }
        }
    }

    private void gridControl_DragOver(object sender, DragEventArgs e)
    {
        // Drags that carry anything other than a GridHitInfo are ignored here.
        if (!e.Data.GetDataPresent(typeof(GridHitInfo))) return;

        if (e.Data.GetData(typeof(GridHitInfo)) is not GridHitInfo downHitInfo) return;

        var grid = (GridControl)sender;
        var view = (GridView)grid.MainView;
        var hitInfo = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));

        Trace.TraceInformation("[DRAGDROP] Hit test: „{0}“.", hitInfo.HitTest);

        // Over a column header the target is -1, meaning above the first row. Over the footer it
        // is DataRowCount, meaning after the last row. Otherwise it is the hovered row, and the
        // line is drawn below it.
        int targetRowHandle;
        switch (hitInfo.HitTest)
        {
            case GridHitTest.ColumnButton:
            case GridHitTest.Column:
                targetRowHandle = -1;
                break;
            case GridHitTest.Footer:
                targetRowHandle = view.DataRowCount;
                break;
            default:
                targetRowHandle = hitInfo.RowHandle;
                break;
        }

        dropTargetRowHandle = targetRowHandle;

        // A move is allowed only over a data row or the header, never over the dragged row itself
        // or the new-item row.
        e.Effect = (hitInfo.InRow || dropTargetRowHandle == -1) &&
                   hitInfo.RowHandle != downHitInfo.RowHandle &&
                   hitInfo.RowHandle != GridControl.NewItemRowHandle
            ? DragDropEffects.Move
            : DragDropEffects.None;
    }

    private void gridControl_DragDrop(object sender, DragEventArgs e)
    {
        // The drop line is removed before the rows are reordered.
        dropTargetRowHandle = -2;

        var grid = (GridControl)sender;
        var view = (GridView)grid.MainView;

        var srcHitInfo = (GridHitInfo)e.Data.GetData(typeof(GridHitInfo));
        var hitInfo = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));

        var sourceRow = srcHitInfo.RowHandle;
        // The target is the row under the drop point, and moveRow places the dragged row directly
        // after it.
        var targetRow = hitInfo.RowHandle;

        moveRow(sourceRow, targetRow);
    }

    private void gridControl_DragLeave(object sender, EventArgs e)
    {
        dropTargetRowHandle = -2;
    }

    /// <summary>
    /// The setter invalidates the grid so that Paint draws, moves or removes the drop line on every
    /// change.
    /// </summary>
    private int dropTargetRowHandle
    {
        get => _dropTargetRowHandle;
        set
        {
            _dropTargetRowHandle = value;
            gridControl.Invalidate();
        }
    }

    private void paintForDragAndDrop(GridControl grid, Graphics graphics)
    {
        // A value of -2 or lower means no drag is over the grid, so nothing is drawn.
        if (dropTargetRowHandle <= -2) return;

        var view = (GridView)grid.MainView;

        // For the last row or beyond, the line goes along that row's bottom edge; otherwise it
        // goes along the top edge of the next row. With 5 rows, target 1 draws on top of row 2,
        // target -1 on top of row 0, and target 4 under row 4.
        var isBottomLine = dropTargetRowHandle >= view.DataRowCount - 1;

        var viewInfo = (GridViewInfo)view.GetViewInfo();
        var rowInfo = viewInfo.GetGridRowInfo(isBottomLine ? dropTargetRowHandle : dropTargetRowHandle + 1);

        // When the grid returns no row info for the chosen handle, nothing is drawn.
        if (rowInfo == null) return;

        Point p1, p2;
        if (isBottomLine)
        {
            p1 = new Point(rowInfo.Bounds.Left, rowInfo.Bounds.Bottom - 1);
            p2 = new Point(rowInfo.Bounds.Right, rowInfo.Bounds.Bottom - 1);
        }
        else
        {
            p1 = new Point(rowInfo.Bounds.Left, rowInfo.Bounds.Top - 1);
            p2 = new Point(rowInfo.Bounds.Right, rowInfo.Bounds.Top - 1);
        }

        using var pen = new Pen(IndicatorColor, IndicatorHeight);
        graphics.DrawLine(pen, p1, p2);
    }

    private void moveRow(int sourceRow, int targetRow)
    {
        // Dropping a row on itself, or after the row just above it, would leave it where it is, so
        // nothing changes.
        if (sourceRow == targetRow || sourceRow == targetRow + 1) return;

        var row1 = (IOrderPositionFloat)gridView.GetRow(targetRow);
        var row2 = (IOrderPositionFloat)gridView.GetRow(targetRow + 1);
        var dragRow = (IOrderPositionFloat)gridView.GetRow(sourceRow);

        // No target row means a drop before the first row, which gets the first position minus 1;
        // for example, 1.0 becomes 0.0.
        if (row1 == null)
        {
            var firstRow = (IOrderPositionFloat)gridView.GetRow(0);
            dragRow.OrderPosition = firstRow.OrderPosition - 1d;
        }
        else
        {
            var val1 = row1.OrderPosition;
            if (row2 == null)
            {
                // No row after the target means a drop after the last row, which gets that row's
                // position plus 1.
                dragRow.OrderPosition = val1 + 1d;
            }
            else
            {
                var val2 = row2.OrderPosition;
                // A drop between two rows takes the midpoint of their positions; for example, 2
                // and 3 give 2.5.
                dragRow.OrderPosition = (val1 + val2) / 2d;
            }
        }

        // The new position is stored synchronously before the collection is re-sorted.
        dragRow.StoreOrderPosition(
            new OrderPositionStoreInformation
            {
                PostExecuteCallback = null,
                AsynchronousMode = AsynchronousMode.Synchronous,
                WebProject = MainHost.Instance.Project
            });

        var collection = (ShopArticleOptionValueViewModelCollection)gridControl.DataSource;
        // Re-sorting makes row handles follow the new order before the views refresh.
        collection.SortSimple();

        gridControl.RefreshDataSource();
        gridView.RefreshData();
        gridControl.Refresh();

        // The moved row is found again by its new position and scrolled into view.
        var rowHandle = findRowByOrderPosition(dragRow.OrderPosition);
        gridView.MakeRowVisible(rowHandle);
    }

    private int findRowByOrderPosition(double orderPosition)
    {
        // Returns the first row whose position is within 0.001 of the given one, or 0 when no row
        // matches.
        for (var rowHandle = 0; rowHandle < gridView.RowCount; rowHandle++)
        {
            var row = (IOrderPositionFloat)gridView.GetRow(rowHandle);
            if (Math.Abs(row.OrderPosition - orderPosition) < 0.001)
            {
                return rowHandle;
            }
        }

        return 0;
    }
}
