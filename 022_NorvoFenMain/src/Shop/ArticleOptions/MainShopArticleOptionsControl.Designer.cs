using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Diagnostics;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;
using DevExpress.Utils.Controls;
using DevExpress.XtraBars.Controls;

namespace NorvoFen.Main.Shop.ArticleOptions;

partial class MainShopArticleOptionsControl
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private IContainer components = null;
    private MyBarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private MySimpleButton buttonNew2;
    private MyGridControl gridControl;
    private MyGridView gridView;
    private GridColumn nameGridColumn;
    private GridColumn gridColumn1;
    private BarButtonItem buttonEdit;
    private BarButtonItem buttonDelete;
    private MyPopupMenu contextPopupMenu;
    private MySimpleSvgPictureControl mySimpleSvgPictureControl2;
    private MyToolTipController toolTipController;
    private static readonly Color IndicatorColor = DragAndDropConstants.IndicatorColor;
    private GridHitInfo _downHitInfo = null;
    private MyNormalTablePanel myNormalTablePanel1;
    private const int IndicatorHeight = 4;
    private int _dropTargetRowHandle = -2;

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
        components = new Container();
        var resources = new ComponentResourceManager(typeof(MainShopArticleOptionsControl));
        barManager = new MyBarManager(components);
        barDockControlTop = new BarDockControl();
        barDockControlBottom = new BarDockControl();
        barDockControlLeft = new BarDockControl();
        barDockControlRight = new BarDockControl();
        buttonEdit = new BarButtonItem();
        buttonDelete = new BarButtonItem();
        contextPopupMenu = new MyPopupMenu(components);
        buttonNew2 = new MySimpleButton();
        gridControl = new MyGridControl();
        gridView = new MyGridView();
        nameGridColumn = new GridColumn();
        gridColumn1 = new GridColumn();
        mySimpleSvgPictureControl2 = new MySimpleSvgPictureControl();
        toolTipController = new MyToolTipController(components);
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)barManager).BeginInit();
        ((ISupportInitialize)contextPopupMenu).BeginInit();
        ((ISupportInitialize)gridControl).BeginInit();
        ((ISupportInitialize)gridView).BeginInit();
        ((ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // barManager
        // 
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.Form = this;
        barManager.Items.AddRange([buttonEdit, buttonDelete]);
        barManager.MaxItemId = 18;
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new Point(0, 0);
        barDockControlTop.Manager = barManager;
        barDockControlTop.Size = new Size(432, 0);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new Point(0, 425);
        barDockControlBottom.Manager = barManager;
        barDockControlBottom.Size = new Size(432, 0);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new Point(0, 0);
        barDockControlLeft.Manager = barManager;
        barDockControlLeft.Size = new Size(0, 425);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new Point(432, 0);
        barDockControlRight.Manager = barManager;
        barDockControlRight.Size = new Size(0, 425);
        // 
        // buttonEdit
        // 
        buttonEdit.Caption = "Bearbeiten";
        buttonEdit.Id = 15;
        buttonEdit.Name = "buttonEdit";
        buttonEdit.ItemClick += buttonEdit_ItemClick;
        // 
        // buttonDelete
        // 
        buttonDelete.Caption = "Löschen";
        buttonDelete.Id = 16;
        buttonDelete.Name = "buttonDelete";
        buttonDelete.ItemClick += buttonDelete_ItemClick;
        // 
        // contextPopupMenu
        // 
        contextPopupMenu.LinksPersistInfo.AddRange([
            new LinkPersistInfo(buttonEdit), new LinkPersistInfo(buttonDelete)
        ]);
        contextPopupMenu.Manager = barManager;
        contextPopupMenu.Name = "contextPopupMenu";
        // 
        // buttonNew2
        // 
        buttonNew2.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonNew2.Appearance.Options.UseFont = true;
        buttonNew2.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonNew2.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(buttonNew2, 0);
        buttonNew2.Dock = DockStyle.Fill;
        buttonNew2.ImageOptions.AllowGlyphSkinning = DefaultBoolean.False;
        buttonNew2.ImeMode = ImeMode.NoControl;
        buttonNew2.InternalCaptionOffset = new Point(0, 0);
        buttonNew2.InternalImageOffset = new Point(0, 0);
        buttonNew2.Location = new Point(0, 0);
        buttonNew2.Margin = new Padding(0);
        buttonNew2.MinimumSize = new Size(0, 26);
        buttonNew2.Name = "buttonNew2";
        myNormalTablePanel1.SetRow(buttonNew2, 0);
        buttonNew2.Size = new Size(105, 26);
        buttonNew2.TabIndex = 8;
        buttonNew2.Text = "NEUE OPTION";
        buttonNew2.WantDrawFocusRectangle = true;
        buttonNew2.Click += buttonNew_Click;
        // 
        // gridControl
        // 
        gridControl.AllowDrop = true;
        myNormalTablePanel1.SetColumn(gridControl, 0);
        myNormalTablePanel1.SetColumnSpan(gridControl, 3);
        gridControl.Dock = DockStyle.Fill;
        gridControl.Font = new Font("Segoe UI", 10F);
        gridControl.Location = new Point(0, 38);
        gridControl.MainView = gridView;
        gridControl.Margin = new Padding(0, 12, 0, 0);
        gridControl.Name = "gridControl";
        myNormalTablePanel1.SetRow(gridControl, 1);
        gridControl.Size = new Size(432, 387);
        gridControl.TabIndex = 9;
        gridControl.ViewCollection.AddRange([
            gridView
        ]);
        gridControl.Paint += gridControl_Paint;
        gridControl.DragDrop += gridControl_DragDrop;
        gridControl.DragOver += gridControl_DragOver;
        gridControl.DragLeave += gridControl_DragLeave;
        // 
        // gridView
        // 
        gridView.Appearance.Empty.Font = new Font("Segoe UI", 10F);
        gridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F);
        gridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F);
        gridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F);
        gridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F);
        gridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F);
        gridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F);
        gridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F);
        gridView.Appearance.Row.Font = new Font("Segoe UI", 10F);
        gridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F);
        gridView.Columns.AddRange([
            nameGridColumn,
            gridColumn1
        ]);
        gridView.DetailHeight = 297;
        gridView.EmptyText = "Keine Elemente";
        gridView.FocusRectStyle = DrawFocusRectStyle.None;
        gridView.ForbidGroupRowSelection = true;
        gridView.GridControl = gridControl;
        gridView.GroupFormat = "[#image]{1} {2}";
        gridView.Name = "gridView";
        gridView.OptionsBehavior.AutoExpandAllGroups = true;
        gridView.OptionsBehavior.Editable = false;
        gridView.OptionsCustomization.AllowColumnMoving = false;
        gridView.OptionsCustomization.AllowFilter = false;
        gridView.OptionsCustomization.AllowGroup = false;
        gridView.OptionsCustomization.AllowQuickHideColumns = false;
        gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
        gridView.OptionsSelection.EnableAppearanceHideSelection = false;
        gridView.OptionsSelection.MultiSelect = true;
        gridView.OptionsSelection.UseIndicatorForSelection = false;
        gridView.OptionsView.EnableAppearanceEvenRow = true;
        gridView.OptionsView.EnableAppearanceOddRow = true;
        gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
        gridView.OptionsView.ShowGroupPanel = false;
        gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
        gridView.OptionsView.ShowIndicator = false;
        gridView.OptionsView.ShowVerticalLines = DefaultBoolean.True;
        gridView.WantHotTrack = true;
        gridView.WantHoverMenuIcon = true;
        gridView.NeedShowHoverMenu += articleOptionsGridView_NeedShowHoverMenu;
        gridView.SingleClick += articleOptionsGridView_SingleClick;
        gridView.PopupMenuShowing += articleOptionsGridView_PopupMenuShowing;
        gridView.SelectionChanged += articleOptionsGridView_SelectionChanged;
        gridView.FocusedRowChanged += articleOptionsGridView_FocusedRowChanged;
        gridView.MouseDown += gridView_MouseDown;
        gridView.MouseMove += gridView_MouseMove;
        // 
        // nameGridColumn
        // 
        nameGridColumn.Caption = "Name";
        nameGridColumn.FieldName = "Name";
        nameGridColumn.MinWidth = 17;
        nameGridColumn.Name = "nameGridColumn";
        nameGridColumn.OptionsColumn.AllowMove = false;
        nameGridColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
        nameGridColumn.Visible = true;
        nameGridColumn.VisibleIndex = 0;
        nameGridColumn.Width = 87;
        // 
        // gridColumn1
        // 
        gridColumn1.Caption = "Werte";
        gridColumn1.FieldName = "Values";
        gridColumn1.MinWidth = 17;
        gridColumn1.Name = "gridColumn1";
        gridColumn1.OptionsColumn.AllowMove = false;
        gridColumn1.OptionsColumn.AllowSort = DefaultBoolean.False;
        gridColumn1.Visible = true;
        gridColumn1.VisibleIndex = 1;
        gridColumn1.Width = 175;
        // 
        // mySimpleSvgPictureControl2
        // 
        myNormalTablePanel1.SetColumn(mySimpleSvgPictureControl2, 2);
        mySimpleSvgPictureControl2.Cursor = Cursors.Help;
        mySimpleSvgPictureControl2.Dock = DockStyle.Left;
        mySimpleSvgPictureControl2.Font = new Font("Segoe UI", 10F);
        mySimpleSvgPictureControl2.ImageBackColor = Color.FromArgb(250, 250, 250);
        mySimpleSvgPictureControl2.ImageForeColor = Color.FromArgb(106, 106, 106);
        mySimpleSvgPictureControl2.Location = new Point(418, 4);
        mySimpleSvgPictureControl2.Margin = new Padding(0, 4, 0, 4);
        mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
        myNormalTablePanel1.SetRow(mySimpleSvgPictureControl2, 0);
        mySimpleSvgPictureControl2.Size = new Size(14, 18);
        mySimpleSvgPictureControl2.SvgImage = (SvgImage)resources.GetObject("mySimpleSvgPictureControl2.SvgImage");
        mySimpleSvgPictureControl2.TabIndex = 120;
        mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
        toolTipController.SetToolTip(mySimpleSvgPictureControl2, "Ändern Sie die Optionen-Reihenfolge durch Drag and Drop mit der Maus");
        // 
        // toolTipController
        // 
        toolTipController.AutoPopDelay = 50000;
        toolTipController.InitialDelay = 200;
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.AutoSize = false;
        myNormalTablePanel1.Columns.AddRange([
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 120F), new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F)
        ]);
        myNormalTablePanel1.Controls.Add(buttonNew2);
        myNormalTablePanel1.Controls.Add(gridControl);
        myNormalTablePanel1.Controls.Add(mySimpleSvgPictureControl2);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange([
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F), new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
        ]);
        myNormalTablePanel1.Size = new Size(432, 425);
        myNormalTablePanel1.TabIndex = 125;
        // 
        // MainShopArticleOptionsControl
        // 
        Appearance.BackColor = Color.Transparent;
        Appearance.Font = new Font("Segoe UI", 10F);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(myNormalTablePanel1);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "MainShopArticleOptionsControl";
        Size = new Size(432, 425);
        Load += MainShopArticleOptionsControl_Load;
        ((ISupportInitialize)barManager).EndInit();
        ((ISupportInitialize)contextPopupMenu).EndInit();
        ((ISupportInitialize)gridControl).EndInit();
        ((ISupportInitialize)gridView).EndInit();
        ((ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #region Drag and Drop

    private void gridControl_Paint(object sender, PaintEventArgs e)
    {
        paintForDragAndDrop((GridControl)sender, e.Graphics);
    }

    private void gridView_MouseDown(object sender, MouseEventArgs e)
    {
        var gView = (GridView)sender;

        _downHitInfo = null;

        GridHitInfo hitInfo = gView.CalcHitInfo(new Point(e.X, e.Y));

        if (ModifierKeys == Keys.None && e.Button == MouseButtons.Left && hitInfo.InRow &&
            hitInfo.RowHandle != GridControl.NewItemRowHandle)
        {
            _downHitInfo = hitInfo;
        }
    }

    private void gridView_MouseMove(object sender, MouseEventArgs e)
    {
        var gView = (GridView)sender;

        if (e.Button == MouseButtons.Left && _downHitInfo != null)
        {
            Size dragSize = SystemInformation.DragSize;

            var dragRect = new Rectangle(
                new Point(_downHitInfo.HitPoint.X - (dragSize.Width / 2),
                    _downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

            if (!dragRect.Contains(new Point(e.X, e.Y)))
            {
                gView.GridControl.DoDragDrop(_downHitInfo,
                    DragDropEffects.All);

                _downHitInfo = null;
            }
        }
    }

    private void gridControl_DragOver(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(typeof(GridHitInfo)))
        {
            var sourceHitInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;

            if (sourceHitInfo == null)
            {
                return;
            }

            var grid = (GridControl)sender;
            var gView = (GridView)grid.MainView;

            Point pos = grid.PointToClient(new Point(e.X, e.Y));
            GridHitInfo hitInfo = gView.CalcHitInfo(pos);

            Trace.TraceInformation("[DRAGDROP] Hit test: „{0}“.", hitInfo.HitTest);

            int targetRowHandle;

            switch (hitInfo.HitTest)
            {
                case GridHitTest.Column:
                case GridHitTest.ColumnPanel:
                    targetRowHandle = -1;
                    break;

                default:
                    targetRowHandle = hitInfo.HitTest == GridHitTest.EmptyRow
                        ? gView.DataRowCount
                        : hitInfo.RowHandle;
                    break;
            }

            dropTargetRowHandle = targetRowHandle;

            e.Effect = ((hitInfo.InRow || dropTargetRowHandle == -1) &&
                        hitInfo.RowHandle != sourceHitInfo.RowHandle &&
                        hitInfo.RowHandle != GridControl.NewItemRowHandle)
                ? DragDropEffects.Move
                : DragDropEffects.None;
        }
    }

    private void gridControl_DragDrop(object sender, DragEventArgs e)
    {
        dropTargetRowHandle = -2;

        var grid = (GridControl)sender;
        var gView = (GridView)grid.MainView;

        var sourceHitInfo = (GridHitInfo)e.Data.GetData(typeof(GridHitInfo));
        Point pos = grid.PointToClient(new Point(e.X, e.Y));
        GridHitInfo targetHitInfo = gView.CalcHitInfo(pos);

        int sourceRow = sourceHitInfo.RowHandle;
        int targetRow = targetHitInfo.RowHandle;

        moveRow(sourceRow, targetRow);
    }

    private void gridControl_DragLeave(object sender, EventArgs e)
    {
        dropTargetRowHandle = -2;
    }

    #endregion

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
        if (dropTargetRowHandle <= -2)
        {
            return;
        }

        var gView = (GridView)grid.MainView;
        bool isLastRowPosition = dropTargetRowHandle >= gView.DataRowCount - 1;
        var viewInfo = (GridViewInfo)gView.GetViewInfo();
        GridRowInfo rowInfo = viewInfo.GetGridRowInfo(isLastRowPosition
            ? dropTargetRowHandle
            : dropTargetRowHandle + 1);

        if (rowInfo == null)
        {
            return;
        }

        Point firstPoint;
        Point secondPoint;

        if (isLastRowPosition)
        {
            firstPoint = new Point(rowInfo.Bounds.Left, rowInfo.Bounds.Bottom - 1);
            secondPoint = new Point(rowInfo.Bounds.Right, rowInfo.Bounds.Bottom - 1);
        }
        else
        {
            firstPoint = new Point(rowInfo.Bounds.Left, rowInfo.Bounds.Top - 1);
            secondPoint = new Point(rowInfo.Bounds.Right, rowInfo.Bounds.Top - 1);
        }

        using (var p = new Pen(IndicatorColor, IndicatorHeight))
        {
            graphics.DrawLine(p, firstPoint, secondPoint);
        }
    }

    private void moveRow(int sourceRow, int targetRow)
    {
        if (sourceRow == targetRow || sourceRow == targetRow + 1)
        {
            return;
        }

        var atTarget = (IOrderPositionFloat)gridView.GetRow(targetRow);
        var atNextOfTarget = (IOrderPositionFloat)gridView.GetRow(targetRow + 1);
        var sourceOptionViewModel = (IOrderPositionFloat)gridView.GetRow(sourceRow);

        if (atTarget == null)
        {
            var first = (IOrderPositionFloat)gridView.GetRow(0);
            double dAtFirst = first.OrderPosition;
            sourceOptionViewModel.OrderPosition = dAtFirst - 1;
        }
        else
        {
            double dAtTarget = atTarget.OrderPosition;

            if (atNextOfTarget == null)
            {
                sourceOptionViewModel.OrderPosition = dAtTarget + 1;
            }
            else
            {
                double dAtNextOfTarget = atNextOfTarget.OrderPosition;
                sourceOptionViewModel.OrderPosition = (dAtTarget + dAtNextOfTarget) / 2;
            }
        }

        sourceOptionViewModel.StoreOrderPosition(new OrderPositionStoreInformation
        {
            PostExecuteCallback = null,
            AsynchronousMode = AsynchronousMode.Synchronous,
            WebProject = MainHost.Instance.Project
        });

        // laden + sortieren erzwingen, weil per Binding geladen wird und somit
        // die gescrollte Liste (in der Grid-Control-Datasource) nicht aktuell ist
        ((ShopArticleOptionViewModelCollection)gridControl.DataSource).SortSimple();
        gridControl.RefreshDataSource();
        gridView.RefreshData();
        gridControl.Refresh();

        // scrolle zum Element
        int row = findRowByOrderPosition(sourceOptionViewModel.OrderPosition);
        gridView.MakeRowVisible(row);
    }

    private int findRowByOrderPosition(double orderPosition)
    {
        for (int i = 0; i < gridView.RowCount; i++)
        {
            var optionViewModel = (IOrderPositionFloat)gridView.GetRow(i);

            if (System.Math.Abs(optionViewModel.OrderPosition - orderPosition) < 0.001)
            {
                return i;
            }
        }

        return 0;
    }

    private void resetDragAndDrop()
    {
        _downHitInfo = null;
        _dropTargetRowHandle = -2;
    }
}
