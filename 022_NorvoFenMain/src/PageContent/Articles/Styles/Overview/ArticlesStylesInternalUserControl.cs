/*
 * Shows the locally stored article styles in a grouped, filterable grid. From there the user can
 * create, edit, copy or delete styles, open a style's folder and edit root categories. On load the
 * persisted filter text is restored, then InitiallyFillLists applies the filter, fills the grid
 * and hooks the owning form's closing and key events. Each action that saves or deletes a style
 * clears the ArticleStylesForm caches and rebuilds the grid through populateGrid, which ends with
 * PerformUpdateUI so that DoUpdateUI recomputes the buttons from the selected row. Typing in the
 * filter is delayed by filterTimer and applied only when the trimmed text changed.
 */
namespace NorvoFen.Main.PageContent.Articles.Styles.Overview;

using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using Tools;
using ZetaShortPaths;
using NorvoFen.ExtendedControls.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExtendedControls.Core.Skinning.CustomGrid;
using RuntimeBusinessLogic.Layouts.Scopes;
using RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using AppHost;
using App;
using ExtendedControls.Core.Skinning.CustomPanel;
using EditStyle;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Categories;
using ExtendedControls.Core.General.UIUpdating;
using ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.Properties;
using RuntimeBase.Configuration;
using LicensingV17;

public partial class ArticlesStylesInternalUserControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
{
    /// <summary>
    /// Trimmed, lower-cased filter text last handled by the timer. It starts as null, so the first
    /// tick always applies the filter, and the clear button resets it to empty.
    /// </summary>
    private string _previousFilter;

    public ArticlesStylesInternalUserControl()
    {
        InitializeComponent();

        // Runtime-only setup is skipped when the designer hosts the control.
        if (!DesignModeHelper.IsDesignMode)
        {
            stylesGridView.Init();

            // The delay is the system mouse hover time, but at least 900 ms; a hover time of 400
            // gives 900.
            filterTimer.Interval = Math.Max(SystemInformation.MouseHoverTime, 900);

            // don't give the underlying button a chance to act on the Enter key, otherwise it will click!

            filterTextBox.PreviewKeyDown += (_, e) => e.IsInputKey = e.KeyCode == Keys.Enter;
            filterTextBox.KeyDown += (_, e) => e.Handled = e.KeyCode == Keys.Enter;
        }
    }

    /// <summary>
    /// Runs only when CanDoUpdateUI allows it. Copy needs exactly one selected data row. On
    /// manufacturer installations New is always enabled and Edit, Delete and Folder follow the
    /// scope check. Otherwise all four buttons, New included, are shown or hidden instead of being
    /// enabled or disabled.
    /// </summary>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            var isOneDataRowSelected = stylesGridView.IsOneDataRowSelected();
            // When zero or several rows are selected, style stays null and the scope helper
            // decides for null.
            var style = isOneDataRowSelected ? ((StyleWrapper)stylesGridView.GetRow(stylesGridView.GetSelectedRows()[0]))!.Style : null;
            var canEditOrDeleteStyle = ScopeAllowanceHelper.CanEditOrDeleteStyle(style);

            buttonCopy.Enabled = isOneDataRowSelected;

