/*
 * Shows a page's attributes in a grid, grouped by category, where rows are picked with checkboxes
 * for an article-group export. Call Initialize with the page before InitiallyFillLists, because
 * filling, styling and FillInfos all read _page. The entail checkbox switches the data source
 * between the page's own attributes and its cumulated effective ones, and every toggle refills the
 * grid. Rows that belong to a different page are drawn in the skin's disabled text color.
 * FillInfos copies the selected rows and the page ID into the export information.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

#nullable disable
namespace NorvoFen.Main.PageContent.Articles.Grouping
{
  public class ExportArticleGroupAttributesWizardContentControl : DevExpressXtraUserControlBase
  {
    private WebPage _page;
    /// <summary>
    /// Both colors come from the current skin at construction; in design mode they keep their
    /// default value.
    /// </summary>
    private readonly Color _grayForeColor;
    private readonly Color _normalForeColor;
    private IContainer components;
    private MyGridControl attributeGridControl;
    private MyGridView attributeGridView;
    private GridColumn gridColumn1;
    private GridColumn valueGridColumn;
    private GridColumn categoryGridColumn;
    private GridColumn nonVisibleFileExists;
    private GridColumn nonVisibleSizeNumeric;
    private GridColumn nonVisibleFileChangeDate;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit entailCheckBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    public ExportArticleGroupAttributesWizardContentControl()
    {
      this.InitializeComponent();
      if (DesignModeHelper.IsDesignMode)
        return;
      MyDialogElementAppearanceInfos dialogElementAppearanceInfos = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
      this._grayForeColor = dialogElementAppearanceInfos.DisabledTextColor;
      this._normalForeColor = dialogElementAppearanceInfos.DialogElementTextColor;
    }

    /// <summary>
    /// Must run before the grid is filled or drawn, since _page is read without a null check.
    /// </summary>
    public void Initialize(WebPage page) => this._page = page;

    public override void InitiallyFillLists()
    {
      base.InitiallyFillLists();
      this.fillAttributesList();
    }

    private static WebProject webProject => MainHost.Instance.Project;

    private void fillAttributesList()
    {
      // Only ever switched on, never back off: manufacturer installations get a checkbox in each
      // category group row.
      if (NorvoFen.LicensingV17.LicenseManager.Instance.IsManufacturerInstallation)
        this.attributeGridView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.True;
      // Checked shows the cumulated effective attributes, unchecked only the page's own; swapping
      // DataSource rebuilds the rows.
      this.attributeGridControl.DataSource = this.entailCheckBox.Checked ? (object) ExportArticleGroupAttributesWizardContentControl.webProject.AttributeManager.GetAllCumulatedEffectiveAttributes(this._page) : (object) ExportArticleGroupAttributesWizardContentControl.webProject.AttributeManager.GetAttributes(this._page);
    }

    public void FillInfos(ArticleGroupExportInformation infos)
    {
      // Selected handles that map to no data object, such as group rows, give null from GetRow and
      // are dropped.
      infos.Attributes = ((IEnumerable<int>) this.attributeGridView.GetSelectedRows()).Select<int, WebAttribute>((Func<int, WebAttribute>) (i => (WebAttribute) this.attributeGridView.GetRow(i))).Where<WebAttribute>((Func<WebAttribute, bool>) (a => a != null)).ToArray<WebAttribute>();
      infos.PageID = this._page.ID;
    }

    private void attributeGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      // Each selection change lets the base control refresh its UI state.
      this.PerformUpdateUI(null);
    }

    /// <summary>
    /// Refills from scratch on every toggle.
    /// </summary>
    private void entailCheckBox_CheckedChanged(object sender, EventArgs e) => this.fillAttributesList();

    private void attributeGridView_RowCellStyle(
      object sender,
      DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
    {
      // Called per cell; a handle without a data row gets the normal color.
      WebAttribute row = (WebAttribute) this.attributeGridView.GetRow(e.RowHandle);
      Color forecolor;
      if (row == null)
      {
        forecolor = this._normalForeColor;
      }
      else if (row.PageID == this._page.ID)
      {
        forecolor = this._normalForeColor;
      }
      else
      {
        // An attribute defined elsewhere, e.g. PageID 3 while _page.ID is 7, is grayed.
        forecolor = this._grayForeColor;
      }
      e.Appearance.ForeColor = forecolor;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Grouping uses GroupCount 1 with category sorted first, so rows fall under category headers
    /// ordered by name; the file columns are never shown, and the checkbox sits in a fixed 26-pixel
    /// row under the grid.
    /// </summary>
    private void InitializeComponent()
    {
      this.attributeGridControl = new MyGridControl();
      this.attributeGridView = new MyGridView();
      this.gridColumn1 = new GridColumn();
      this.valueGridColumn = new GridColumn();
      this.categoryGridColumn = new GridColumn();
      this.nonVisibleFileExists = new GridColumn();
      this.nonVisibleSizeNumeric = new GridColumn();
      this.nonVisibleFileChangeDate = new GridColumn();
      this.entailCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
      this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
      ((ISupportInitialize) this.attributeGridControl).BeginInit();
      ((ISupportInitialize) this.attributeGridView).BeginInit();
      ((ISupportInitialize) this.entailCheckBox.Properties).BeginInit();
      ((ISupportInitialize) this.myNormalTablePanel1).BeginInit();
      this.myNormalTablePanel1.SuspendLayout();
      this.SuspendLayout();
      this.myNormalTablePanel1.SetColumn((Control) this.attributeGridControl, 0);
      this.attributeGridControl.Dock = DockStyle.Fill;
      this.attributeGridControl.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.attributeGridControl.Location = new Point(0, 0);
      this.attributeGridControl.MainView = (DevExpress.XtraGrid.Views.Base.BaseView) this.attributeGridView;
      this.attributeGridControl.Margin = new Padding(0, 0, 0, 7);
      this.attributeGridControl.Name = "attributeGridControl";
      this.myNormalTablePanel1.SetRow((Control) this.attributeGridControl, 0);
      this.attributeGridControl.Size = new Size(376, 284);
      this.attributeGridControl.TabIndex = 4;
      this.attributeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1]
      {
        (DevExpress.XtraGrid.Views.Base.BaseView) this.attributeGridView
      });
      this.attributeGridView.Appearance.Empty.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.attributeGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.attributeGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.attributeGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.attributeGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.attributeGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.attributeGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.attributeGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.attributeGridView.Appearance.Row.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.attributeGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.attributeGridView.Columns.AddRange(new GridColumn[6]
      {
        this.gridColumn1,
        this.valueGridColumn,
        this.categoryGridColumn,
        this.nonVisibleFileExists,
        this.nonVisibleSizeNumeric,
        this.nonVisibleFileChangeDate
      });
      this.attributeGridView.EmptyText = "Keine Elemente";
      this.attributeGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      this.attributeGridView.GridControl = (GridControl) this.attributeGridControl;
      this.attributeGridView.GroupCount = 1;
      this.attributeGridView.GroupFormat = "[#image]{1} {2}";
      this.attributeGridView.Name = "attributeGridView";
      this.attributeGridView.OptionsBehavior.AutoExpandAllGroups = true;
      this.attributeGridView.OptionsBehavior.Editable = false;
      this.attributeGridView.OptionsCustomization.AllowColumnMoving = false;
      this.attributeGridView.OptionsCustomization.AllowFilter = false;
      this.attributeGridView.OptionsCustomization.AllowGroup = false;
      this.attributeGridView.OptionsCustomization.AllowQuickHideColumns = false;
      this.attributeGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.attributeGridView.OptionsSelection.MultiSelect = true;
      this.attributeGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
      this.attributeGridView.OptionsSelection.UseIndicatorForSelection = false;
      this.attributeGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
      this.attributeGridView.OptionsView.ShowGroupPanel = false;
      this.attributeGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
      this.attributeGridView.OptionsView.ShowIndicator = false;
      this.attributeGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
      this.attributeGridView.SortInfo.AddRange(new GridColumnSortInfo[2]
      {
        new GridColumnSortInfo(this.categoryGridColumn, DevExpress.Data.ColumnSortOrder.Ascending),
        new GridColumnSortInfo(this.gridColumn1, DevExpress.Data.ColumnSortOrder.Ascending)
      });
      this.attributeGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.attributeGridView_RowCellStyle);
      this.attributeGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.attributeGridView_SelectionChanged);
      this.gridColumn1.Caption = "Name";
      this.gridColumn1.FieldName = "UINameIntelligent";
      this.gridColumn1.Name = "gridColumn1";
      this.gridColumn1.Visible = true;
      this.gridColumn1.VisibleIndex = 1;
      this.gridColumn1.Width = 70;
      this.valueGridColumn.Caption = "Wert";
      this.valueGridColumn.FieldName = "Value";
      this.valueGridColumn.MinWidth = 10;
      this.valueGridColumn.Name = "valueGridColumn";
      this.valueGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
      this.valueGridColumn.Visible = true;
      this.valueGridColumn.VisibleIndex = 2;
      this.valueGridColumn.Width = 100;
      this.categoryGridColumn.Caption = "Kategorie";
      this.categoryGridColumn.FieldName = "CategoryName";
      this.categoryGridColumn.MinWidth = 10;
      this.categoryGridColumn.Name = "categoryGridColumn";
      this.categoryGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
      this.categoryGridColumn.Visible = true;
      this.categoryGridColumn.VisibleIndex = 1;
      this.categoryGridColumn.Width = 100;
      this.nonVisibleFileExists.Caption = "nonVisibleFileExists";
      this.nonVisibleFileExists.FieldName = "FileExists";
      this.nonVisibleFileExists.Name = "nonVisibleFileExists";
      this.nonVisibleSizeNumeric.Caption = "nonVisibleSizeNumeric";
      this.nonVisibleSizeNumeric.FieldName = "FileSize";
      this.nonVisibleSizeNumeric.Name = "nonVisibleSizeNumeric";
      this.nonVisibleFileChangeDate.Caption = "nonVisibleFileChangeDate";
      this.nonVisibleFileChangeDate.FieldName = "FileChangeDate";
      this.nonVisibleFileChangeDate.Name = "nonVisibleFileChangeDate";
      this.myNormalTablePanel1.SetColumn((Control) this.entailCheckBox, 0);
      this.entailCheckBox.Location = new Point(0, 291);
      this.entailCheckBox.Margin = new Padding(0);
      this.entailCheckBox.Name = "entailCheckBox";
      this.entailCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.entailCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
      this.entailCheckBox.Properties.Appearance.Options.UseFont = true;
      this.entailCheckBox.Properties.Appearance.Options.UseForeColor = true;
      this.entailCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
      this.entailCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.entailCheckBox.Properties.AutoWidth = true;
      this.entailCheckBox.Properties.Caption = "Geerbte Attribute anzeigen";
      this.myNormalTablePanel1.SetRow((Control) this.entailCheckBox, 1);
      this.entailCheckBox.Size = new Size(181, 17);
      this.entailCheckBox.TabIndex = 5;
      this.entailCheckBox.CheckedChanged += new EventHandler(this.entailCheckBox_CheckedChanged);
      this.myNormalTablePanel1.AutoSize = false;
      this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[1]
      {
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f)
      });
      this.myNormalTablePanel1.Controls.Add((Control) this.entailCheckBox);
      this.myNormalTablePanel1.Controls.Add((Control) this.attributeGridControl);
      this.myNormalTablePanel1.Dock = DockStyle.Fill;
      this.myNormalTablePanel1.Location = new Point(0, 0);
      this.myNormalTablePanel1.Name = "myNormalTablePanel1";
      this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[2]
      {
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f)
      });
      this.myNormalTablePanel1.Size = new Size(376, 308);
      this.myNormalTablePanel1.TabIndex = 0;
      this.Appearance.BackColor = Color.Transparent;
      this.Appearance.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point);
      this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new SizeF(8f, 20f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((Control) this.myNormalTablePanel1);
      this.Name = nameof (ExportArticleGroupAttributesWizardContentControl);
      this.Size = new Size(376, 308);
      ((ISupportInitialize) this.attributeGridControl).EndInit();
      ((ISupportInitialize) this.attributeGridView).EndInit();
      ((ISupportInitialize) this.entailCheckBox.Properties).EndInit();
      ((ISupportInitialize) this.myNormalTablePanel1).EndInit();
      this.myNormalTablePanel1.ResumeLayout(false);
      this.myNormalTablePanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
