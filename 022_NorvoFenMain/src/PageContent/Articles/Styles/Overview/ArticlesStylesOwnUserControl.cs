/*
 * Shows the article styles loaded from the application, global-layout and boilerplate scopes in a
 * grid, filters them by text, and lets the user create, edit, copy, delete or open the folder of a
 * style. On Load it restores the saved filter text, then InitiallyFillLists applies the filter,
 * fills the grid and hooks the parent form's closing and key events. Every action that changes
 * stored styles clears the ArticleStylesForm caches and refills the grid through populateGrid,
 * which ends with PerformUpdateUI so DoUpdateUI can enable the buttons from the selected row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Styles.EditStyle;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using NorvoFen.LicensingV17;
using ZetaShortPaths;

// ReSharper disable LocalizableElement

namespace NorvoFen.Main.PageContent.Articles.Styles.Overview;

public partial class ArticlesStylesOwnUserControl : DevExpressXtraUserControlBase
{
	#region Member - private

	/// <summary>
	/// Last filter text applied by the timer, trimmed and lowercased; it stays null until the first
	/// tick, so that tick always applies the filter, and the clear button resets it to empty.
	/// </summary>
	private string _previousFilter;

	#endregion

	#region Constructor

	public ArticlesStylesOwnUserControl()
	{
		InitializeComponent();

		if (!DesignModeHelper.IsDesignMode)
		{
			stylesGridView.Init();

			// At least 900 ms, or longer if the system hover time is larger, so the filter only
			// runs once the user pauses typing.
			filterTimer.Interval = Math.Max(SystemInformation.MouseHoverTime, 900);

			// Enter is treated as an input key for the filter box and then marked handled in
			// KeyDown, so it is kept by the box instead of being processed further.
			filterTextBox.PreviewKeyDown += (_, e) => { e.IsInputKey = e.KeyCode == Keys.Enter; };
			filterTextBox.KeyDown += (_, e) => { e.Handled = e.KeyCode == Keys.Enter; };
		}
	}

	#endregion

	#region Override

	public override void DoUpdateUI(UpdateUIInformation information)
	{
		if (information.CanDoUpdateUI(UuiController))
		{
			base.DoUpdateUI(information);

			// Edit, delete and folder need one selected data row whose style passes both the
			// global-layout licence check and ScopeAllowanceHelper, while copy only needs a
			// selected row, so styles that cannot be edited can still be copied.
			var selectedRow = stylesGridView.IsOneDataRowSelected();
			var wrapper = selectedRow ? ((StyleWrapper)stylesGridView.GetRow(stylesGridView.GetSelectedRows()[0])) : null;
			var style = wrapper?.Style;

			var styleOk = style != null && canEditLayout(style) && ScopeAllowanceHelper.CanEditOrDeleteStyle(style);

			buttonNew.Enabled = true;
			buttonEdit.Enabled = styleOk;
			buttonDelete.Enabled = styleOk;
			buttonCopy.Enabled = selectedRow;
			buttonFolder.Enabled = styleOk;
		}
	}

	public override void InitiallyFillLists()
	{
		base.InitiallyFillLists();

		// The filter is set before the data source, so the first fill already shows only matching
		// rows.
		applyFilter();

		populateGrid(false);

		var form = FindForm();
		if (form != null)
		{
			// The closing handler saves the filter text under the same key that Load restores it
			// from.
			form.FormClosing += ArticlesStylesOwnUserControl_FormClosing;
			form.PreviewKeyDown += ArticlesStylesOwnUserControl_PreviewKeyDown;
			form.KeyDown += ArticlesStylesOwnUserControl_KeyDown;
		}
	}

	#endregion

	#region Private

	private void applyFilter()
	{
		var first = filterTextBox.Text.Trim();

		if (string.IsNullOrEmpty(first))
		{
			stylesGridView.ActiveFilterString = string.Empty;
			stylesGridView.ActiveFilterEnabled = false;

			filterTextBox.Properties.Buttons[0].Visible = false;
		}
		else
		{
			// % and _ are wrapped in brackets so LIKE takes them literally, and a single quote is
			// doubled for the criteria string. For example 5%_a'b becomes 5[%][_]a''b, and a row
			// matches if that text occurs in its name, category or root category.
			var specialChars = first;

			specialChars = specialChars.Replace("%", "[%]");
			specialChars = specialChars.Replace("_", "[_]");
			specialChars = specialChars.Replace("'", "''");

			stylesGridView.ActiveFilterString = string.Format("[Name] LIKE '%{0}%' OR [CategoryName] LIKE '%{0}%' OR [RootCategoryName] LIKE '%{0}%'", specialChars);
			stylesGridView.ActiveFilterEnabled = true;

			filterTextBox.Properties.Buttons[0].Visible = true;
		}
	}

	private void populateGrid(bool select)
	{
		// Only the row handle, a position, is remembered, so after a refill the selection lands on
		// whatever row now sits there; it is restored only when select is true and the handle is
		// still valid.
		var rowHandle = stylesGridView.SelectedRowsCount == 1 ? stylesGridView.GetSelectedRows()[0] : -1;

		var store = AppHost.MainHost.Instance.Project.StyleManager.GetAllArticleStyles(true, LegacyInMemoryAdapterBehavior.NeutralForCompatibilityChecks);

		// Deprecated styles are dropped; null entries pass this test but are removed in
		// makeDataSource, because a null scope matches none of its patterns.
		var localStyles = store.Where(
			style => style?.IsDeprecated != true);

		stylesGridControl.DataSource = makeDataSource(localStyles);

		if (select && rowHandle >= 0 && stylesGridView.IsValidRowHandle(rowHandle))
		{
			// Forces the grid to build its rows from the new data source before the handle is
			// selected and scrolled into view.
			stylesGridControl.ForceInitialize();
			stylesGridView.SafeSelectSingleRow(rowHandle);
			stylesGridView.MakeRowVisible(rowHandle);
		}

		PerformUpdateUI();
	}

	private static StyleWrapper[] makeDataSource(IEnumerable<WebArticleStyle> styles)
	{
		var result = new List<StyleWrapper>();

		if (styles != null)
		{
			// Styles from any other scope are left out of this grid, and a null sequence yields an
			// empty array.
			result.AddRange(
				styles.Where(
					      style => style?.LoadedFromScope is FolderScope.Application or FolderScope.GlobalLayouts or FolderScope.Boilerplates)
				      .Select(
					      style => new StyleWrapper(style)));
		}

		return result.ToArray();
	}

	/// <summary>
	/// A style outside the global folders is always editable by this check; a global one only on a
	/// manufacturer installation.
	/// </summary>
	private static bool canEditLayout(IArticleStyleLike style)
	{
		// @formatter:wrap_chained_method_calls chop_always

		return !isGlobalLayout(style) ||
		       LicenseManager.Instance.IsManufacturerInstallation;

		// @formatter:wrap_chained_method_calls restore
	}

	/// <summary>
	/// A style counts as global when its JSON folder path starts, ignoring case, with the
	/// applications, global layouts, boilerplate or packaging folder; a null path is never global.
	/// </summary>
	private static bool isGlobalLayout(IArticleStyleLike style)
	{
		var folderStorageManager = AppHost.MainHost.Instance.FolderStorageManager;

		var directoryOfScript = style.LoadedFromJsonFolderPath;
		return directoryOfScript != null &&
		       (directoryOfScript.StartsWithNoCase(folderStorageManager.ApplicationsFolder?.FullName) ||
		        directoryOfScript.StartsWithNoCase(folderStorageManager.GlobalLayoutsFolder?.FullName) ||
		        directoryOfScript.StartsWithNoCase(folderStorageManager.BoilerplateFolder?.FullName) ||
		        directoryOfScript.StartsWithNoCase(folderStorageManager.PackagingFolder?.FullName));
	}

	#endregion

	#region Event-Handling

	private void ArticlesStylesOwnUserControl_Load(object sender, EventArgs e)
	{
		if (!DesignModeHelper.IsDesignMode)
		{
			filterTextBox.Properties.Buttons[0].Visible = false;

			// The current text is only the fallback when nothing was saved; if this changes the
			// text, EditValueChanged also starts the timer, whose first tick applies the same
			// filter again because _previousFilter is still null.
			filterTextBox.Text = PersistanceHelper.RestoreValue("PageItemStylesForm.filterTextBox.Text.Own", filterTextBox.Text.Trim()) as string;

			InitiallyFillLists();
			FillItemToControls();

			PerformUpdateUI();
		}
	}

	private void buttonEdit_Click(object sender, EventArgs e)
	{
		// Relies on a selected row, which DoUpdateUI ensures by enabling this button only when one
		// selected style passes its checks.
		var row = stylesGridView.GetRow(stylesGridView.GetSelectedRows()[0]);
		var wrapper = (StyleWrapper)row;

		var style = wrapper.Style;

		style?.CheckReload(LegacyInMemoryAdapterBehavior.NeutralForCompatibilityChecks);

		using var form = new ArticleStyleEditForm();
		form.Initialize(style, OpenFor.Normal);
		if (form.ShowDialog(this) == DialogResult.OK)
		{
			ArticleStylesForm.ClearCaches(false);
			populateGrid(true);
		}
	}

	private void buttonDelete_Click(object sender, EventArgs e)
	{
		var row = stylesGridView.GetRow(stylesGridView.GetSelectedRows()[0]);
		var wrapper = (StyleWrapper)row;

		var style = wrapper.Style;

		// A style still in use by name is not deleted; the user only gets a warning, and otherwise
		// must confirm in a dialog whose default is the second button, No.
		if (AppHost.MainHost.Instance.Project.StyleManager.IsArticleStyleUsed(style?.Name))
		{
			AppHost.MainHost.Instance.MessageBoxShow(this, Resources.Str_UIPageItems_StyleCannotBeDeletedBecauseItIsCurrentlyInUse, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		else
		{
			// @formatter:wrap_chained_method_calls chop_always

			var mbi = new MyMessageBoxInformation
			{
				Owner = this,
				Text = Resources.Str_UIPageItems_DoYouReallyWantToDeleteTheSelectedStyle,
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.YesNo,
				Icon = MessageBoxIcon.Question,
				DefaultButton = MessageBoxDefaultButton.Button2
			}.SetButtonText(DialogResult.Yes, Resources.SR_DeleteStyle)
			 .SetButtonText(DialogResult.No, Resources.SR_Cancel);

			// @formatter:wrap_chained_method_calls restore

			var dialogResult = AppHost.MainHost.Instance.MessageBoxShow(mbi);

			if (dialogResult == DialogResult.Yes)
			{
				style?.Delete();

				ArticleStylesForm.ClearCaches(false);
				// No reselection, since the deleted row's position is no longer meaningful.
				populateGrid(false);
			}
		}
	}

	private void buttonCopy_Click(object sender, EventArgs e)
	{
		var row = stylesGridView.GetRow(stylesGridView.GetSelectedRows()[0]);
		var wrapper = (StyleWrapper)row;

		var style = wrapper.Style;

		doCopyStyle(style);
	}

	private void doCopyStyle(WebArticleStyle sourceStyle)
	{
		sourceStyle?.CheckReload(LegacyInMemoryAdapterBehavior.NeutralForCompatibilityChecks);

		// The copy is a clone adjusted for copying and opened in copy mode; the original stays
		// unchanged.
		var style = sourceStyle?.Clone();
		style.AdjustValuesForCopied();

		using var form = new ArticleStyleEditForm();
		form.Initialize(style, OpenFor.Copy);

		if (form.ShowDialog(this) == DialogResult.OK)
		{
			ArticleStylesForm.ClearCaches(false);

			// An Undefined store location means the copy is not shown in this grid, so the parent
			// ArticleStylesForm is asked to refresh its internal tab with it; otherwise this grid
			// is refilled and the copy selected by name.
			if (form.StoreLocation == FolderScope.Undefined)
			{
				if (FindForm() is ArticleStylesForm parentForm)
				{
					parentForm.NotifyRefreshInternalTab(style);
				}
			}
			else
			{
				populateGrid(true);
				selectStyle(style);
			}
		}
	}

	private void selectStyle(WebArticleStyle style)
	{
		if (style != null)
		{
			// Linear scan of the data rows; the first case-insensitive name match becomes the only
			// selected row, and with no match the selection stays as it is.
			for (var rowHandle = 0; rowHandle < stylesGridView.DataRowCount; rowHandle++)
			{
				var row = stylesGridView.GetRow(rowHandle);
				var wrapper = (StyleWrapper)row;

				var aStyle = wrapper.Style;
				if (aStyle?.Name.EqualsNoCase(style.Name) == true)
				{
					stylesGridView.ClearSelection();
					stylesGridView.SelectRow(rowHandle);
					break;
				}
			}
		}
	}

	private void ArticlesStylesOwnUserControl_FormClosing(object sender, FormClosingEventArgs e)
	{
		PersistanceHelper.SaveValue("PageItemStylesForm.filterTextBox.Text.Own", filterTextBox.Text.Trim());
	}

	private void stylesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
	{
		PerformUpdateUI();
	}

	private void stylesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
	{
		PerformUpdateUI();
	}

	private void stylesGridView_DoubleClick(object sender, EventArgs e)
	{
		var gridView11 = (GridView)sender;
		var grid = gridView11.GridControl;

		var cursorPosition = grid.PointToClient(MousePosition);
		var hitInfo = gridView11.CalcHitInfo(cursorPosition);

		// Only double-clicks on a row act, and the button state is refreshed first so Edit runs
		// only if the current selection allows it.
		if (hitInfo.InRow || hitInfo.InRowCell)
		{
			PerformUpdateUI();
			if (buttonEdit.Enabled)
			{
				buttonEdit.PerformClick();
			}
		}
	}

	private void stylesGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
	{
		var wrapper1 = (StyleWrapper)e.RowObject1;
		var wrapper2 = (StyleWrapper)e.RowObject2;

		// Only the three columns with custom sort mode arrive here; the location column sorts
		// normally, and any other column throws ZpMainException.
		if (e.Column == rootCategoryGridColumn)
		{
			e.Result = wrapper1.CompareRootCategory(wrapper2);
			e.Handled = true;
		}
		else if (e.Column == categoryGridColumn)
		{
			e.Result = wrapper1.CompareCategory(wrapper2);
			e.Handled = true;
		}
		else if (e.Column == nameGridColumn)
		{
			e.Result = wrapper1.CompareStyle(wrapper2);
			e.Handled = true;
		}
		else
		{
			throw new ZpMainException();
		}
	}

	private void filterTextBox_EditValueChanged(object sender, EventArgs e)
	{
		// Stop then Start restarts the countdown, so each edit delays filtering by the full
		// interval.
		filterTimer.Stop();
		filterTimer.Start();
	}

	private void filterTimer_Tick(object sender, EventArgs e)
	{
		filterTimer.Stop();

		// Compared lowercased, so a change in letter case alone does not reapply the filter.
		var localFilter = filterTextBox.Text.Trim().ToLowerInvariant();
		if (_previousFilter != localFilter)
		{
			_previousFilter = localFilter;

			SuspendLayout();

			applyFilter();

			ResumeLayout(false);
		}
	}

	private void filterTextBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
	{
		// Setting Text restarts the timer through EditValueChanged; stopping it afterwards cancels
		// that, and the filter is cleared at once with _previousFilter reset to match.
		filterTextBox.Text = string.Empty;
		filterTextBox.Properties.Buttons[0].Visible = false;

		filterTimer.Stop();
		_previousFilter = string.Empty;
		applyFilter();
	}

	private void buttonNew_Click(object sender, EventArgs e)
	{
		using var form = new ArticleStyleEditForm();
		// A fresh style is opened in new mode; after OK the grid reselects the previous row
		// position, not the new style.
		form.Initialize(new WebArticleStyle(), OpenFor.New);

		if (form.ShowDialog(this) == DialogResult.OK)
		{
			ArticleStylesForm.ClearCaches(false);
			populateGrid(true);
		}
	}

	private void ArticlesStylesOwnUserControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
	{
		// Alt+F without Ctrl or Shift is marked as an input key while this control is visible, so
		// the form's KeyDown handler receives it and moves focus to the filter box.
		if (Visible && e is { Alt: true, KeyCode: Keys.F, Control: false, Shift: false })
		{
			e.IsInputKey = true;
		}
	}

	private void ArticlesStylesOwnUserControl_KeyDown(object sender, KeyEventArgs e)
	{
		if (Visible && e is { Alt: true, KeyCode: Keys.F, Control: false, Shift: false })
		{
			filterTextBox.Focus();
		}
	}

	private void buttonFolder_Click(object sender, EventArgs e)
	{
		// Opens the JSON folder of the selected style through the shell; the button is only
		// enabled when a style passes DoUpdateUI's checks.
		AppHost.MainHost.Instance.ShellExecute(((StyleWrapper)stylesGridView.GetRow(stylesGridView.GetSelectedRows()[0]))?.Style?.LoadedFromJsonFolderPath);
	}

	/// <summary>
	/// Refills the grid and then selects the given style by name, replacing the position-based
	/// reselection.
	/// </summary>
	public void FillGridAndSelect(WebArticleStyle style)
	{
		populateGrid(true);
		selectStyle(style);
	}

	#endregion
}
