/*
 * Edits one tabular-data field of an article in a DevExpress grid, reading its columns, rows and
 * cells from a shared string-object dictionary through TabularDataController and writing them back
 * there. SetInformation stores the dictionary, field name and article, seeds style defaults for
 * unsaved articles, then builds the columns and a binding list of RowWrapper rows. GetInformation
 * writes the rows back in Index order and, when given a different dictionary, copies the field's
 * keys into it. The configuration dialog, clipboard paste, add and delete buttons and
 * drag-and-drop all change the grid's data; drag-and-drop reorders rows by giving the moved row an
 * OrderPosition between its new neighbours. SetInformation must run before GetInformation or any
 * button handler, because those read the stored fields with the null-forgiving operator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Data;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Html;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Editors;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using ZetaAsync;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;

/// <summary>
/// Skinned user control holding the grid plus a footer row of buttons; one instance edits one field
/// of one article at a time.
/// </summary>
public class TabularDataControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// In the designer only the layout is built; the grid view's own setup runs only at runtime.
    /// </summary>
    public TabularDataControl()
    {
        InitializeComponent();
        
        if (DesignModeHelper.IsDesignMode) return;
        
        gridView.Init();
    }
    
    public event EventHandler<NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlValueChangedEventArgs>? EditControlValueChanged;
    public event EventHandler<NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlValueChangedEventArgs>? EditControlLiveValueChanged;

    /// <summary>
    /// Shared editing state set by SetInformation and read by every rebuild, paste, configuration
    /// and write-back path.
    /// </summary>
    NorvoFen.CommonInterfaces.StringObjectDictionary? _values;
    string? _fieldName;
    WebArticle? _article;

    System.ComponentModel.IContainer? components;
    NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonMoveRowDown = null!;
    NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonMoveRowUp = null!;
    NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonDeleteRow = null!;
    NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonAddRow = null!;
    NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl gridControl = null!;
    NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView gridView = null!;
    NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonConfiguration = null!;
    NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonPaste = null!;
    NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1 = null!;

    /// <summary>
    /// Serializes the grid's current rows into the stored dictionary, then mirrors the field's keys
    /// into the caller's dictionary. The cells always go to the stored _values and _fieldName, and
    /// the arguments are only used for the final copy.
    /// </summary>
    public void GetInformation(NorvoFen.CommonInterfaces.StringObjectDictionary values, string fieldName)
    {
        // Expects the data source to be the BindingList<RowWrapper> set by buildGrid or
        // buttonPaste_Click; any other type makes this cast throw.
        BindingList<RowWrapper> ds = (BindingList<RowWrapper>) gridControl.DataSource;
        List<RowWrapper> rows1 = ds.ToList();
        // Orders by each wrapper's Index rather than by the grid's visible order, so a sort the
        // user applied on screen does not change the stored row order.
        rows1.Sort((x,y) => x.Index.CompareTo(y.Index));
        
        // Writes one blank row model per wrapper first, so the stored row list has the right
        // length before the cells are written by position.
        TabularDataController.PutTabularDataRows(_values!, _fieldName!, rows1.Select(_ => new TabularDataRowModel()));

        // Write back the cells in their current order
        int visIx = 0;
        foreach (var row in rows1)
        {
            // Positions are renumbered from 0 without gaps; rows with Index 5, 2 and 9 are written
            // at positions 0, 1 and 2 in the order 2, 5, 9.
            TabularDataController.PutTabularDataCells(_values!, _fieldName!, row.RowCells, visIx);
            visIx++;
        }

        // Write back all into the external values model
        if (!ReferenceEquals(_values, values))
        {
            // Copies the keys into an array first, so the loop does not enumerate the dictionary's
            // live key collection while values are being read.
            string[] keys = _values!.Keys.ToArray();

            // Only keys for which Matters returns true for this field are copied; keys of other
            // fields in the target dictionary stay untouched.
            foreach (string key in keys)
                if (TabularDataController.Matters(fieldName, key))
                {
                    object o = _values[ key ];
                    values[ key ] = o;
                }
        }
    }

    /// <summary>
    /// Binds the control to a dictionary, field and article, then rebuilds the grid from the
    /// dictionary's current contents.
    /// </summary>
    public void SetInformation(NorvoFen.CommonInterfaces.StringObjectDictionary values, string fieldName, WebArticle article)
    {
        _values = values;
        _fieldName = fieldName;
        _article = article;

        // New articles start with the defaults of their article style
        if (_article?.ID <= 0)
        {
            // This branch runs only for an article whose ID is zero or negative; a null article
            // makes the lifted comparison false, so nothing is seeded. The defaults come from the
            // style field definition whose name matches the field name, ignoring case.
            IEnumerable<StyleDefault>? defaults = _article.ArticleStyle?.FieldDefinitions?.GetAllFlat()
                ?.FirstOrDefault(fd => fd.Name.EqualsNoCase(_fieldName))?.Defaults;
            // Without a matching definition or defaults, an empty sequence is passed on, so
            // GetTabularDataDefaults still gets called.
            defaults ??= Array.Empty<StyleDefault>();

            // Whatever GetTabularDataDefaults returns, possibly null, is stored first; the columns
            // are written once more only when the defaults carry at least one.
            TabularDataModel? data = TabularDataController.GetTabularDataDefaults(defaults);
            TabularDataController.PutTabularData(_values, _fieldName, data);
            TabularDataColumnModel[]? defaultCols = data?.Columns;
            if (defaultCols != null && defaultCols.Length > 0)
                TabularDataController.PutTabularDataColumns(_values, _fieldName, data!.Columns);
        }

        // The grid is built before UI updating so that the button states see the new columns and
        // rows.
        buildGrid();
        PerformUpdateUI();

        // Hide the configuration button when the style allows no customizing at all
        WebStyleFieldDefinitionTabularData? definition = (WebStyleFieldDefinitionTabularData?) article?.ArticleStyle?.FieldDefinitions?.GetAllFlat()
            ?.FirstOrDefault(fd => fd.Name.EqualsNoCase(fieldName));
        // The button is hidden only when a matching definition exists and turns off all three
        // editors; with no matching definition it keeps its visibility. A matching definition of
        // another type makes the cast throw.
        if (definition != null && 
            !definition.ColumnStructureEditorVisible && 
            !definition.TableStylesEditorVisible && 
            !definition.TableHtmlAttributesEditorVisible)
            buttonConfiguration.Visible = false;
    }

    /// <summary>
    /// Full rebuild in a fixed order: clear the drag state, recreate the columns (this also
    /// detaches the old data source), bind fresh rows, then show or hide the placeholder for an
    /// empty structure.
    /// </summary>
    void buildGrid()
    {
        resetDragAndDrop();
        
        doBuildGrid();

        gridControl.DataSource = createDataSource();
        
        showHideEmptyPlaceholder();
    }

    /// <summary>
    /// With zero stored columns, an overlay is docked over the whole control; it is created once,
    /// found again by its exact type, and only hidden later, never removed.
    /// </summary>
    void showHideEmptyPlaceholder()
    {
        TabularDataColumnModel[] cols = TabularDataController.GetTabularDataColumns(_values!, _fieldName!);
        if (cols.Length == 0)
        {
            TabularDataEmptyControl? empty =
                (TabularDataEmptyControl?) Controls.Cast<Control?>().FirstOrDefault(c => c.GetType() == typeof(TabularDataEmptyControl));
            if (empty == null)
            {
                empty = new TabularDataEmptyControl()
                {
                    Dock = DockStyle.Fill,
                };
                // Clicking the overlay's link opens the same configuration dialog as the footer
                // button; the handler reads neither argument.
                empty.LinkClicked += (_, _) => buttonConfiguration_Click(null, null!);
                Controls.Add(empty);
            }

            empty.Visible = true;
            empty.BringToFront();
        }
        else
        {
            TabularDataEmptyControl? empty =
                (TabularDataEmptyControl?) Controls.Cast<Control?>().FirstOrDefault(c => c.GetType() == typeof(TabularDataEmptyControl));
            if (empty != null)
                empty!.Visible = false;
        }
    }

    /// <summary>
    /// Clears editors, columns and sorting before re-adding them, so repeated rebuilds do not pile
    /// up repository items.
    /// </summary>
    void doBuildGrid()
    {
        gridControl.RepositoryItems.Clear();
        gridView.Columns.Clear();
        
        gridView.SortInfo.ClearSorting();
        gridView.SortInfo.Clear();
        gridControl.DataSource = null;

        // The hidden Index column is always added first and takes absolute index 0, so data
        // columns start at 1; DoUpdateUI, buttonAddRow_Click and gridView_CustomColumnSort depend
        // on that offset.
        gridView.Columns.Add(createInvisibleSortColumn());
        
        TabularDataColumnModel[] cols = TabularDataController.GetTabularDataColumns(_values!, _fieldName!);
        // Too many columns throws after the hidden column has been added but before any data
        // column.
        if (cols.Length > MaxCols)
            throw new NorvoFen.Main.App.ZpMainException(String.Format(Resources.MaxCols, MaxCols));
            
        int i = 0;
        foreach (TabularDataColumnModel col in cols)
        {
            // Each data column is bound by position as C0, C1 and so on, while its visible order
            // comes from the model's own Index.
            GridColumn column = doCreateColumn(col, i);
            gridView.Columns.Add(column);
            i++;
        }
    }

    /// <summary>
    /// Renumbers OrderPosition to 0, 1, 2 and so on in the order the view currently shows; rows
    /// displayed as B, A, C get 0, 1 and 2, so later midpoint moves start again from whole numbers.
    /// </summary>
    void applyVisualSortOrderToData()
    {
        // Take current visual order and stamp integer positions starting from 0
        for (int i = 0; i < gridView.DataRowCount; i++)
        {
            IOrderPositionFloat row = (IOrderPositionFloat) gridView.GetRow(i);
            row.OrderPosition = i;
        }
    }
    
    /// <summary>
    /// Upper bound on data columns, checked in doBuildGrid; the hidden Index column does not count.
    /// </summary>
    public const int MaxCols = 100;
    /// <summary>
    /// Not visible, but it is the view's only sort key, ascending by each row object's Index
    /// property.
    /// </summary>
    static GridColumn createInvisibleSortColumn()
    {
        // Create an invisible column for sorting that persists Index order
        return new DevExpress.XtraGrid.Columns.GridColumn
        {
            Caption = "Index",
            FieldName = "Index",
            Visible = false,
            VisibleIndex = -1,
            SortOrder = ColumnSortOrder.Ascending,
            SortIndex = 0,
            SortMode = ColumnSortMode.Default
        };
    }
    /// <summary>
    /// Builds a bound column and chooses its in-place editor from the model's real type; the model
    /// is kept in Tag for gridView_CustomColumnSort.
    /// </summary>
    GridColumn doCreateColumn(TabularDataColumnModel col, int index)
    {
        GridColumn column = new()
        {
            Caption = col.Name,
            FieldName = "C" + index,
            Visible = true,
            VisibleIndex = col.Index,
            Tag = col
        };
        column.OptionsColumn.AllowSort = DefaultBoolean.True;
        column.AppearanceCell.Font = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        column.AppearanceHeader.Font = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        
        TabularDataColumnType type = col.GetRealType();
        switch (type)
        {
            case TabularDataColumnType.Text:
                if (col.MultiLine)
                {
                    RepositoryItemMemoEdit edit = new()
                    {
                        AutoHeight = true
                    };
                    gridControl.RepositoryItems.Add(edit);
                    column.ColumnEdit = edit;

                    // A single multi-line text column switches automatic row height on for the
                    // whole view, not just for that column.
                    gridView.OptionsView.RowAutoHeight = true;
                }
                else
                {
                    RepositoryItemTextEdit edit = new()
                    {
                        AutoHeight = true
                    };
                    gridControl.RepositoryItems.Add(edit);
                    column.ColumnEdit = edit;
                }
                break;
            case TabularDataColumnType.PositiveNumber:
                // Whole numbers only, because the spin editor is set to non-float values.
                RepositoryItemSpinEdit spin = new()
                {
                    AutoHeight = true,
                    IsFloatValue = false
                };
                gridControl.RepositoryItems.Add(spin);
                column.ColumnEdit = spin;
                break;
            
            case TabularDataColumnType.List:
                RepositoryItemComboBox comboBox = new()
                {
                    AutoHeight = true,
                    TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor,
                    DropDownRows = 20
                };
                // The drop-down offers only the configured list values; with the text editor
                // disabled, the user cannot type other values.
                comboBox.Items.AddRange(col.GetListValues().Cast<object>().ToArray());
                gridControl.RepositoryItems.Add(comboBox);
                column.ColumnEdit = comboBox;
                break;
            
            case TabularDataColumnType.Date:
                // Dates use one fixed dd.MM.yyyy pattern with German culture for display, editing
                // and the input mask alike; the name gets clock ticks so that repeated rebuilds
                // produce distinct names.
                var repositoryItemDateEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.RepositoryItemMyDateEdit();
                repositoryItemDateEdit.AutoHeight = false;
                repositoryItemDateEdit.Name = "riDate" + DateTime.Now.Ticks;
                var riDate = repositoryItemDateEdit;
                column.DisplayFormat.FormatType = FormatType.DateTime;
                column.DisplayFormat.FormatString = "dd.MM.yyyy";
                column.DisplayFormat.Format = new CultureInfo("de-DE");
                riDate.DisplayFormat.FormatType = FormatType.DateTime;
                riDate.DisplayFormat.FormatString = "dd.MM.yyyy";
                riDate.DisplayFormat.Format = new CultureInfo("de-DE");
                riDate.EditFormat.FormatType = FormatType.DateTime;
                riDate.EditFormat.FormatString = "dd.MM.yyyy";
                riDate.EditFormat.Format = new CultureInfo("de-DE");
                riDate.EditMask = "dd.MM.yyyy";
                riDate.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
                riDate.Mask.EditMask = "dd.MM.yyyy";
                riDate.Mask.UseMaskAsDisplayFormat = true;
                
                gridControl.RepositoryItems.Add(riDate);
                column.ColumnEdit = riDate;
                break;
            
            case TabularDataColumnType.Wysiwyg:
                // HTML cells are edited in a dialog-based editor; its name is made unique with
                // clock ticks, like the date editor's.
                var wysiwyg = new RepositoryItemWysiwygInDialogEdit {
                    Name = "riWysiwyg" + DateTime.Now.Ticks
                };
                gridControl.RepositoryItems.Add(wysiwyg);
                column.ColumnEdit = wysiwyg;
                break;
            
            default:
                // A column type not handled above stops the build with an exception.
                throw new ArgumentOutOfRangeException();
        }

        return column;
    }
    
    /// <summary>
    /// Creates one RowWrapper per stored row, passing the column models, that row's cells and its
    /// zero-based position.
    /// </summary>
    IBindingList createDataSource()
    {
        TabularDataRowModel[] rows = TabularDataController.GetTabularDataRows(_values!, _fieldName!);
        TabularDataColumnModel[] cols = TabularDataController.GetTabularDataColumns(_values!, _fieldName!);
        
        TabularDataBindingList ret = new(cols)
        {
            AllowEdit = true,
            AllowNew = true,
            AllowRemove = true,
            RaiseListChangedEvents = true
        };
        ret.AddingNew += allCells_AddingNew;
        ret.ListChanged += allCells_ListChanged;

        for (int i = 0; i < rows.Length; i++)
        {
            TabularDataCellModel[] cells = TabularDataController.GetTabularDataCells(_values!, _fieldName!, i);
            RowWrapper wrap = new(cols, cells, i);
            ret.Add(wrap);
        }

        return ret;
    }
    
    void allCells_ListChanged(object? sender, ListChangedEventArgs e)
    {
    }

    void allCells_AddingNew(object? sender, AddingNewEventArgs e)
    {
    }

    /// <summary>
    /// A freshly added row gets the current clock ticks as its OrderPosition, far above the 0 to
    /// n-1 values stamped by applyVisualSortOrderToData.
    /// </summary>
    void gridView_InitNewRow(object? sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
    {
        IOrderPositionFloat row = (IOrderPositionFloat) gridView.GetRow(e.RowHandle);
        row.OrderPosition = DateTime.Now.Ticks;
    }

    /// <summary>
    /// Adding needs at least one data column besides the hidden Index column; the move buttons also
    /// need a selection and a focused row that can still move, so row 0 cannot move up and the last
    /// data row cannot move down.
    /// </summary>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            buttonAddRow.Enabled = gridView.Columns.Count > 1;
            buttonDeleteRow.Enabled = gridView.SelectedRowsCount > 0;
            buttonMoveRowUp.Enabled = buttonAddRow.Enabled && buttonDeleteRow.Enabled && gridView.FocusedRowHandle > 0;
            buttonMoveRowDown.Enabled = buttonAddRow.Enabled && buttonDeleteRow.Enabled && gridView.FocusedRowHandle < gridView.DataRowCount - 1;
        }
    }
    
    /// <summary>
    /// Shown only when the grid has columns and the clipboard currently holds tabular data;
    /// re-checked on load and whenever the application is activated.
    /// </summary>
    void updatePasteButton()
    {
        buttonPaste.Visible = gridView.Columns.Count > 0 && TabularDataFromClipboardFetcher.IsTabularDataOnClipboard;
    }
    
    /// <summary>
    /// Focuses the grid, adds a row, focuses the first data column (index 1, after the hidden Index
    /// column) and opens its editor straight away.
    /// </summary>
    void buttonAddRow_Click(object? sender, EventArgs e)
    {
        gridView.GridControl.Select();
        gridView.GridControl.Focus();
        gridView.AddNewRow();
        gridView.GridControl.Focus();
        gridView.FocusedRowHandle = gridView.RowCount;
        gridView.FocusedColumn = gridView.Columns[1];
        gridView.ShowEditor();
    }

    /// <summary>
    /// Deletes only the first selected row, even when several are selected; the button is disabled
    /// while nothing is selected.
    /// </summary>
    void buttonDeleteRow_Click(object? sender, EventArgs e)
    {
        gridControl.Focus();
        gridView.DeleteRow(gridView.GetSelectedRows()[0]);
    }
    
    /// <summary>
    /// Width in pixels of the pen that draws the drop indicator line.
    /// </summary>
    const int IndicatorHeight = 4;
    static readonly Color IndicatorColor = DragAndDropConstants.IndicatorColor;

    void gridControl_Paint(object? sender, PaintEventArgs e)
    {
        // Drawing happens after the grid's own paint, so the indicator lies on top of the rows.
        paintForDragAndDrop((GridControl)sender!, e.Graphics);
    }

    /// <summary>
    /// Focus and selection changes all lead back to DoUpdateUI to refresh the footer buttons.
    /// </summary>
    void gridView_FocusedColumnChanged(object? sender, FocusedColumnChangedEventArgs e)
    {
        PerformUpdateUI();
    }

    void gridView_FocusedRowChanged(object? sender, FocusedRowChangedEventArgs e)
    {
        PerformUpdateUI();
    }

    void gridView_SelectionChanged(object? sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        PerformUpdateUI();
    }

    /// <summary>
    /// The clipboard may have changed while another application was active, so the paste button is
    /// re-evaluated on activation only.
    /// </summary>
    void currentActivateApp(object? sender, ActivateAppEventArgs args)
    {
        if (args.Activated)
        {
            updatePasteButton();
        }
    }

    /// <summary>
    /// Runtime only: subscribes to activation notifications, then sets the initial button states.
    /// </summary>
    void TabularDataControl_Load(object? sender, EventArgs e)
    {
        if (DesignModeHelper.IsDesignMode) return;
        
        MainHost.Instance.ActivateApp.Add(currentActivateApp, true);
        PerformUpdateUI();
        updatePasteButton();
    }

    void gridView_InvalidRowException(object? sender, InvalidRowExceptionEventArgs e)
    {
        // Suppresses the grid's own error display for a row that fails validation.
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    void gridView_CustomDrawColumnHeader(object? sender, ColumnHeaderCustomDrawEventArgs e)
    {
        // Forces every header to draw in its normal state, so headers do not show hover or pressed
        // looks.
        e.Info.State = ObjectState.Normal;
    }

    /// <summary>
    /// Appends every clipboard row to the end of the current list. The cell count per row is the
    /// smaller of the grid's column count (which includes the hidden Index column) and the
    /// clipboard's; with three data columns (four grid columns) and a five-column clipboard table,
    /// each row gets four cells. Nothing happens if no table can be read.
    /// </summary>
    void buttonPaste_Click(object? sender, EventArgs e)
    {
        using var wc = new WaitCursor(this);
        if (TabularDataFromClipboardFetcher.GetTabularDataFromClipboard() is not { } dt)
            return;
            
        BindingList<RowWrapper> existing = (BindingList<RowWrapper>) gridControl.DataSource;
        TabularDataColumnModel[] cols = TabularDataController.GetTabularDataColumns(_values!, _fieldName!);
                          
        foreach (DataRow dr in dt.AsEnumerable())
        {
            List<TabularDataCellModel> cells = new();
            for (int colIx = 0; colIx < Math.Min(gridView.Columns.Count, dt.Columns.Count); colIx++)
            {
                TabularDataCellModel v = colIx < dr.Table.Columns.Count
                    ? new()
                    {
                        Value = DBHelper.ReadFieldString(dr[ colIx ])
                    }
                    : new TabularDataCellModel();
                cells.Add(v);
            }
            // The new wrapper's position is the current count, so pasted rows follow the existing
            // ones in order.
            RowWrapper wrap = new(cols, cells.ToArray(), existing.Count);
            existing.Add(wrap);
        }

        gridControl.DataSource = existing;
        gridView.RefreshData();
        PerformUpdateUI();
    }

    /// <summary>
    /// Opens the configuration dialog on the stored state. When the structure changed, the grid's
    /// edits are first written into the dictionary so the dialog's write-back starts from them; the
    /// grid is rebuilt after the dialog writes so it shows the new columns. Without a structure
    /// change the dialog still writes, but the grid is not rebuilt.
    /// </summary>
    void buttonConfiguration_Click(object? sender, EventArgs e)
    {
        using TabularConfigurationForm form = new();
        form.SetInformation(_values!, _fieldName!, _article!);
        if (form.ShowDialog(this) == DialogResult.OK)
        {
            bool cols = form.HasChangedStructure;
            if (cols)
            {
                GetInformation(_values!, _fieldName!);
                buildGrid();
            }
            
            form.GetInformation(_values!, _fieldName!);

            if (cols)
            {
                buildGrid();
                PerformUpdateUI();
            }
        }
    }

    /// <summary>
    /// After any sort or row commit, positions are renumbered to match what is on screen, so the
    /// midpoint arithmetic in moveRow works on the current order.
    /// </summary>
    void gridView_EndSorting(object? sender, EventArgs e)
    {
        applyVisualSortOrderToData();
    }
    
    void gridView_RowUpdated(object? sender, RowObjectEventArgs e)
    {
        applyVisualSortOrderToData();
    }
    
    /// <summary>
    /// Only HTML columns get special handling and compare by plain text; every other column keeps
    /// the grid's default comparison. Cells are indexed by AbsoluteIndex minus one because of the
    /// hidden Index column.
    /// </summary>
    void gridView_CustomColumnSort(object? sender, CustomColumnSortEventArgs e)
    {
        TabularDataColumnModel m = (TabularDataColumnModel)e.Column.Tag;
        if (m.GetRealType() == TabularDataColumnType.Wysiwyg)
        {
            RowWrapper row1 = (RowWrapper)e.RowObject1;
            RowWrapper row2 = (RowWrapper)e.RowObject2;
            TabularDataCellModel cell1 = row1.RowCells[ e.Column.AbsoluteIndex - 1 ];
            TabularDataCellModel cell2 = row2.RowCells[ e.Column.AbsoluteIndex - 1 ];
            e.Result = compareHtml(cell1.Value?.ToString(), cell2.Value?.ToString());
            e.Handled = true;
        }
    }

    /// <summary>
    /// Blank values sort first and compare equal to each other; otherwise HTML is reduced to plain
    /// text and compared ordinally, ignoring case. "" against "&lt;b&gt;x&lt;/b&gt;" gives -1, and
    /// "&lt;p&gt;B&lt;/p&gt;" against "&lt;i&gt;a&lt;/i&gt;" compares "B" with "a", which gives a
    /// positive result.
    /// </summary>
    static int compareHtml(string? v1, string? v2)
    {
        bool isNullOrWhiteSpace1 = string.IsNullOrWhiteSpace(v1);
        bool isNullOrWhiteSpace2 = string.IsNullOrWhiteSpace(v2);

        if (isNullOrWhiteSpace1)
        {
            if (isNullOrWhiteSpace2) return 0;
            return -1;
        }

        if (isNullOrWhiteSpace2) return 1;
        return String.Compare(ProducerHtmlHelper.ConvertHtmlToPlainText(v1), ProducerHtmlHelper.ConvertHtmlToPlainText(v2), StringComparison.OrdinalIgnoreCase);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

	#region Component Designer generated code

    /// <summary>
    /// Designer layout: the grid fills row 0 across all eight table-panel columns, and the buttons
    /// sit in row 1. The move-up and move-down buttons start hidden and have no click handlers;
    /// drag-and-drop and the mouse handlers are wired here as well.
    /// </summary>
    void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabularDataControl));
            this.buttonMoveRowDown = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.buttonMoveRowUp = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.buttonDeleteRow = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.buttonAddRow = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.gridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.gridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.buttonConfiguration = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.buttonPaste = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonMoveRowDown
            // 
            this.buttonMoveRowDown.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonMoveRowDown.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonMoveRowDown, 5);
            this.buttonMoveRowDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMoveRowDown.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonMoveRowDown.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.buttonMoveRowDown.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonMoveRowDown.ImageOptions.SvgImage")));
            this.buttonMoveRowDown.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonMoveRowDown.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonMoveRowDown.Location = new System.Drawing.Point(144, 124);
            this.buttonMoveRowDown.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonMoveRowDown.Name = "buttonMoveRowDown";
            this.myNormalTablePanel1.SetRow(this.buttonMoveRowDown, 1);
            this.buttonMoveRowDown.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonMoveRowDown.Size = new System.Drawing.Size(26, 26);
            this.buttonMoveRowDown.TabIndex = 5;
            this.buttonMoveRowDown.TabStop = false;
            this.buttonMoveRowDown.ToolTip = "Zeile nach unten";
            this.buttonMoveRowDown.Visible = false;
            // 
            // buttonMoveRowUp
            // 
            this.buttonMoveRowUp.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonMoveRowUp.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonMoveRowUp, 4);
            this.buttonMoveRowUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMoveRowUp.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonMoveRowUp.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.buttonMoveRowUp.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonMoveRowUp.ImageOptions.SvgImage")));
            this.buttonMoveRowUp.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonMoveRowUp.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonMoveRowUp.Location = new System.Drawing.Point(113, 124);
            this.buttonMoveRowUp.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonMoveRowUp.Name = "buttonMoveRowUp";
            this.myNormalTablePanel1.SetRow(this.buttonMoveRowUp, 1);
            this.buttonMoveRowUp.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonMoveRowUp.Size = new System.Drawing.Size(26, 26);
            this.buttonMoveRowUp.TabIndex = 4;
            this.buttonMoveRowUp.TabStop = false;
            this.buttonMoveRowUp.ToolTip = "Zeile nach oben";
            this.buttonMoveRowUp.Visible = false;
            // 
            // buttonDeleteRow
            // 
            this.buttonDeleteRow.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonDeleteRow.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonDeleteRow, 1);
            this.buttonDeleteRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDeleteRow.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonDeleteRow.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.buttonDeleteRow.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonDeleteRow.ImageOptions.SvgImage")));
            this.buttonDeleteRow.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonDeleteRow.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonDeleteRow.Location = new System.Drawing.Point(31, 124);
            this.buttonDeleteRow.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonDeleteRow.Name = "buttonDeleteRow";
            this.myNormalTablePanel1.SetRow(this.buttonDeleteRow, 1);
            this.buttonDeleteRow.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonDeleteRow.Size = new System.Drawing.Size(26, 26);
            this.buttonDeleteRow.TabIndex = 2;
            this.buttonDeleteRow.TabStop = false;
            this.buttonDeleteRow.ToolTip = "Zeile löschen";
            this.buttonDeleteRow.Click += new System.EventHandler(this.buttonDeleteRow_Click);
            // 
            // buttonAddRow
            // 
            this.buttonAddRow.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonAddRow.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonAddRow, 0);
            this.buttonAddRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAddRow.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonAddRow.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.buttonAddRow.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonAddRow.ImageOptions.SvgImage")));
            this.buttonAddRow.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonAddRow.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonAddRow.Location = new System.Drawing.Point(0, 124);
            this.buttonAddRow.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonAddRow.Name = "buttonAddRow";
            this.myNormalTablePanel1.SetRow(this.buttonAddRow, 1);
            this.buttonAddRow.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonAddRow.Size = new System.Drawing.Size(26, 26);
            this.buttonAddRow.TabIndex = 1;
            this.buttonAddRow.TabStop = false;
            this.buttonAddRow.ToolTip = "Neue Zeile";
            this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
            // 
            // gridControl
            // 
            this.gridControl.AllowDrop = true;
            this.myNormalTablePanel1.SetColumn(this.gridControl, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.gridControl, 8);
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.gridControl.Name = "gridControl";
            this.myNormalTablePanel1.SetRow(this.gridControl, 0);
            this.gridControl.Size = new System.Drawing.Size(543, 117);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.Paint += new System.Windows.Forms.PaintEventHandler(this.gridControl_Paint);
            this.gridControl.DragDrop += gridControl_DragDrop;
            this.gridControl.DragOver += gridControl_DragOver;
            this.gridControl.DragLeave += gridControl_DragLeave;
            // 
            // gridView
            // 
            this.gridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridView.EmptyText = "Keine Elemente";
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.GroupFormat = "[#image]{1} {2}";
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView.OptionsBehavior.AutoPopulateColumns = false;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowColumnResizing = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsDetail.EnableMasterViewMode = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridView_CustomDrawColumnHeader);
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_SelectionChanged);
            this.gridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView_InitNewRow);
            this.gridView.EndSorting += new System.EventHandler(this.gridView_EndSorting);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridView_FocusedColumnChanged);
            this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridView_InvalidRowException);
            this.gridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridView_RowUpdated);
            this.gridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridView_CustomColumnSort);
            this.gridView.MouseDown += gridView_MouseDown;
            this.gridView.MouseMove += gridView_MouseMove;
            // 
            // buttonConfiguration
            // 
            this.buttonConfiguration.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonConfiguration.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonConfiguration, 7);
            this.buttonConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonConfiguration.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonConfiguration.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.buttonConfiguration.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonConfiguration.ImageOptions.SvgImage")));
            this.buttonConfiguration.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonConfiguration.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonConfiguration.Location = new System.Drawing.Point(517, 124);
            this.buttonConfiguration.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.buttonConfiguration.Name = "buttonConfiguration";
            this.myNormalTablePanel1.SetRow(this.buttonConfiguration, 1);
            this.buttonConfiguration.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonConfiguration.Size = new System.Drawing.Size(26, 26);
            this.buttonConfiguration.TabIndex = 6;
            this.buttonConfiguration.TabStop = false;
            this.buttonConfiguration.ToolTip = "Konfiguration";
            this.buttonConfiguration.Click += new System.EventHandler(this.buttonConfiguration_Click);
            // 
            // buttonPaste
            // 
            this.buttonPaste.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonPaste.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonPaste, 2);
            this.buttonPaste.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPaste.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonPaste.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.buttonPaste.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonPaste.ImageOptions.SvgImage")));
            this.buttonPaste.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonPaste.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonPaste.Location = new System.Drawing.Point(62, 124);
            this.buttonPaste.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonPaste.Name = "buttonPaste";
            this.myNormalTablePanel1.SetRow(this.buttonPaste, 1);
            this.buttonPaste.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonPaste.Size = new System.Drawing.Size(26, 26);
            this.buttonPaste.TabIndex = 3;
            this.buttonPaste.TabStop = false;
            this.buttonPaste.ToolTip = "Aus Zwischenablage einfügen";
            this.buttonPaste.Click += new System.EventHandler(this.buttonPaste_Click);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 31F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonAddRow);
            this.myNormalTablePanel1.Controls.Add(this.gridControl);
            this.myNormalTablePanel1.Controls.Add(this.buttonConfiguration);
            this.myNormalTablePanel1.Controls.Add(this.buttonDeleteRow);
            this.myNormalTablePanel1.Controls.Add(this.buttonPaste);
            this.myNormalTablePanel1.Controls.Add(this.buttonMoveRowDown);
            this.myNormalTablePanel1.Controls.Add(this.buttonMoveRowUp);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(543, 150);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // TabularDataControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TabularDataControl";
            this.Size = new System.Drawing.Size(543, 150);
            this.Load += TabularDataControl_Load;
            ((System.ComponentModel.ISupportInitialize)(gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion // Component Designer generated code
    
    /// <summary>
    /// Remembers where the press hit only for a plain left click on a data row, not on the new-item
    /// row; any other press clears it, so no drag can start from it.
    /// </summary>
    void gridView_MouseDown(object? sender, MouseEventArgs e)
    {
        GridView view = (GridView)sender!;
        _downHitInfo = null;
        GridHitInfo? hitInfo = view?.CalcHitInfo(new Point(e.X, e.Y));
        if (ModifierKeys == Keys.None && e.Button == MouseButtons.Left 
                                      && hitInfo != null && hitInfo.InRow 
                                      && hitInfo.RowHandle != GridControl.NewItemRowHandle)
            this._downHitInfo = hitInfo;
    }
    /// <summary>
    /// Starts a drag once the pointer leaves the system drag rectangle centred on the press point.
    /// With a 4×4 drag size and a press at (100,50), the rectangle spans 98 to 102 by 48 to 52, so
    /// moving to (103,50) starts the drag.
    /// </summary>
    void gridView_MouseMove(object? sender, MouseEventArgs e)
    {
        var view = (GridView)sender!;
        if (e.Button == MouseButtons.Left && _downHitInfo != null) {
            Size dragSize = SystemInformation.DragSize;
            Rectangle dragRect = new Rectangle(new Point(_downHitInfo.HitPoint.X - dragSize.Width / 2,
                _downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);
            if (!dragRect.Contains(new Point(e.X, e.Y))) {
                // The press hit info itself is the drag payload; clearing it afterwards means one
                // press starts at most one drag.
                view?.GridControl.DoDragDrop(_downHitInfo, DragDropEffects.All);
                _downHitInfo = null;
            }
        }
    }

    /// <summary>
    /// Ignores drags that do not carry this grid's hit info, such as files from outside.
    /// </summary>
    void gridControl_DragOver(object? sender, DragEventArgs e)
    {
        if (e.Data?.GetDataPresent(typeof(GridHitInfo)) == true) {
            if (e.Data.GetData(typeof(GridHitInfo)) is not GridHitInfo downHitInfo)
                return;
            var grid = (GridControl)sender!;
            var view = (GridView)grid?.MainView!;
            GridHitInfo? hitInfo = view?.CalcHitInfo(grid!.PointToClient(new Point(e.X, e.Y)));
            Trace.TraceInformation("[DRAGDROP] Hit test: „{0}“.", hitInfo?.HitTest);
            // Target -1 means over the headers (drop before the first row); an empty area below
            // the rows maps to the data row count (drop at the end); otherwise it is the row under
            // the pointer. Setting it repaints the indicator.
            dropTargetRowHandle = hitInfo?.HitTest is GridHitTest.ColumnButton or GridHitTest.Column ? -1
                : hitInfo?.HitTest is GridHitTest.EmptyRow ? view?.DataRowCount ?? 0 
                : hitInfo?.RowHandle ?? 0;
            
            // Move is allowed over a row or the headers, but not onto the dragged row itself or
            // onto the new-item row.
            e.Effect = (hitInfo!.InRow || dropTargetRowHandle == -1) && 
                       hitInfo.RowHandle != downHitInfo.RowHandle && 
                       hitInfo.RowHandle != GridControl.NewItemRowHandle 
                ? DragDropEffects.Move 
                : DragDropEffects.None;
        }
    }
    /// <summary>
    /// Clears the indicator first, then moves the dragged row to directly after the row under the
    /// drop point.
    /// </summary>
    void gridControl_DragDrop(object? sender, DragEventArgs e)
    {
        dropTargetRowHandle = -2;
        var grid = (GridControl)sender!;
        var view = (GridView)grid.MainView;
        var downHitInfo = (GridHitInfo)e.Data!.GetData(typeof(GridHitInfo))!;
        GridHitInfo hitInfo = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
        int sourceRow = downHitInfo.RowHandle;
        int targetRow = hitInfo.RowHandle;
        moveRow(sourceRow, targetRow);
    }

    void gridControl_DragLeave(object? sender, EventArgs e)
    {
        dropTargetRowHandle = -2;
    }
    
    GridHitInfo? _downHitInfo;
    /// <summary>
    /// A value of -2 or less means no indicator; -1 means before the first row; other values are
    /// row handles.
    /// </summary>
    int _dropTargetRowHandle = -2;
    
    /// <summary>
    /// Every assignment invalidates the grid, so the indicator line follows the pointer and
    /// disappears on reset.
    /// </summary>
    private int dropTargetRowHandle {
        get { return _dropTargetRowHandle; }
        set { 
            _dropTargetRowHandle = value;
            gridControl.Invalidate();
        }
    }
    
    /// <summary>
    /// Draws the indicator at the top edge of the row after the target; for the last row or beyond,
    /// it draws on the bottom edge of the target row itself. Target 2 of 5 rows gives a line over
    /// row 3, and target -1 gives a line over row 0.
    /// </summary>
    void paintForDragAndDrop(GridControl grid, Graphics graphics)
    {
        if (dropTargetRowHandle <= -2) return;
        
        GridView view = (GridView)grid.MainView;
        bool isEmptyLine = dropTargetRowHandle >= view.DataRowCount - 1;
        GridViewInfo info = (GridViewInfo)view.GetViewInfo();
        GridRowInfo rowInfo = info.GetGridRowInfo(isEmptyLine ? dropTargetRowHandle : dropTargetRowHandle + 1);
        // The row may be scrolled out of view, in which case nothing is drawn.
        if (rowInfo == null) return;
        Point p1;
        Point p2;
        if (isEmptyLine)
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
    
    /// <summary>
    /// Places the source row directly after the target by giving it an OrderPosition between the
    /// target and the next row. Dropping onto itself, or onto the row just above it, changes
    /// nothing.
    /// </summary>
    void moveRow(int sourceRow, int targetRow)
    {
        if (sourceRow == targetRow || sourceRow == targetRow + 1)
            return;
        
        IOrderPositionFloat targetRowItem = (IOrderPositionFloat)gridView.GetRow(targetRow);
        IOrderPositionFloat? nextRowItem = (IOrderPositionFloat?)gridView.GetRow(targetRow + 1);
        IOrderPositionFloat targetItem = (IOrderPositionFloat)gridView.GetRow(sourceRow);

        // No row exists at the target handle, as for -1 from the header area, so the row goes
        // before the first row: first position 0 gives -1.
        if (targetRowItem == null)
        {
            IOrderPositionFloat firstRowItem = (IOrderPositionFloat)gridView.GetRow(0);
            double firstPos = firstRowItem.OrderPosition;
            targetItem.OrderPosition = firstPos - 1;
        }
        else
        {
            double targetRowPos = targetRowItem.OrderPosition;
            if (nextRowItem == null)
            {
                // The target is the last row, so the row goes one step after it: 4 gives 5.
                targetItem.OrderPosition = targetRowPos + 1;
            }
            else
            {
                double nextPos = nextRowItem.OrderPosition;
                // Between two neighbours the midpoint is used: positions 2 and 3 give 2.5, without
                // renumbering other rows.
                targetItem.OrderPosition = (targetRowPos + nextPos) / 2;
            }
        }

        // Refreshes the data source, view and control so the new position is reflected before the
        // row is searched for.
        gridControl.RefreshDataSource();
        gridView.RefreshData();
        gridControl.Refresh();

        // Focuses the moved row and scrolls it into view at the index where its new position is
        // found.
        int newIndex = findRowByOrderPosition(targetItem.OrderPosition);
        gridView.FocusedRowHandle = newIndex;
        gridView.MakeRowVisible(newIndex);
    }
    
    /// <summary>
    /// Matches positions within 0.001, so doubles produced by averaging still match; returns row 0
    /// when nothing matches.
    /// </summary>
    int findRowByOrderPosition(double orderPosition)
    {
        for (int i = 0; i < gridView.RowCount; i++)
        {
            IOrderPositionFloat row = (IOrderPositionFloat)gridView.GetRow(i);
            if (Math.Abs(row.OrderPosition - orderPosition) < 0.001)
                return i;
        }
        return 0;
    }
    
    /// <summary>
    /// Sets the backing field directly, bypassing the property, so no repaint is requested here;
    /// buildGrid rebinds right afterwards.
    /// </summary>
    void resetDragAndDrop()
    {
        _downHitInfo = null;
        _dropTargetRowHandle = -2;
    }
}
