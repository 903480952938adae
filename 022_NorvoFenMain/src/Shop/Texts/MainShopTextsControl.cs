/*
 * Shows all shop texts in a grid grouped and sorted by category, opens a dialog matching the kind
 * of the one selected text, and filters rows through the grid's find-filter text. On load,
 * InitiallyFillLists fetches the texts through ShopTextController into the grid and resets the
 * search. After a dialog closes with OK, the edited model is stored and the grid is refilled. Grid
 * and filter events all go through PerformUpdateUI, whose DoUpdateUI decides whether Edit is
 * enabled, so later handlers can rely on that flag.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Internal;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Assets.Images.GenericSelection.FromOnlineHelper;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using NorvoFen.Main.Tools;
using ZetaShortPaths;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;


namespace NorvoFen.Main.Shop.Texts
{
	public partial class MainShopTextsControl : DevExpressXtraUserControlBase
	{
		/// <summary>
		/// Both colors are read from the current skin in the constructor; in design mode the
		/// constructor returns first and they keep their default values.
		/// </summary>
		private readonly Color _grayForeColor;
		private readonly Color _normalForeColor;

		private string _previousFilter;
		/// <summary>
		/// Runs doSearch after a delay once the filter text changes.
		/// </summary>
		readonly OneShotTimerController _timerController = new OneShotTimerController();
		/// <summary>
		/// With 1, any text that still has a character after trimming starts a search; for example
		/// " a" trims to "a", length 1.
		/// </summary>
		private const int _minimumCharactersForSearch = 1;

		public MainShopTextsControl()
		{
			InitializeComponent();

			if (DesignModeHelper.IsDesignMode) return;

			_grayForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
			_normalForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;


			// The helper is created for its effect on contextPopupMenu; the reference is not kept.
			new PopupMenuCloseHelper(contextPopupMenu);

			textsGridView.Init();
			// Lets the find filter also search the hidden FilterSearchString column, which is
			// never shown in the grid.
			textsGridView.FindToColumns += TextsGridView_FindToColumns;
		}

		private void TextsGridView_FindToColumns(object sender, MyGridView.FindToColumnsCollectionEventArgs e)
		{
			// Field names are compared case-insensitively, so the column is added at most once per
			// event.
			var alreadyThere = e.ColumnInfos.Any(c => c.FieldName.EqualsNoCase(gridColumnFilterSearchString.FieldName));
			if (alreadyThere) return;

			// Marked UsedForFilterStringOnly, so the column is only matched by the find text.
			var columnInfo = new GridColumnIDataColumnInfoWrapper(gridColumnFilterSearchString, GridColumnIDataColumnInfoWrapperEnum.UsedForFilterStringOnly);
			e.ColumnInfos.Add(columnInfo);
		}


		private void MainShopTextsControl_Load(object sender, EventArgs e)
		{
			if (DesignModeHelper.IsDesignMode) return;
			InitiallyFillLists();
			FillItemToControls();
			PerformUpdateUI(null);
		}


		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (!information.CanDoUpdateUI(UuiController)) return;

			base.DoUpdateUI(information);

			// Exactly one selected row enables Edit; buttonEdit_ItemClick reads index 0 of the
			// selection and textsGridView_SingleClick checks this flag.
			buttonEdit.Enabled = textsGridView.SelectedRowsCount == 1;
		}

		public override void InitiallyFillLists()
		{
			base.InitiallyFillLists();

			fillGrid();
			clearSearch();
		}

		private void fillGrid()
		{
			// Replacing DataSource inside the preserver keeps the user's selection across a
			// reload, such as the one after an edit.
			using (new GridViewSelectionPreserver(textsGridView))
			{
				var contact_control_items = new ShopTextController(MainHost.Instance.ShopContext).GetAllTexts().ToList();
				textsGridControl.DataSource = contact_control_items;
			}
			applyFilter();
		}

		private void applyFilter()
		{

		}

		#region ContextMenu

		private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Depends on DoUpdateUI having enabled Edit only when exactly one row is selected.
			int selected_index = textsGridView.GetSelectedRows()[0];
			var shopTextViewModel = (ShopTextViewModel) textsGridView.GetRow(selected_index);
			ShopTextKind shopTextKind = shopTextViewModel.Info.Kind;

			// Each text kind has its own editor dialog; any result other than OK returns before
			// storing, and an unknown kind throws.
			switch (shopTextKind)
			{
				case ShopTextKind.SingleLine:
				{
					using (var form = new MainShopTextEditSingleLineForm())
					{
						form.Initialize(shopTextViewModel);
						if (form.ShowDialog(this) != DialogResult.OK)
						{
							return;
						}
					}
					break;
				}

				case ShopTextKind.MultiLineHtml:
				{
					using (var form = new MainShopTextEditMultiLineHtmlForm())
					{
						form.Initialize(shopTextViewModel);
						if (form.ShowDialog(this) != DialogResult.OK)
						{
							return;
						}
					}
					break;
				}

				case ShopTextKind.MultiLineText:
				{
					using (var form = new MainShopTextEditMultiLineTextForm())
					{
						form.Initialize(shopTextViewModel);
						if (form.ShowDialog(this) != DialogResult.OK)
						{
							return;
						}
					}
					break;
				}

				case ShopTextKind.MultiLineHtmlSource:
				{
					using (var form = new MainShopTextEditMultiLineHtmlSourceForm())
					{
						form.Initialize(shopTextViewModel);
						if (form.ShowDialog(this) != DialogResult.OK)
						{
							return;
						}
					}
					break;
				}

				default:
					throw new ArgumentOutOfRangeException();
			}


			// Reached only after an OK result; the model is stored and the grid refilled so the
			// displayed excerpt shows the new value.
			var shopTextController = new ShopTextController(MainHost.Instance.ShopContext);
			shopTextController.Store(shopTextViewModel.Model);
			fillGrid();
			PerformUpdateUI(null);
		}


		#endregion

		#region Grid

		private void textsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			PerformUpdateUI(null);
		}

		private void textsGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			PerformUpdateUI(null);
		}

		private void textsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			var view = (GridView) sender;
			GridHitInfo hit_info = view.CalcHitInfo(e.Point);
			// A right-click outside any row shows no menu; on a row, that row becomes the only
			// selection, so Edit applies to it.
			if (hit_info.InRow)
			{
				view.SafeSelectSingleRow(hit_info.RowHandle);
				contextPopupMenu.ShowPopup(MousePosition);
			}
		}

		private void textsGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			var shopTextViewModel = (ShopTextViewModel)textsGridView.GetRow(e.RowHandle);

			if (e.Column == valueGridColumn)
			{
				// Gray marks texts whose ValueFromDB is null or empty; the check uses the database
				// value, not the ValueExcerpt shown in the column.
				e.Appearance.ForeColor = String.IsNullOrEmpty(shopTextViewModel.ValueFromDB)
					? _grayForeColor
					: _normalForeColor;
			}
		}

		private void textsGridView_SingleClick(object sender, SingleClickEventArgs e)
		{
			// Updates the UI first so buttonEdit.Enabled reflects the selection made by this click
			// before the editor is opened.
			PerformUpdateUI(null);

			if (buttonEdit.Enabled)
			{
				buttonEdit.PerformClick();
			}
		}

		private void textsGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
		{
			contextPopupMenu.ShowPopup(e.ScreenPosition);
		}
		#endregion

		#region Filtering

		private void filterTextBox_EditValueChanged(object sender, EventArgs e)
		{
			PerformUpdateUI(null);

			// Whitespace-only text trims to length 0 and falls to the else branch, which clears
			// the search.
			if (filterTextBox.Text.Trim().Length >= _minimumCharactersForSearch)
			{
				filterTextBox.Properties.Buttons[0].Visible = true;
				_timerController.RunDelayed(10, SystemInformation.MouseHoverTime, doSearch);
			}
			else
			{
				if (String.IsNullOrWhiteSpace(filterTextBox.Text))
				{
					clearSearch();
				}
			}
		}



		private void filterTextBox_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			filterTextBox.Text = string.Empty;
			filterTextBox.Properties.Buttons[0].Visible = false;
			filterTimer.Stop();
			clearSearch();
		}

		private void filterTimer_Tick(object sender, EventArgs e)
		{
			// Dummy
			filterTimer.Stop();
		}

		private void doSearch()
		{
			// Checked again because the text may have changed while the delayed call was waiting.
			if (String.IsNullOrWhiteSpace(filterTextBox.Text))
			{
				clearSearch();
				return;
			}
			// The trimmed text becomes the grid's find filter.
			textsGridView.FindFilterText = filterTextBox.Text.Trim();
		}

		private void clearSearch()
		{
			// InitiallyFillLists also calls this, so each initial fill starts unfiltered; the
			// refill after an edit keeps the current filter.
			filterTextBox.Text = string.Empty;
			textsGridView.FindFilterText = string.Empty;
			filterTextBox.Properties.Buttons[0].Visible = false;
			PerformUpdateUI(null);
		}
		#endregion
	}
}
