/*
 * Shows a grid of shop option values for one category and lets the user edit one value at a time
 * in a dialog that matches the value's kind. Initialize loads the rows and keeps a JSON snapshot
 * of the first load, and DidUserChangeSomething later compares the current grid data with that
 * snapshot. Selection, focus and click events feed PerformUpdateUI, which enables the edit command
 * only when exactly one row is selected. The edit handler then stores the changed model and
 * reloads the grid. An optional text filter is delayed by a timer, but ShowFilter keeps it hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper.Validation;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.OptionValues
{
  public class MainShopOptionValuesControl : DevExpressXtraUserControlBase
  {
    #region Private fields

    /// <summary>
    /// Skin colours read once in the constructor; RowCellStyle uses the gray one for value cells
    /// that have no stored value.
    /// </summary>
    private readonly Color _grayForeColor;
    private readonly Color _normalForeColor;
    /// <summary>
    /// Last filter text applied, trimmed and lower-cased. It starts as null, so the first timer
    /// tick always applies the filter, even for empty text.
    /// </summary>
    private string _previousFilter;

    private ShopEnrichedSettingsModel _model;
    private string _categoryId;
    /// <summary>
    /// JSON of the first loaded list. fillGrid sets it only while it is empty, so reloads after
    /// edits keep the original baseline.
    /// </summary>
    private string _initialValues;

    #endregion

    #region Conditional Constants

    /// <summary>
    /// Fixed to false, so the constructor hides the filter box and applyFilter always sees empty
    /// text and clears the filter.
    /// </summary>
    private static bool ShowFilter => false;

    #endregion // Conditional Constants

    #region Construction and Destruction

    public MainShopOptionValuesControl()
    {
      InitializeComponent();
      
      if(!DesignModeHelper.IsDesignMode)
      {
        // Read only at run time, because the skin manager is not available in the designer.
        _grayForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
        _normalForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;

        // THE INSTANCE IS USED!
        new PopupMenuCloseHelper(contextPopupMenu);
        
        if(!ShowFilter)
        {
          filterTextBox.Visible = false;
          textsGridControl.Dock = DockStyle.Fill;
        }

        textsGridView.Init();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// Must run before the grid shows any rows; the category id limits which option values fillGrid
    /// loads.
    /// </summary>
    public void Initialize(ShopEnrichedSettingsModel model, string categoryId)
    {
      _model = model;
      _categoryId = categoryId;
      fillGrid();
    }

    #region Public properties

    public bool CanStore => true;

    #endregion // Public properties

    /// <summary>
    /// Marks the UI as needing an update and then runs that update straight away.
    /// </summary>
    private void notifyNeedUpdateUI()
    {
      NotifyNeedUpdateUI();
      PerformUpdateUI();
    }

    #region CanStore

    /// <summary>
    /// After the base class copies control values, validation runs; a failure throws
    /// ValidationException back to the caller.
    /// </summary>
    public override void FillControlsToItem()
    {
      base.FillControlsToItem();

      ValidateItem();
    }

    public override void ValidateItem()
    {
      base.ValidateItem();

      // A fresh validation information object is validated against the shop context. Any errors
      // are joined into one message and thrown with no inner exception.
      ShopOptionValueValidationController ctrl = new ShopOptionValueValidationController(MainHost.Instance.ShopContext);
      ShopOptionValueValidationInformation shopOptionValueValidationInformation = new ShopOptionValueValidationInformation();
      ShopOptionValueValidationResult shopOptionValueValidationResult = ctrl.Validate(shopOptionValueValidationInformation);
      if(shopOptionValueValidationResult.HasErrors())
        throw new ValidationException(shopOptionValueValidationResult.GetCumulatedErrorMessage(), null);
    }

    public bool DidUserChangeSomething()
    {
      // Serializes the list currently bound to the grid. For example, if an edit changes a
      // ValueExcerpt and the grid is reloaded, the JSON differs from _initialValues and this
      // returns true. Storing the same value again returns false.
      string newValues = JsonConvert.SerializeObject(textsGridControl.DataSource);
      return newValues != _initialValues;
    }
    #endregion // CanStore

    #region Life cycle

    private void MainShopOptionValuesControl_Load(object sender, EventArgs e)
    {
      if(!DesignModeHelper.IsDesignMode)
      {
        // Lists are filled before item values are copied to controls, and the UI update runs last
        // so the edit button state matches the loaded rows.
        InitiallyFillLists();
        FillItemToControls();

        PerformUpdateUI();
      }
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
      if(information.CanDoUpdateUI(UuiController))
      {
        base.DoUpdateUI(information);

        // Multi-select is on, so zero or several selected rows disable editing.
        // buttonEdit_ItemClick depends on this because it reads only the first selected row.
        buttonEdit.Enabled = textsGridView.SelectedRowsCount == 1;
      }
    }
    #endregion // Life cycle

    #region Fill Controls

    private void fillGrid()
    {
      // The data source is replaced inside the preserver's scope so the grid keeps the user's
      // selection across the reload.
      using(new GridViewSelectionPreserver(textsGridView))
      {
        // Only rows that are visible in the automatic property grid and whose category id matches
        // _categoryId (ignoring case) are kept.
        var list = new ShopOptionValueController(MainHost.Instance.ShopContext)
          .GetAllOptionValues()
          .Where(ov => ov.Info.VisibleInAutomaticPropertyGrid && ov.Info.Category.Id.EqualsNoCase(_categoryId))
          .Select(ov =>
          {
            // Hide # because of alignment
            if(string.IsNullOrEmpty(ov.ValueExcerpt))
              ov.ValueExcerpt = "–";

            return ov;
          })
          .ToList();

        // The snapshot is taken after the dash substitution, so later snapshots from reloads use
        // the same placeholder and compare equal when nothing changed.
        if (string.IsNullOrEmpty(this._initialValues))
          this._initialValues = JsonConvert.SerializeObject(list);
        
        this.textsGridControl.DataSource = (object) list;
      }

      // The filter is applied again after each reload because the new data source replaces the
      // rows it acted on.
      applyFilter();
    }

    #endregion // Fill Controls

    #region Helpers

    private void applyFilter()
    {
      var filterString = filterTextBox.Text.Trim();

      if(string.IsNullOrEmpty(filterString))
      {
        textsGridView.ActiveFilterString = string.Empty;
        textsGridView.ActiveFilterEnabled = false;
        // Button 0 is the clear button added in InitializeComponent; it is shown only while a
        // filter is active.
        filterTextBox.Properties.Buttons[0].Visible = false;
      }
      else
      {
        var filterStringEscaped = filterString;
        // Escapes LIKE wild-cards and quotes. For example, 50%_a'b becomes 50[%][_]a''b, which
        // gives the criterion [FilterSearchString] LIKE '%50[%][_]a''b%'.
        filterStringEscaped = filterStringEscaped.Replace("%", "[%]"); // LIKE wild-card
        filterStringEscaped = filterStringEscaped.Replace("_", "[_]"); // LIKE wild-card
        filterStringEscaped = filterStringEscaped.Replace("'", "''"); // WHERE 'foo' = '...'

        textsGridView.ActiveFilterString = "[FilterSearchString] LIKE '%" + filterStringEscaped + "%'";
        textsGridView.ActiveFilterEnabled = true;
        filterTextBox.Properties.Buttons[0].Visible = true;
      }
    }

    #endregion // Helpers

    #region Button editing

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedParameter.Local
#pragma warning disable IDE0060 // Nicht verwendete Parameter entfernen
    private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
#pragma warning restore IDE0060 // Nicht verwendete Parameter entfernen
    {
      // Safe only while exactly one row is selected, which DoUpdateUI ensures by enabling the
      // command.
      var rowHandle = textsGridView.GetSelectedRows()[0];
      ShopOptionValueViewModel vm = (ShopOptionValueViewModel) textsGridView.GetRow(rowHandle);
      switch(vm.Info.Kind)
      {
        case ShopOptionValueKind.SelectList:
        {
          using(MainShopOptionValueEditSelectListForm f = new MainShopOptionValueEditSelectListForm())
          {
            f.Initialize(vm);
            // Cancelling any dialog returns at once, so nothing is stored and the grid is not
            // reloaded.
            if(f.ShowDialog(this) != DialogResult.OK)
              return;
          }
          break;
        }
        case ShopOptionValueKind.SingleLineText:
        {
          using(var f = new MainShopOptionValueEditSingleLineForm())
          {
            f.Initialize(vm);
            if(f.ShowDialog(this) != DialogResult.OK)
              return;
          }
          break;
        }
        case ShopOptionValueKind.Integer:
        {
          using(var f = new MainShopOptionValueEditIntegerForm())
          {
            f.Initialize(vm);
            if(f.ShowDialog(this) != DialogResult.OK)
              return;
          }
          break;
        }
        case ShopOptionValueKind.MultiLine:
        {
            using (var f = new MainShopOptionValueEditMultiLinePlainTextForm())
            {
                f.Initialize(vm);
                if (f.ShowDialog(this) != DialogResult.OK)
                    return;
            }
          break;
        }
        case ShopOptionValueKind.MultiLineHtmlSource:
        {
          using(var f = new MainShopOptionValueEditMultiLineHtmlSourceForm())
          {
            f.Initialize(vm);
            if(f.ShowDialog(this) != DialogResult.OK)
              return;
          }
          break;
        }
        case ShopOptionValueKind.ImageAssetSingleValue:
        {
          using(var f = new MainShopOptionValueEditImageAssetSelectForm())
          {
            f.Initialize(vm);
            if(f.ShowDialog(this) != DialogResult.OK)
              return;
          }
          break;
        }
        case ShopOptionValueKind.Password:
        {
          using(var f = new MainShopOptionValueEditPasswordForm())
          {
            f.Initialize(vm);
            if(f.ShowDialog(this) != DialogResult.OK)
              return;
          }
          break;
        }
        case ShopOptionValueKind.Boolean:
        {
          using(var f = new MainShopOptionValueEditBooleanForm())
          {
            f.Initialize(vm);
            if(f.ShowDialog(this) != DialogResult.OK)
              return;
          }
          break;
        }
        default:
          // A kind without a matching editor form stops here instead of storing anything.
          throw new ArgumentOutOfRangeException();
      }

      // The dialog received the view model, and its Model is written through the controller. The
      // grid is then reloaded so the new excerpt appears.
      new ShopOptionValueController(MainHost.Instance.ShopContext).Store(vm.Model);

      fillGrid();
      PerformUpdateUI();
    }
    #endregion
    
    #region Grid event handler

    private void textsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      PerformUpdateUI();
    }

    private void textsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      PerformUpdateUI();
    }

    // ReSharper disable once UnusedMember.Local
    private void textsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
      GridView view = (GridView) sender;

      var info = view.CalcHitInfo(e.Point);
      if(info.InRow)
      {
        // Right-clicking selects only the clicked row, so the edit entry in the menu is enabled.
        // Clicks outside rows show no menu.
        view.SafeSelectSingleRow(info.RowHandle);
        contextPopupMenu.ShowPopup(MousePosition);
      }
    }

    // ReSharper disable once UnusedMember.Local
    private void textsGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
    {
      ShopOptionValueViewModel vm = (ShopOptionValueViewModel)textsGridView.GetRow(e.RowHandle);

      // The colour depends on ValueFromDB, not on the shown excerpt, so the placeholder dash
      // appears gray.
      if(e.Column == valueGridColumn)
        e.Appearance.ForeColor = string.IsNullOrEmpty(vm.ValueFromDB)
          ? _grayForeColor
          : _normalForeColor;
    }

    // ReSharper disable once UnusedMember.Local
    private void textsGridView_SingleClick(object sender, SingleClickEventArgs e)
    {
      // The UI is updated first so buttonEdit.Enabled reflects the click's new selection before
      // the editor is opened.
      PerformUpdateUI();

      if(buttonEdit.Enabled)
        buttonEdit.PerformClick();
    }

    private void textsGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
    {
      contextPopupMenu.ShowPopup(e.ScreenPosition);
    }

    #endregion // Grid event handler

    #region Filter Event Handler
    private void filterTextBox_EditValueChanged(object sender, EventArgs e)
    {
      // Restarting the timer on every change delays filtering until typing pauses.
      filterTimer.Stop();
      filterTimer.Start();
    }

    private void filterTextBox_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      filterTextBox.Text = string.Empty;
      filterTextBox.Properties.Buttons[0].Visible = false;
      filterTimer.Stop();
      // The stored text is reset so that typing the same text again after clearing still triggers
      // a filter.
      _previousFilter = string.Empty;
      applyFilter();
    }

    private void filterTimer_Tick(object sender, EventArgs e)
    {
      filterTimer.Stop();

      var currentSearch = filterTextBox.Text.Trim().ToLowerInvariant();
      // Comparing lower-cased text means a change only in letter case does not apply the filter
      // again.
      if(_previousFilter != currentSearch)
      {
        _previousFilter = currentSearch;
        // Layout is suspended so the grid redraws once after the filter changes.
        SuspendLayout();
        applyFilter();
        ResumeLayout(false);
      }
    }
    #endregion // Filter Event Handler

    #region Component Designer generated code

    private IContainer components;
    private MyGridControl textsGridControl;
    private MyGridView textsGridView;
    private GridColumn nameGridColumn;
    /// <summary>
    /// RowCellStyle compares cells against this column to colour only the value cells.
    /// </summary>
    private GridColumn valueGridColumn;
    private MyBarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private MyPopupMenu contextPopupMenu;
    /// <summary>
    /// Delays filtering; each Tick stops the timer, so it fires at most once per pause in typing.
    /// </summary>
    private System.Windows.Forms.Timer filterTimer;
    private BarButtonItem buttonEdit;
    private MyButtonEdit filterTextBox;
    private MyNormalTablePanel myNormalTablePanel1;

    /// <summary>
    /// The grid sits in the table panel's relative row and the filter box in the 26-pixel row below
    /// it. The grid is read-only, its value column binds to ValueExcerpt, and the context menu
    /// holds only the edit button.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
      SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
      textsGridControl = new MyGridControl();
      textsGridView = new MyGridView();
      nameGridColumn = new GridColumn();
      valueGridColumn = new GridColumn();
      buttonEdit = new BarButtonItem();
      barManager = new MyBarManager(components);
      barDockControlTop = new BarDockControl();
      barDockControlBottom = new BarDockControl();
      barDockControlLeft = new BarDockControl();
      barDockControlRight = new BarDockControl();
      contextPopupMenu = new MyPopupMenu(components);
      filterTimer = new System.Windows.Forms.Timer(components);
      filterTextBox = new MyButtonEdit();
      myNormalTablePanel1 = new MyNormalTablePanel();
      ((ISupportInitialize)textsGridControl).BeginInit();
      ((ISupportInitialize)textsGridView).BeginInit();
      ((ISupportInitialize)barManager).BeginInit();
      ((ISupportInitialize)contextPopupMenu).BeginInit();
      ((ISupportInitialize)filterTextBox).BeginInit();
      ((ISupportInitialize)filterTextBox.Properties).BeginInit();
      ((ISupportInitialize)myNormalTablePanel1).BeginInit();
      myNormalTablePanel1.SuspendLayout();
      SuspendLayout();
      // 
      // textsGridControl
      // 
      myNormalTablePanel1.SetColumn(textsGridControl, 0);
      textsGridControl.Dock = DockStyle.Fill;
      textsGridControl.Font = new Font("Segoe UI", 10F);
      textsGridControl.Location = new Point(0, 0);
      textsGridControl.MainView = textsGridView;
      textsGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
      textsGridControl.Name = "textsGridControl";
      myNormalTablePanel1.SetRow(textsGridControl, 0);
      textsGridControl.Size = new Size(307, 238);
      textsGridControl.TabIndex = 0;
      textsGridControl.ViewCollection.AddRange(new BaseView[] { textsGridView });
      // 
      // textsGridView
      // 
      textsGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F);
      textsGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F);
      textsGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F);
      textsGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F);
      textsGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F);
      textsGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F);
      textsGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F);
      textsGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F);
      textsGridView.Appearance.Row.Font = new Font("Segoe UI", 10F);
      textsGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F);
      textsGridView.Columns.AddRange(new GridColumn[] { nameGridColumn, valueGridColumn });
      textsGridView.DetailHeight = 297;
      textsGridView.EmptyText = "Keine Elemente";
      textsGridView.FocusRectStyle = DrawFocusRectStyle.None;
      textsGridView.ForbidGroupRowSelection = true;
      textsGridView.GridControl = textsGridControl;
      textsGridView.GroupFormat = "[#image]{1} {2}";
      textsGridView.Name = "textsGridView";
      textsGridView.OptionsBehavior.AutoExpandAllGroups = true;
      textsGridView.OptionsBehavior.Editable = false;
      textsGridView.OptionsCustomization.AllowColumnMoving = false;
      textsGridView.OptionsCustomization.AllowFilter = false;
      textsGridView.OptionsCustomization.AllowGroup = false;
      textsGridView.OptionsCustomization.AllowQuickHideColumns = false;
      textsGridView.OptionsEditForm.PopupEditFormWidth = 700;
      textsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      textsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
      textsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
      textsGridView.OptionsSelection.MultiSelect = true;
      textsGridView.OptionsSelection.UseIndicatorForSelection = false;
      textsGridView.OptionsView.EnableAppearanceEvenRow = true;
      textsGridView.OptionsView.EnableAppearanceOddRow = true;
      textsGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
      textsGridView.OptionsView.ShowGroupPanel = false;
      textsGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
      textsGridView.OptionsView.ShowIndicator = false;
      textsGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
      textsGridView.WantHotTrack = true;
      textsGridView.NeedShowHoverMenu += new EventHandler<NeedShowHoverMenuEventArgs>(textsGridView_NeedShowHoverMenu);
      textsGridView.SingleClick += new EventHandler<SingleClickEventArgs>(textsGridView_SingleClick);
      textsGridView.RowCellStyle += new RowCellStyleEventHandler(textsGridView_RowCellStyle);
      textsGridView.PopupMenuShowing += new PopupMenuShowingEventHandler(textsGridView_PopupMenuShowing);
      textsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(textsGridView_SelectionChanged);
      textsGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(textsGridView_FocusedRowChanged);
      // 
      // nameGridColumn
      // 
      nameGridColumn.Caption = "Name";
      nameGridColumn.FieldName = "Name";
      nameGridColumn.MinWidth = 17;
      nameGridColumn.Name = "nameGridColumn";
      nameGridColumn.Visible = true;
      nameGridColumn.VisibleIndex = 0;
      nameGridColumn.Width = 61;
      // 
      // valueGridColumn
      // 
      valueGridColumn.Caption = "Wert";
      valueGridColumn.FieldName = "ValueExcerpt";
      valueGridColumn.MinWidth = 9;
      valueGridColumn.Name = "valueGridColumn";
      valueGridColumn.SortMode = ColumnSortMode.Custom;
      valueGridColumn.Visible = true;
      valueGridColumn.VisibleIndex = 1;
      valueGridColumn.Width = 87;
      // 
      // buttonEdit
      // 
      buttonEdit.Caption = "Bearbeiten";
      buttonEdit.Id = 18;
      buttonEdit.Name = "buttonEdit";
      buttonEdit.ItemClick += new ItemClickEventHandler(buttonEdit_ItemClick);
      // 
      // barManager
      // 
      barManager.DockControls.Add(barDockControlTop);
      barManager.DockControls.Add(barDockControlBottom);
      barManager.DockControls.Add(barDockControlLeft);
      barManager.DockControls.Add(barDockControlRight);
      barManager.Form = this;
      barManager.Items.AddRange(new BarItem[] { buttonEdit });
      barManager.MaxItemId = 19;
      // 
      // barDockControlTop
      // 
      barDockControlTop.CausesValidation = false;
      barDockControlTop.Dock = DockStyle.Top;
      barDockControlTop.Location = new Point(0, 0);
      barDockControlTop.Manager = barManager;
      barDockControlTop.Size = new Size(307, 0);
      // 
      // barDockControlBottom
      // 
      barDockControlBottom.CausesValidation = false;
      barDockControlBottom.Dock = DockStyle.Bottom;
      barDockControlBottom.Location = new Point(0, 274);
      barDockControlBottom.Manager = barManager;
      barDockControlBottom.Size = new Size(307, 0);
      // 
      // barDockControlLeft
      // 
      barDockControlLeft.CausesValidation = false;
      barDockControlLeft.Dock = DockStyle.Left;
      barDockControlLeft.Location = new Point(0, 0);
      barDockControlLeft.Manager = barManager;
      barDockControlLeft.Size = new Size(0, 274);
      // 
      // barDockControlRight
      // 
      barDockControlRight.CausesValidation = false;
      barDockControlRight.Dock = DockStyle.Right;
      barDockControlRight.Location = new Point(307, 0);
      barDockControlRight.Manager = barManager;
      barDockControlRight.Size = new Size(0, 274);
      // 
      // contextPopupMenu
      // 
      contextPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(buttonEdit) });
      contextPopupMenu.Manager = barManager;
      contextPopupMenu.Name = "contextPopupMenu";
      // 
      // filterTimer
      // 
      filterTimer.Tick += new EventHandler(filterTimer_Tick);
      // 
      // filterTextBox
      // 
      myNormalTablePanel1.SetColumn(filterTextBox, 0);
      filterTextBox.Dock = DockStyle.Top;
      filterTextBox.Location = new Point(0, 244);
      filterTextBox.Margin = new System.Windows.Forms.Padding(0);
      filterTextBox.Name = "filterTextBox";
      filterTextBox.Properties.AllowGlyphSkinning = DefaultBoolean.True;
      filterTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
      filterTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
      filterTextBox.Properties.Appearance.Options.UseFont = true;
      filterTextBox.Properties.Appearance.Options.UseForeColor = true;
      filterTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
      filterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      filterTextBox.Properties.AutoHeight = false;
      serializableAppearanceObject1.ForeColor = Color.FromArgb(54, 59, 67);
      serializableAppearanceObject1.Options.UseForeColor = true;
      serializableAppearanceObject1.Options.UseTextOptions = true;
      serializableAppearanceObject2.ForeColor = Color.FromArgb(54, 59, 67);
      serializableAppearanceObject2.Options.UseForeColor = true;
      serializableAppearanceObject2.Options.UseTextOptions = true;
      serializableAppearanceObject3.ForeColor = Color.FromArgb(54, 59, 67);
      serializableAppearanceObject3.Options.UseForeColor = true;
      serializableAppearanceObject3.Options.UseTextOptions = true;
      serializableAppearanceObject4.ForeColor = Color.FromArgb(54, 59, 67);
      serializableAppearanceObject4.Options.UseForeColor = true;
      serializableAppearanceObject4.Options.UseTextOptions = true;
      filterTextBox.Properties.Buttons.AddRange(new EditorButton[]
      {
        new EditorButton(ButtonPredefines.Clear, "", -1, true, true, false, editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, ToolTipAnchor.Default)
      });
      filterTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
      filterTextBox.Properties.NullValuePrompt = "Filter";
      filterTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
      filterTextBox.Properties.ButtonClick += new ButtonPressedEventHandler(filterTextBox_Properties_ButtonClick);
      myNormalTablePanel1.SetRow(filterTextBox, 1);
      filterTextBox.Size = new Size(307, 30);
      filterTextBox.TabIndex = 1;
      filterTextBox.EditValueChanged += new EventHandler(filterTextBox_EditValueChanged);
      // 
      // myNormalTablePanel1
      // 
      myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] { new TablePanelColumn(TablePanelEntityStyle.Relative, 100F) });
      myNormalTablePanel1.Controls.Add(filterTextBox);
      myNormalTablePanel1.Controls.Add(textsGridControl);
      myNormalTablePanel1.Dock = DockStyle.Fill;
      myNormalTablePanel1.Location = new Point(0, 0);
      myNormalTablePanel1.Name = "myNormalTablePanel1";
      myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
      {
        new TablePanelRow(TablePanelEntityStyle.Relative, 100F),
        new TablePanelRow(TablePanelEntityStyle.Absolute, 26F)
      });
      myNormalTablePanel1.Size = new Size(307, 274);
      myNormalTablePanel1.TabIndex = 12;
      // 
      // MainShopOptionValuesControl
      // 
      Appearance.BackColor = Color.Transparent;
      Appearance.Font = new Font("Segoe UI", 10F);
      Appearance.ForeColor = Color.FromArgb(54, 59, 67);
      Appearance.Options.UseBackColor = true;
      Appearance.Options.UseFont = true;
      Appearance.Options.UseForeColor = true;
      AutoScaleDimensions = new SizeF(7F, 17F);
      AutoScaleMode = AutoScaleMode.Font;
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      Controls.Add(myNormalTablePanel1);
      Controls.Add(barDockControlLeft);
      Controls.Add(barDockControlRight);
      Controls.Add(barDockControlBottom);
      Controls.Add(barDockControlTop);
      Margin = new System.Windows.Forms.Padding(0);
      Name = "MainShopOptionValuesControl";
      Size = new Size(307, 274);
      Load += new EventHandler(MainShopOptionValuesControl_Load);
      ((ISupportInitialize)textsGridControl).EndInit();
      ((ISupportInitialize)textsGridView).EndInit();
      ((ISupportInitialize)barManager).EndInit();
      ((ISupportInitialize)contextPopupMenu).EndInit();
      ((ISupportInitialize)filterTextBox.Properties).EndInit();
      ((ISupportInitialize)filterTextBox).EndInit();
      ((ISupportInitialize)myNormalTablePanel1).EndInit();
      myNormalTablePanel1.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion // Component Designer generated code
  }
}
