/*
 * A WinForms control that lists the attributes of one attribute set model in a grid, lets the user
 * add, edit and delete them through a dialog, buttons and a context menu, and filters the rows by
 * typed text. Initialize must be called with the model before Load, because Load fills the grid
 * from it. Each add, edit or delete stores the change through a ShopArticleAttributeController,
 * rebuilds the grid's view models from the model's list and then calls notifyNeedUpdateUI. That
 * call runs DoUpdateUI, which sets the edit and delete buttons from the current selection. Typing
 * in the filter box restarts a timer, and the timer's tick applies the filter only when the
 * trimmed, lowercased text has changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using DevExpress.XtraGrid.Views.Grid;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Tools;
using NorvoFen.Main.AppHost;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using DevExpress.XtraGrid;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;

namespace NorvoFen.Main.Shop.ArticleAttributes
{
	public partial class MainShopArticleAttributesControl : DevExpressXtraUserControlBase
	{
		public MainShopArticleAttributesControl()
		{
			InitializeComponent();

			if (!DesignModeHelper.IsDesignMode)
			{
				new PopupMenuCloseHelper(contextPopupMenu);

				attributesGridView.Init();
			}
		}

		/// <summary>
		/// Set only by Initialize. fillGrid, delete and new read it without a null check, so it
		/// must be set before Load runs.
		/// </summary>
		private ShopArticleAttributeSetModel _model;

		public void Initialize(ShopArticleAttributeSetModel model)
		{
			_model = model;
		}

		public bool CanStore
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Marks the UI as stale and then runs an update pass at once, so the button states follow
		/// a new selection immediately.
		/// </summary>
		private void notifyNeedUpdateUI()
		{
			NotifyNeedUpdateUI();
			PerformUpdateUI(null);
		}

		private void MainShopArticleAttributesControl_Load(object sender, EventArgs e)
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

				// Delete handles any number of selected rows, but edit needs exactly one, because
				// buttonEdit_ItemClick reads only the first selected row.
				buttonDelete.Enabled = attributesGridView.SelectedRowsCount > 0;
				buttonEdit.Enabled = attributesGridView.SelectedRowsCount == 1;
			}
		}

		public override void InitiallyFillLists()
		{
			base.InitiallyFillLists();

			fillGrid();
		}

		private void fillGrid()
		{
			using (new GridViewSelectionPreserver(attributesGridView))
			{
				// When the set has no attribute list, the DataSource becomes null and the grid
				// shows its empty text. Each call builds new view models from the model's list.
				attributesGridControl.DataSource =
					(_model.ArticleAttributes?.Select(m => m.ToViewModel(MainHost.Instance.ShopContext)).ToList());
			}

			applyFilter();
		}

		private void applyFilter()
		{
			// When the trimmed text is empty, the filter is cleared and disabled, and the clear
			// button (Buttons[0]) is hidden.
			var filterSearchString = filterTextBox.Text.Trim();

			if (string.IsNullOrEmpty(filterSearchString))
			{
				attributesGridView.ActiveFilterString = string.Empty;
				attributesGridView.ActiveFilterEnabled = false;

				filterTextBox.Properties.Buttons[0].Visible = false;
			}
			else
			{
				// The text is escaped for the LIKE criteria: % and _ are bracketed so they match
				// literally, and single quotes are doubled. For example, 50%_a'b becomes
				// 50[%][_]a''b, giving [FilterSearchString] LIKE '%50[%][_]a''b%', a substring
				// match.
				string safeFilterSearchString = filterSearchString;
				safeFilterSearchString = safeFilterSearchString.Replace("%", "[%]");
				safeFilterSearchString = safeFilterSearchString.Replace("_", "[_]");
				safeFilterSearchString = safeFilterSearchString.Replace("'", "''");

				attributesGridView.ActiveFilterString = $"[FilterSearchString] LIKE '%{safeFilterSearchString}%'";
				attributesGridView.ActiveFilterEnabled = true;

				filterTextBox.Properties.Buttons[0].Visible = true;
			}
		}

		private void buttonEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// DoUpdateUI enables this button only when exactly one row is selected, so index 0 is
			// that row.
			var selectedRowHandle = attributesGridView.GetSelectedRows()[0];
			var sel = (ShopArticleAttributeViewModel)attributesGridView.GetRow(selectedRowHandle);

			using (var f = new ShopArticleAttributeEditForm())
			{
				// The dialog receives the model itself. The controller stores it only when the
				// dialog returns OK.
				f.Initialize(sel.Model);

				if (f.ShowDialog(this) == DialogResult.OK)
				{
					new ShopArticleAttributeController(MainHost.Instance.ShopContext).Store(sel.Model);

					fillGrid();

					notifyNeedUpdateUI();
				}
			}
		}

		private void buttonDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			var result = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
								{
									Owner = this,
									Text = "Möchten Sie den Attributsatz wirklich endgültig löschen?",
									Caption = NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
									Buttons = MessageBoxButtons.YesNo,
									Icon = MessageBoxIcon.Question,
									DefaultButton = MessageBoxDefaultButton.Button2,
								}
							.SetButtonText(DialogResult.Yes, "Attributsatz löschen")
							.SetButtonText(DialogResult.No, NorvoFen.Main.Properties.Resources.CancelButton));

			// No is the default button, so pressing Enter does not delete.
			if(result == DialogResult.Yes)
			{
				using (new WaitCursor(this))
				{
					var controller = new ShopArticleAttributeController(MainHost.Instance.ShopContext);

					// The grid is rebuilt only after the loop, so the row handles from
					// GetSelectedRows still point at the rows read here. Each row is deleted
					// through the controller and also removed from the set's list.
					foreach(var selectedRowHandle in attributesGridView.GetSelectedRows())
					{
						var vm = ((ShopArticleAttributeViewModel)attributesGridView.GetRow(selectedRowHandle));
						controller.Delete(vm.Model);

						_model.ArticleAttributes.Remove(vm.Model);
					}

					fillGrid();
				}

				notifyNeedUpdateUI();
			}
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			using (var f = new ShopArticleAttributeEditForm())
			{
				// The new attribute is added to the set's list and stored only if the dialog
				// returns OK.
				var attribute = (new ShopArticleAttributeModel()).Initialize(_model, MainHost.Instance.ShopContext);

				f.Initialize(attribute);

				if (f.ShowDialog(this) == DialogResult.OK)
				{
					// A set with no attributes yet has a null list, so a new list is created
					// holding just this attribute.
					if (_model.ArticleAttributes == null)
					{
						_model.ArticleAttributes = new List<ShopArticleAttributeModel>(1) { attribute };
					}
					else
					{
						_model.ArticleAttributes.Add(attribute);
					}

					new ShopArticleAttributeController(MainHost.Instance.ShopContext).Store(attribute);

					fillGrid();

					notifyNeedUpdateUI();
				}
			}
		}

		private void attributesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			notifyNeedUpdateUI();
		}

		private void attributesGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			notifyNeedUpdateUI();
		}

		private void attributesGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			GridView view = (GridView)sender;

			var gridHitInfo = view.CalcHitInfo(e.Point);
			// A right-click on a row first selects that row alone, so edit and delete act on it
			// and not on an earlier multi-selection.
			if (gridHitInfo.InRow)
			{
				view.SafeSelectSingleRow(gridHitInfo.RowHandle);

				contextPopupMenu.ShowPopup(Control.MousePosition);
			}
		}

		private void attributesGridView_SingleClick(object sender, SingleClickEventArgs e)
		{
			// The update runs first so buttonEdit.Enabled reflects the selection made by this
			// click before deciding whether to open the editor.
			notifyNeedUpdateUI();

			if (buttonEdit.Enabled)
			{
				buttonEdit.PerformClick();
			}
		}

		private void attributesGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
		{
			contextPopupMenu.ShowPopup(e.ScreenPosition);
		}

		/// <summary>
		/// The last filter text applied by the timer, trimmed and lowercased. The clear button
		/// resets it to empty.
		/// </summary>
		private string _previousFilter;

		private void filterTextBox_EditValueChanged(object sender, EventArgs e)
		{
			// Restarting the timer on each change applies the filter only after typing pauses for
			// one interval.
			filterTimer.Stop();
			filterTimer.Start();
		}

		private void filterTextBox_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Setting Text raises EditValueChanged, which restarts the timer. The Stop below
			// cancels that restart, and the filter is applied directly.
			filterTextBox.Text = string.Empty;
			filterTextBox.Properties.Buttons[0].Visible = false;

			filterTimer.Stop();

			_previousFilter = string.Empty;

			applyFilter();
		}

		private void filterTimer_Tick(object sender, EventArgs e)
		{
			filterTimer.Stop();

			var filterSearchString = filterTextBox.Text.Trim().ToLowerInvariant();
			// The comparison is on lowercased text, so a change in case alone does not reapply the
			// filter. applyFilter reads the box's text itself.
			if (_previousFilter != filterSearchString)
			{
				_previousFilter = filterSearchString;

				SuspendLayout();

				applyFilter();

				ResumeLayout(false);
			}
		}
	}
}