            if (LicenseManager.Instance.IsManufacturerInstallation)
            {
                buttonNew.Enabled = true;
                buttonEdit.Enabled = canEditOrDeleteStyle;
                buttonDelete.Enabled = canEditOrDeleteStyle;
                buttonFolder.Enabled = canEditOrDeleteStyle;
            }
            else
            {
                buttonNew.Visible = canEditOrDeleteStyle;
                buttonEdit.Visible = canEditOrDeleteStyle;
                buttonDelete.Visible = canEditOrDeleteStyle;
                buttonFolder.Visible = canEditOrDeleteStyle;
            }
        }
    }

    /// <summary>
    /// The filter is applied before the data is bound. The form-level handlers are attached here,
    /// so Alt+F and saving the filter text work only after this has run with a parent form.
    /// </summary>
    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();

        // Root categories can be edited only on manufacturer installations.
        buttonCategories.Visible = LicenseManager.Instance.IsManufacturerInstallation;
        applyFilter();
        populateGrid(false);

        var form = FindForm();
        if (form != null)
        {
            form.FormClosing += ArticlesStylesInternalUserControl_FormClosing;
            form.PreviewKeyDown += ArticlesStylesInternalUserControl_PreviewKeyDown;
            form.KeyDown += ArticlesStylesInternalUserControl_KeyDown;
        }
    }

    /// <summary>
    /// Buttons[0] is the Close button that clears the filter, so it is visible only while a filter
    /// is active.
    /// </summary>
    private void applyFilter()
    {
        string filter = filterTextBox.Text.Trim();
        if (string.IsNullOrEmpty(filter))
        {
            stylesGridView.ActiveFilterString = string.Empty;
            stylesGridView.ActiveFilterEnabled = false;
            filterTextBox.Properties.Buttons[0].Visible = false;
        }
        else
        {
            // Brackets make % and _ literal, and doubling ' keeps the text inside the quoted
            // criteria. For example, 50%_o'k becomes 50[%][_]o''k, is then wrapped as
            // '%50[%][_]o''k%', and is matched against name, category and root category.
            string condition = filter;
            condition = condition.Replace("%", "[%]");
            condition = condition.Replace("_", "[_]");
            condition = condition.Replace("'", "''");
            stylesGridView.ActiveFilterString = string.Format("[Name] LIKE '%{0}%' OR [CategoryName] LIKE '%{0}%' OR [RootCategoryName] LIKE '%{0}%'", condition);
            stylesGridView.ActiveFilterEnabled = true;
            filterTextBox.Properties.Buttons[0].Visible = true;
        }
    }

    /// <summary>
    /// Remembers the row handle of a single selected row, not the style itself. After the data
    /// source is replaced, that handle is reselected only when select is true and the handle is
    /// still valid, even if it now points to a different style.
    /// </summary>
    private void populateGrid(bool select)
    {
        var selectedRowIndex = stylesGridView.SelectedRowsCount == 1 ? stylesGridView.GetSelectedRows()[0] : -1;
        // Deprecated styles are excluded before binding.
        var allStyles = AppHost.MainHost.Instance.Project.StyleManager.GetAllArticleStyles(false, LegacyInMemoryAdapterBehavior.EnsureLoadedStyleAdaptedToFolderStore).Where(style => !style.IsDeprecated);

        stylesGridControl.DataSource = makeDataSource(allStyles);

        if (select && selectedRowIndex >= 0 && stylesGridView.IsValidRowHandle(selectedRowIndex))
        {
            // Wichtig, damit GridView ordendlich initialisiert ist, ansonsten sind die Aufrufe unten wirkungslos bzw. unprakriabel
            stylesGridControl.ForceInitialize();

            stylesGridView.SafeSelectSingleRow(selectedRowIndex);
            stylesGridView.MakeRowVisible(selectedRowIndex);
        }

        PerformUpdateUI();
    }

    /// <summary>
    /// Keeps only styles loaded from FolderScope.Local whose license allows insertion. A null
    /// sequence yields an empty array.
    /// </summary>
    private static StyleWrapper[] makeDataSource(IEnumerable<WebArticleStyle>? styles)
    {
        var sources = new List<StyleWrapper>();
        if (styles != null)
        {
            sources.AddRange(styles.Where(style => style.LoadedFromScope == FolderScope.Local && hasLicense(style)).Select(style => new StyleWrapper(style)));
        }
        return sources.ToArray();
    }

    private static bool hasLicense(WebArticleStyle style)
    {
        return ArticleStyleHelper.HasSufficientLicenseToInsertStyle(style);
    }

    /// <summary>
    /// The clear button is hidden first; applyFilter inside InitiallyFillLists shows it again when
    /// the restored text is not empty. The key must match the one used in the FormClosing handler.
    /// </summary>
    private void ArticlesStylesInternalUserControl_Load(object sender, EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            filterTextBox.Properties.Buttons[0].Visible = false;
            
            filterTextBox.Text = PersistanceHelper.RestoreValue("PageItemStylesForm.filterTextBox.Text", filterTextBox.Text.Trim()) as string ?? string.Empty;
            InitiallyFillLists();
            FillItemToControls();

            PerformUpdateUI();
        }
    }

    /// <summary>
    /// Reads the first selected row, so a selection must exist when this runs. The style is
    /// reloaded before editing; after OK the caches are cleared and the grid is rebuilt, keeping
    /// the selected row handle.
    /// </summary>
    private void buttonEdit_Click(object sender, EventArgs e)
    {
        var style = ((StyleWrapper)stylesGridView.GetRow(stylesGridView.GetSelectedRows()[0])).Style;
        style.CheckReload(LegacyInMemoryAdapterBehavior.EnsureLoadedStyleAdaptedToFolderStore);

        using (ArticleStyleEditForm form = new ArticleStyleEditForm())
        {
            form.Initialize(style, OpenFor.Normal);
            var result = form.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                ArticleStylesForm.ClearCaches(false);
                populateGrid(true);
            }
        }
    }

    /// <summary>
    /// A style that is in use, checked by name, is refused with a warning. The confirmation box
    /// defaults to No, the second button.
    /// </summary>
    private void buttonDelete_Click(object sender, EventArgs e)
    {
        var style = ((StyleWrapper)stylesGridView.GetRow(stylesGridView.GetSelectedRows()[0])).Style;
        
        if (AppHost.MainHost.Instance.Project.StyleManager.IsArticleStyleUsed(style.Name))
        {
            MainHost.Instance.MessageBoxShow(this, Resources.Str_UIPageItems_StyleCannotBeDeletedBecauseItIsCurrentlyInUse, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        var messageInformation = new MyMessageBoxInformation { Owner = this, Text = Resources.Str_UIPageItems_DoYouReallyWantToDeleteTheSelectedStyle, Caption = RuntimeBaseConfiguration.ApplicationTitle, Buttons = MessageBoxButtons.YesNo, Icon = MessageBoxIcon.Question, DefaultButton = MessageBoxDefaultButton.Button2 }
            .SetButtonText(DialogResult.Yes, Resources.SR_DeleteStyle)
            .SetButtonText(DialogResult.No, Resources.SR_Cancel);
        if (MainHost.Instance.MessageBoxShow(messageInformation) == DialogResult.Yes)
        {
            style.Delete();
            
            ArticleStylesForm.ClearCaches(false);
            // No reselection here, because the old row handle would now point to a neighbouring
            // style.
            populateGrid(false);
        }
    }

    private void buttonCopy_Click(object sender, EventArgs e)
    {
        var source = ((StyleWrapper)stylesGridView.GetRow(stylesGridView.GetSelectedRows()[0])).Style;
        doCopyStyle(source);
    }

    /// <summary>
    /// Reloads the source, clones it and adjusts the clone's values for a copy before opening the
    /// editor in copy mode. A copy saved to Local scope appears in this grid and is selected by
    /// name. A copy saved elsewhere is not listed here, so the owning ArticleStylesForm is asked to
    /// refresh its own tab instead.
    /// </summary>
    private void doCopyStyle(WebArticleStyle? sourceStyle)
    {
        sourceStyle?.CheckReload(LegacyInMemoryAdapterBehavior.EnsureLoadedStyleAdaptedToFolderStore);
        WebArticleStyle? style = sourceStyle?.Clone();
        WebArticleStyleExtensions.AdjustValuesForCopied(style);

        using (ArticleStyleEditForm form = new ())
        {
            form.Initialize(style, OpenFor.Copy);

            var result = form.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                ArticleStylesForm.ClearCaches(false);

                if (form.StoreLocation == FolderScope.Local)
                {
                    populateGrid(true);
                    selectStyle(style);
                }
                else
                {
                    var articleStylesForm = FindForm() as ArticleStylesForm;
                    articleStylesForm?.NotifyRefreshOwnTab(style);
                }
            }
        }
    }

    /// <summary>
    /// Searches the data rows in order for a case-insensitive name match. The first match becomes
    /// the only selection; with no match, or a null style, the selection is left as it was.
    /// </summary>
    private void selectStyle(WebArticleStyle? style)
    {
        if (style != null)
        {
            for (var idx = 0; idx < stylesGridView.DataRowCount; idx++)
            {
                var wrapper = (StyleWrapper)stylesGridView.GetRow(idx);
                if (wrapper.Style.Name.EqualsNoCase(style.Name))
                {
                    stylesGridView.ClearSelection();
                    stylesGridView.SelectRow(idx);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Saves the trimmed filter under the same key that the Load handler restores.
    /// </summary>
    private void ArticlesStylesInternalUserControl_FormClosing(object sender, FormClosingEventArgs e)
    {
        PersistanceHelper.SaveValue("PageItemStylesForm.filterTextBox.Text", filterTextBox.Text.Trim());
    }

    private void stylesGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
        PerformUpdateUI();
    }

    private void stylesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        PerformUpdateUI();
    }

    /// <summary>
    /// Acts only on clicks that hit a row or a cell. Button states are refreshed first, so the
    /// Enabled check reflects the row just clicked; the double-click then behaves like the Edit
    /// button.
    /// </summary>
    private void stylesGridView_DoubleClick(object sender, EventArgs e)
    {
        var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
        var ptr = view?.GridControl.PointToClient(Control.MousePosition);
        var hitInfo = view?.CalcHitInfo(ptr ?? Point.Empty);
        if (hitInfo != null)
        {
            if (hitInfo.InRow || hitInfo.InRowCell)
            {
                PerformUpdateUI();
                if (buttonEdit.Enabled)
                {
                    buttonEdit.PerformClick();
                }
            }
        }
    }

    private void buttonCategories_Click(object sender, EventArgs e)
    {
        using (ArticleStylesRootCategoriesEditForm form = new ArticleStylesRootCategoriesEditForm())
        {
            form.ShowDialog(this);
        }
    }

    /// <summary>
    /// Root category, category and name use custom sorting and are compared through StyleWrapper.
    /// Any other column reaching this handler throws ZpMainException.
    /// </summary>
    private void stylesGridView_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
    {
        StyleWrapper item1 = (StyleWrapper)e.RowObject1;
        StyleWrapper item2 = (StyleWrapper)e.RowObject2;

        if (e.Column == rootCategoryGridColumn)
        {
            e.Result = item1.CompareRootCategory(item2);
            e.Handled = true;
            return;
        }

        if (e.Column == categoryGridColumn)
        {
            e.Result = item1.CompareCategory(item2);
            e.Handled = true;
            return;
        }

        if (e.Column == nameGridColumn)
        {
            e.Result = item1.CompareStyle(item2);
            e.Handled = true;
            return;
        }

        throw new ZpMainException();
    }

    /// <summary>
    /// Restarting the timer on every change applies the filter only after typing pauses for a full
    /// interval.
    /// </summary>
    private void filterTextBox_EditValueChanged(object sender, EventArgs e)
    {
        filterTimer.Stop();
        filterTimer.Start();
    }

    private void filterTimer_Tick(object sender, EventArgs e)
    {
        // Stopped first so that one pause produces exactly one tick.
        filterTimer.Stop();

        var trimmed = filterTextBox.Text.Trim().ToLowerInvariant();
        if (_previousFilter != trimmed)
        {
            _previousFilter = trimmed;

            SuspendLayout();
            applyFilter();
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// Stops any pending tick and sets _previousFilter to empty, so a later tick with empty text
    /// does not apply the filter again. The filter is then applied at once, without waiting for the
    /// timer.
    /// </summary>
    private void filterTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        filterTextBox.Text = string.Empty;
        filterTextBox.Properties.Buttons[0].Visible = false;

        filterTimer.Stop();
        _previousFilter = string.Empty;
        applyFilter();
    }

    /// <summary>
    /// Opens the editor on a fresh style in New mode. After OK the grid is rebuilt and the owning
    /// form is told about form.OriginalStyle so that it can refresh its tab.
    /// </summary>
    private void buttonNew_Click(object sender, EventArgs e)
    {
        using (ArticleStyleEditForm form = new ArticleStyleEditForm())
        {
            form.Initialize(new WebArticleStyle(), OpenFor.New);
            var result = form.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                ArticleStylesForm.ClearCaches(false);
                populateGrid(true);

                var articleStylesForm = FindForm() as ArticleStylesForm;
                articleStylesForm?.NotifyRefreshOwnTab(form.OriginalStyle);
            }
        }
    }

    /// <summary>
    /// Registered on the owning form. Alt+F without Ctrl or Shift is marked as an input key while
    /// this control is visible, so the KeyDown handler below receives it.
    /// </summary>
    private void ArticlesStylesInternalUserControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        if (Visible && e != null)
        {
            if (e.Alt && e.KeyCode == Keys.F && !e.Control && !e.Shift)
            {
                e.IsInputKey = true;
            }
        }
    }

    private void ArticlesStylesInternalUserControl_KeyDown(object sender, KeyEventArgs e)
    {
        if (Visible && e != null)
        {
            if (e.Alt && e.KeyCode == Keys.F && !e.Control && !e.Shift)
            {
                // Set the cursor to the filter
                filterTextBox.Focus();
            }
        }
    }

    /// <summary>
    /// Opens the folder the style was loaded from through the host's shell execute; this needs a
    /// selected row.
    /// </summary>
    private void buttonFolder_Click(object sender, EventArgs e)
    {
        var style = ((StyleWrapper)stylesGridView.GetRow(stylesGridView.GetSelectedRows()[0])).Style;
        AppHost.MainHost.Instance.ShellExecute(style.LoadedFromJsonFolderPath);
    }

    /// <summary>
    /// Rebuilds the grid, reselecting the previous row handle, then selects the given style by name
    /// when it is found among the rows.
    /// </summary>
    public void FillGridAndSelect(WebArticleStyle style)
    {
        populateGrid(true);
        selectStyle(style);
    }
}
