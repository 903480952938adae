/*
 * Lists the articles of one shop category in a grid and lets the user add, edit, delete,
 * duplicate, toggle active, filter and reorder them by drag and drop. Initialize must be called
 * with the category before InitiallyFillLists, because fillGrid and the button handlers read
 * _model and the store-check callback. The grid's data source is a
 * ShopArticleForCategoryViewModelCollection that the handlers change in place with Add, Remove,
 * ResetItem and SortSimple instead of reloading it. Filter typing is debounced through
 * filterTimer. Drag and drop gives the moved article an order position between its new neighbors
 * and stores it at once.
 */
#region Using-Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;
using NorvoFen.Main.Shop.Articles;
using NorvoFen.Main.Shop.CategoriesAndArticles.Main;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Common;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

#endregion

namespace NorvoFen.Main.Shop.Categories
{
public class ShopCategoryArticlesEditControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
{
	public ShopCategoryArticlesEditControl()
	{
		InitializeComponent();

		// Skin colors, the image cache and grid setup are only prepared at runtime; in the
		// designer these fields keep their defaults.
		if (!NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode)
		{
			// Both colors are read once from the current skin; articlesGridView_RowCellStyle picks
			// between them per row.
			_grayForeColor = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
			_normalForeColor = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;

			_genericImageCachingContext = new GenericImageCachingContext();
			// Only the constructor call matters here; the created instance is not kept.
			_ = new PopupMenuCloseHelper(contextPopupMenu);

			gridView.Init();
		}
	}

	/// <summary>
	/// Must run before InitiallyFillLists; the callback is awaited by buttonNew_Click to decide
	/// whether a new article may be added.
	/// </summary>
	public void Initialize(ShopCategoryModel model, Func<Task<bool>> checkNeedCanStoreCategory)
	{
		_model = model;
		_checkNeedCanStoreCategory = checkNeedCanStoreCategory;
	}

	/// <summary>
	/// This control never blocks storing the category.
	/// </summary>
	public bool CanStore => true;

	/// <summary>
	/// Marks the UI as needing an update and then runs an update pass at once, so the toolbar
	/// buttons follow the new selection immediately.
	/// </summary>
	private void notifyNeedUpdateUI()
	{
		NotifyNeedUpdateUI();
		PerformUpdateUI(null);
	}

	public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
	{
		// Nothing is updated while the shared UuiController disallows updates.
		if (!information.CanDoUpdateUI(UuiController))
		{
			return;
		}

		base.DoUpdateUI(information);

		// Delete and toggle act on any number of selected rows, while edit and duplicate need
		// exactly one: with two rows selected, Delete stays enabled and Edit is disabled.
		buttonDelete.Enabled = gridView.SelectedRowsCount > 0;
		buttonSetActiveInactive.Enabled = gridView.SelectedRowsCount > 0;
		buttonEdit.Enabled = gridView.SelectedRowsCount == 1;
		buttonDuplicateArticle.Enabled = gridView.SelectedRowsCount == 1;
	}

	public override void InitiallyFillLists()
	{
		base.InitiallyFillLists();

		fillGrid();
	}

	public override void FillControlsToItem()
	{
		base.FillControlsToItem();

		// Articles are stored by the handlers as soon as they change, so this step only validates.
		ValidateItem();
	}

	/// <summary>
	/// Rebuilds the data source from the database for the current category, and the using scope
	/// keeps the user's selection across the rebuild.
	/// </summary>
	private void fillGrid()
	{
		using (new GridViewSelectionPreserver(gridView))
		{
			var context = MainHost.Instance.ShopContext;

			// An unsaved category has a null Id and is queried as category 0.
			var l = new ShopArticleForCategoryViewModelCollection(new ShopArticleInListController(context)
				.GetArticlesInCategory(_model.Id ?? 0)
			.Select(m => m.ToViewModel(_genericImageCachingContext, context, this)).ToList());

			// Order positions are ensured before SortSimple orders the list by them, so moveRow
			// has values to place rows between.
			NorvoFen.RuntimeBase.Model.OrderPositionHelper.EnsureOrderPositionsSet(
				l, new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.AllowAsynchronousExecutionButLimitDatabaseAccessToOriginalContextWebProject, ShopContext = context });

			l.SortSimple();
			gridControl.DataSource = l;
		}

		// The filter is applied again after the data source has been replaced.
		applyFilter();
	}

	/// <summary>
	/// An empty or whitespace-only text clears the grid filter and hides the clear button
	/// Buttons[0]; any other text filters FilterSearchString with a contains-style LIKE.
	/// </summary>
	private void applyFilter()
	{
		string txt = filterTextBox.Text.Trim();

		if (string.IsNullOrEmpty(txt))
		{
			gridView.ActiveFilterString = string.Empty;
			gridView.ActiveFilterEnabled = false;
			filterTextBox.Properties.Buttons[0].Visible = false;
		}
		else
		{
			// Wildcards and quotes are escaped so the text matches literally: typing 50%_a'b
			// yields [FilterSearchString] LIKE '%50[%][_]a''b%'.
			string temp = txt;
			temp = temp.Replace("%", "[%]");
			temp = temp.Replace("_", "[_]");
			temp = temp.Replace("'", "''");

			string filterText = "[FilterSearchString] LIKE '%" + temp + "%'";
			gridView.ActiveFilterString = filterText;
			gridView.ActiveFilterEnabled = true;
			filterTextBox.Properties.Buttons[0].Visible = true;
		}
	}

	/// <summary>
	/// Runs with exactly one selected row, since DoUpdateUI only enables Edit then. The article is
	/// reloaded, edited in a modal form and stored; afterwards its row is either removed or
	/// refreshed in place.
	/// </summary>
	private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
	{
		int handle = gridView.GetSelectedRows()[0];
		var item = (ShopArticleForCategoryViewModel) gridView.GetRow(handle);

		var context = MainHost.Instance.ShopContext;
		var controller = new ShopArticleController(context);
		var shopArticle = controller.GetArticleById(item.ArticleId);

		using (var f = new ShopArticleEditForm())
		{
			f.Initialize(shopArticle, null);
			if (f.ShowDialog(this) == DialogResult.OK)
			{
				ShopStoreHelper.ProtectStore(() => new ShopArticleController(context).Store(shopArticle));

				// Storing can assign an Id, so the row's ArticleId is taken from the stored
				// article before the category check.
				item.ArticleId = shopArticle.Id ?? 0;

				var categories = controller.GetCategoriesForArticle(shopArticle.Id ?? 0);
				// If the stored article is no longer linked to this category its row is dropped;
				// null Ids on either side compare as 0.
				if (categories.None(c => (c.Id ?? 0) == (_model.Id ?? 0)))
				{
					((ShopArticleForCategoryViewModelCollection) gridControl.DataSource).Remove(item);
				}
				else
				{
					// The view model is refilled from the database, and ResetItem makes the grid
					// repaint only this row.
					item.RefillViewModel(_genericImageCachingContext, context, this);
					((ShopArticleForCategoryViewModelCollection) gridControl.DataSource).ResetItem(((ShopArticleForCategoryViewModelCollection)gridControl.DataSource).IndexOf(item));
				}

				notifyNeedUpdateUI();
			}
		}
	}

	/// <summary>
	/// The confirmation defaults to No (Button2), and the question text switches between singular
	/// and plural by the selection count.
	/// </summary>
	private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
	{
		var r = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
		{
			Owner = this,
			Text = gridView.SelectedRowsCount == 1 ? "Möchten Sie den Artikel wirklich endgültig löschen?" : "Möchten Sie die Artikel wirklich endgültig löschen?",
			Caption = NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
			Buttons = MessageBoxButtons.YesNo,
			Icon = MessageBoxIcon.Question,
			DefaultButton = MessageBoxDefaultButton.Button2
		}.SetButtonText(DialogResult.Yes, "Artikel löschen").SetButtonText(DialogResult.No, NorvoFen.Main.Properties.Resources.CancelButton));

		if (r == DialogResult.Yes)
		{
			using (new WaitCursor(this))
			{
				var controller = new ShopArticleController(MainHost.Instance.ShopContext);

				// Rows are collected during the loop and removed afterwards, because removing them
				// from the data source while reading GetSelectedRows would shift the handles still
				// to be read.
				var itemsForDelete = new List<ShopArticleForCategoryViewModel>();
				foreach (int handle in gridView.GetSelectedRows())
				{
					var item = (ShopArticleForCategoryViewModel) gridView.GetRow(handle);

					itemsForDelete.Add(item);

					// Each article is deleted from the database one by one, before any row leaves
					// the grid.
					controller.DeleteArticleById(item.ArticleId);
				}

				itemsForDelete.ForEach(u => ((ShopArticleForCategoryViewModelCollection) gridControl.DataSource).Remove(u));
			}

			notifyNeedUpdateUI();
		}
	}

	/// <summary>
	/// Toggles the active state of every selected article in the database, then refreshes each row
	/// so its text color follows the new state.
	/// </summary>
	private void buttonSetActiveInactive_ItemClick(object sender, ItemClickEventArgs e)
	{
		var context = MainHost.Instance.ShopContext;
		var controller = new ShopArticleController(context);

		foreach (int handle in gridView.GetSelectedRows())
		{
			var item = (ShopArticleForCategoryViewModel) gridView.GetRow(handle);

			controller.ToggleActive(item.ArticleId);

			item.RefillViewModel(_genericImageCachingContext, context, this);
			((ShopArticleForCategoryViewModelCollection) gridControl.DataSource).ResetItem(((ShopArticleForCategoryViewModelCollection)gridControl.DataSource).IndexOf(item));
		}

		notifyNeedUpdateUI();
	}

	/// <summary>
	/// The category must first pass the injected check; otherwise an information box asks the user
	/// to complete the category. This handler is async void, so all errors are caught and reported
	/// inside it.
	/// </summary>
	private async void buttonNew_Click(object sender, EventArgs e)
	{
		try
		{
			bool check = await _checkNeedCanStoreCategory.Invoke();
			if (check)
			{
				using (var f = new ShopArticleEditForm())
				{
					var context = MainHost.Instance.ShopContext;

					var articleModel = new ShopArticleModel().Initialize(context);
					// The form receives this category for a new article, whereas editing passes
					// null.
					f.Initialize(articleModel, _model);
					if (f.ShowDialog(this) == DialogResult.OK)
					{
						var controller = new ShopArticleController(context);
						ShopStoreHelper.ProtectStore(() => controller.Store(articleModel));

						var mm = controller.GetCategoriesForArticle(articleModel.Id ?? 0);
						// A row is added only if the stored article is linked to this category; it
						// is appended at the end of the data source without resorting.
						if (mm.Any(c => (c.Id ?? 0) == (_model.Id ?? 0)))
						{
							var cc = new ShopArticleInListController(context);
							var m = cc.GetArticleInCategory(articleModel.Id ?? 0, _model.Id ?? 0);
							var model = m.ToViewModel(_genericImageCachingContext, context, this);
							((ShopArticleForCategoryViewModelCollection) gridControl.DataSource).Add(model);
						}

						notifyNeedUpdateUI();
					}
				}
			}
			else
			{
				MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
				{
					Owner = this,
					Text = @"Bitte füllen Sie die Kategorie vollständig aus, bevor Sie einen Artikel hinzufügen.",
					Caption = NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
					Buttons = MessageBoxButtons.OK,
					Icon = MessageBoxIcon.Information,
					DefaultButton = MessageBoxDefaultButton.Button1
				});
			}
		}
		catch (Exception x)
		{
			// No caller can observe exceptions from an async void handler, so they are reported
			// here.
			MainHost.Instance.NotifyAboutException(x);
		}
	}

	private void articlesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
	{
		notifyNeedUpdateUI();
	}

	private void articlesGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		notifyNeedUpdateUI();
	}

	/// <summary>
	/// Right-clicking a row selects only that row before the menu opens, so the menu commands act
	/// on the clicked row; clicks outside rows open no menu.
	/// </summary>
	private void articlesGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
	{
		var grid = (GridView) sender;

		var hitInfo = grid.CalcHitInfo(e.Point);
		if (hitInfo.InRow)
		{
			grid.SafeSelectSingleRow(hitInfo.RowHandle);
			contextPopupMenu.ShowPopup(Control.MousePosition);
		}
	}

	/// <summary>
	/// The UI is updated first so buttonEdit.Enabled reflects the selection made by this click; a
	/// click that leaves one row selected opens the editor.
	/// </summary>
	private void articlesGridView_SingleClick(object sender, SingleClickEventArgs e)
	{
		notifyNeedUpdateUI();

		if (buttonEdit.Enabled)
		{
			buttonEdit.PerformClick();
		}
	}

	private void articlesGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
	{
		contextPopupMenu.ShowPopup(e.ScreenPosition);
	}

	/// <summary>
	/// Restarting the timer on each change debounces typing, so the filter runs only after the
	/// interval passes without another change.
	/// </summary>
	private void filterTextBox_EditValueChanged(object sender, EventArgs e)
	{
		filterTimer.Stop();
		filterTimer.Start();
	}

	/// <summary>
	/// Clearing resets _previousFilter and stops any pending tick, so the next typed text always
	/// counts as a change.
	/// </summary>
	private void filterTextBox_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		filterTextBox.Text = string.Empty;
		filterTextBox.Properties.Buttons[0].Visible = false;

		filterTimer.Stop();
		_previousFilter = string.Empty;

		applyFilter();
	}

	/// <summary>
	/// Comparison uses the trimmed, lowercased text, so changing only the case or the surrounding
	/// spaces (for example from "shirt " to "Shirt") does not apply the filter again.
	/// </summary>
	private void filterTimer_Tick(object sender, EventArgs e)
	{
		filterTimer.Stop();

		string s = filterTextBox.Text.Trim().ToLowerInvariant();
		if (_previousFilter != s)
		{
			_previousFilter = s;
			SuspendLayout();
			applyFilter();
			ResumeLayout(false);
		}
	}

	/// <summary>
	/// Inactive articles are drawn in the skin's disabled-text color and active ones in the normal
	/// dialog text color.
	/// </summary>
	private void articlesGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
	{
		var commonMarktplatzListModel = (ShopArticleForCategoryViewModel) gridView.GetRow(e.RowHandle);
		e.Appearance.ForeColor = commonMarktplatzListModel.IsActiveBool ? _normalForeColor : _grayForeColor;
	}

	/// <summary>
	/// Returns the article ids in data source order, or an empty array while no data source is set.
	/// </summary>
	public int[] GetArticleIds()
	{
		var l = (ShopArticleForCategoryViewModelCollection) gridControl.DataSource;
		return l?.Select(c => c.ArticleId).ToArray() ?? Array.Empty<int>();
	}

	/// <summary>
	/// All clones are made inside one ProtectStore call. Each clone that is linked to this category
	/// is appended to the grid, and if exactly one was added, its row is selected and opened in the
	/// editor.
	/// </summary>
	private void buttonDuplicateArticle_ItemClick(object sender, ItemClickEventArgs e)
	{
		var context = MainHost.Instance.ShopContext;
		var controller = new ShopArticleController(context);

		var clones = new List<ShopArticleForCategoryViewModel>();

		using (new WaitCursor(this, WaitCursorOption.DoesNotEnableControlAfter))
		{
			ShopStoreHelper.ProtectStore(() =>
			{
				foreach (int handle in gridView.GetSelectedRows())
				{
					var item = (ShopArticleForCategoryViewModel) gridView.GetRow(handle);

					var source = controller.GetArticleById(item.ArticleId);

					var helper = new ShopArticleCloneController(context);
					var clone = helper.CloneArticle(source);

					var categories = controller.GetCategoriesForArticle(clone.Id ?? 0);
					if (categories.Any(c => (c.Id ?? 0) == (_model.Id ?? 0)))
					{
						var cc = new ShopArticleInListController(context);
						var m = cc.GetArticleInCategory(clone.Id ?? 0, _model.Id ?? 0);
						var model = m.ToViewModel(_genericImageCachingContext, context, this);
						((ShopArticleForCategoryViewModelCollection)gridControl.DataSource).Add(model);
						clones.Add(model);
					}
				}
			});
		}

		if (clones.Count == 1)
		{
			var clone = clones.First();

			// The comparison is by reference, so it finds the very view model added above, using
			// row handles 0 to DataRowCount-1.
			for (int i = 0; i < gridView.DataRowCount; ++i)
			{
				var item = (ShopArticleForCategoryViewModel) gridView.GetRow(i);
				if (item == clone)
				{
					gridView.ClearSelection();
					gridView.SelectRow(i);
					gridView.FocusedRowHandle = i;

					// The selection set just before makes buttonEdit_ItemClick read this clone's
					// row.
					buttonEdit.PerformClick();
					return;
				}
			}
		}
	}

	private readonly Color _grayForeColor;
	private readonly Color _normalForeColor;
	private readonly IGenericImageCachingContext _genericImageCachingContext;

	/// <summary>
	/// Set by Initialize; its Id scopes every query and every category-membership check.
	/// </summary>
	private ShopCategoryModel _model;
	private Func<Task<bool>> _checkNeedCanStoreCategory;
	/// <summary>
	/// Starts as null, so the first timer tick always applies the filter.
	/// </summary>
	private string _previousFilter;

	private System.ComponentModel.IContainer components;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
	private DevExpress.XtraBars.BarDockControl barDockControlTop;
	private DevExpress.XtraBars.BarDockControl barDockControlBottom;
	private DevExpress.XtraBars.BarDockControl barDockControlLeft;
	private DevExpress.XtraBars.BarDockControl barDockControlRight;
	private DevExpress.XtraBars.BarButtonItem buttonEdit;
	private DevExpress.XtraBars.BarButtonItem buttonDelete;
	private DevExpress.XtraBars.BarButtonItem buttonSetActiveInactive;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu contextPopupMenu;
	private System.Windows.Forms.Timer filterTimer;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNew2;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit filterTextBox;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl gridControl;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView gridView;
	private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
	private DevExpress.XtraGrid.Columns.GridColumn valueGridColumn;
	private DevExpress.XtraGrid.Columns.GridColumn priceGridColumn;
	private DevExpress.XtraGrid.Columns.GridColumn activeGridColumn;
	private DevExpress.XtraBars.BarButtonItem buttonDuplicateArticle;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl2;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController toolTipController;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

	/// <summary>
	/// Row hit recorded on a plain left mouse down; gridView_MouseMove turns it into a drag and
	/// then clears it.
	/// </summary>
	private GridHitInfo _downHitInfo;

	/// <summary>
	/// Disposing components also disposes the designer-created items registered with it, such as
	/// filterTimer and the popup menu.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	#region Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
		DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
		DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
		DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
		DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ShopCategoryArticlesEditControl));
		this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
		this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
		this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
		this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
		this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
		this.buttonEdit = new DevExpress.XtraBars.BarButtonItem();
		this.buttonDelete = new DevExpress.XtraBars.BarButtonItem();
		this.buttonSetActiveInactive = new DevExpress.XtraBars.BarButtonItem();
		this.buttonDuplicateArticle = new DevExpress.XtraBars.BarButtonItem();
		this.contextPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
		this.filterTimer = new System.Windows.Forms.Timer(this.components);
		this.buttonNew2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		this.filterTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
		this.gridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
		this.gridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
		this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.valueGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.priceGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.activeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.mySimpleSvgPictureControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
		this.toolTipController = new NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController(this.components);
		this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
		((System.ComponentModel.ISupportInitialize) (this.barManager)).BeginInit();
		((System.ComponentModel.ISupportInitialize) (this.contextPopupMenu)).BeginInit();
		((System.ComponentModel.ISupportInitialize) (this.filterTextBox)).BeginInit();
		((System.ComponentModel.ISupportInitialize) (this.filterTextBox.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize) (this.gridControl)).BeginInit();
		((System.ComponentModel.ISupportInitialize) (this.gridView)).BeginInit();
		((System.ComponentModel.ISupportInitialize) (this.myNormalTablePanel1)).BeginInit();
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
		this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonEdit,
            this.buttonDelete,
            this.buttonSetActiveInactive,
            this.buttonDuplicateArticle});
		this.barManager.MaxItemId = 19;
		// 
		// barDockControlTop
		// 
		this.barDockControlTop.CausesValidation = false;
		this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
		this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
		this.barDockControlTop.Manager = this.barManager;
		this.barDockControlTop.Size = new System.Drawing.Size(150, 0);
		// 
		// barDockControlBottom
		// 
		this.barDockControlBottom.CausesValidation = false;
		this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.barDockControlBottom.Location = new System.Drawing.Point(0, 150);
		this.barDockControlBottom.Manager = this.barManager;
		this.barDockControlBottom.Size = new System.Drawing.Size(150, 0);
		// 
		// barDockControlLeft
		// 
		this.barDockControlLeft.CausesValidation = false;
		this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
		this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
		this.barDockControlLeft.Manager = this.barManager;
		this.barDockControlLeft.Size = new System.Drawing.Size(0, 150);
		// 
		// barDockControlRight
		// 
		this.barDockControlRight.CausesValidation = false;
		this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
		this.barDockControlRight.Location = new System.Drawing.Point(150, 0);
		this.barDockControlRight.Manager = this.barManager;
		this.barDockControlRight.Size = new System.Drawing.Size(0, 150);
		// 
		// buttonEdit
		// 
		this.buttonEdit.Caption = "Bearbeiten";
		this.buttonEdit.Id = 15;
		this.buttonEdit.Name = "buttonEdit";
		this.buttonEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEdit_ItemClick);
		// 
		// buttonDelete
		// 
		this.buttonDelete.Caption = "Löschen";
		this.buttonDelete.Id = 16;
		this.buttonDelete.Name = "buttonDelete";
		this.buttonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDelete_ItemClick);
		// 
		// buttonSetActiveInactive
		// 
		this.buttonSetActiveInactive.Caption = "Aktiv/inaktiv setzen";
		this.buttonSetActiveInactive.Id = 17;
		this.buttonSetActiveInactive.Name = "buttonSetActiveInactive";
		this.buttonSetActiveInactive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSetActiveInactive_ItemClick);
		// 
		// buttonDuplicateArticle
		// 
		this.buttonDuplicateArticle.Caption = "Duplizieren";
		this.buttonDuplicateArticle.Id = 18;
		this.buttonDuplicateArticle.Name = "buttonDuplicateArticle";
		this.buttonDuplicateArticle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDuplicateArticle_ItemClick);
		// 
		// contextPopupMenu
		// 
		this.contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonSetActiveInactive, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDuplicateArticle)});
		this.contextPopupMenu.Manager = this.barManager;
		this.contextPopupMenu.Name = "contextPopupMenu";
		// 
		// filterTimer
		// 
		this.filterTimer.Tick += new System.EventHandler(this.filterTimer_Tick);
		// 
		// buttonNew2
		// 
		this.buttonNew2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		this.buttonNew2.Appearance.Options.UseFont = true;
		this.buttonNew2.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (185)))), ((int) (((byte) (185)))), ((int) (((byte) (185)))));
		this.buttonNew2.AppearanceDisabled.Options.UseForeColor = true;
		this.myNormalTablePanel1.SetColumn(this.buttonNew2, 0);
		this.buttonNew2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.buttonNew2.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		this.buttonNew2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.buttonNew2.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		this.buttonNew2.InternalImageOffset = new System.Drawing.Point(0, 0);
		this.buttonNew2.Location = new System.Drawing.Point(0, 0);
		this.buttonNew2.Margin = new System.Windows.Forms.Padding(0);
		this.buttonNew2.MinimumSize = new System.Drawing.Size(0, 26);
		this.buttonNew2.Name = "buttonNew2";
		this.myNormalTablePanel1.SetRow(this.buttonNew2, 0);
		this.buttonNew2.Size = new System.Drawing.Size(120, 26);
		this.buttonNew2.TabIndex = 4;
		this.buttonNew2.Text = "NEUER ARTIKEL";
		this.buttonNew2.WantDrawFocusRectangle = true;
		this.buttonNew2.Click += new System.EventHandler(this.buttonNew_Click);
		// 
		// filterTextBox
		// 
		this.filterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.myNormalTablePanel1.SetColumn(this.filterTextBox, 0);
		this.myNormalTablePanel1.SetColumnSpan(this.filterTextBox, 3);
		this.filterTextBox.Location = new System.Drawing.Point(0, 120);
		this.filterTextBox.Margin = new System.Windows.Forms.Padding(0);
		this.filterTextBox.Name = "filterTextBox";
		this.filterTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		this.filterTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		this.filterTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (79)))), ((int) (((byte) (79)))), ((int) (((byte) (79)))));
		this.filterTextBox.Properties.Appearance.Options.UseFont = true;
		this.filterTextBox.Properties.Appearance.Options.UseForeColor = true;
		this.filterTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (185)))), ((int) (((byte) (185)))), ((int) (((byte) (185)))));
		this.filterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
		this.filterTextBox.Properties.AutoHeight = false;
		serializableAppearanceObject5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (54)))), ((int) (((byte) (59)))), ((int) (((byte) (67)))));
		serializableAppearanceObject5.Options.UseForeColor = true;
		serializableAppearanceObject5.Options.UseTextOptions = true;
		serializableAppearanceObject6.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (54)))), ((int) (((byte) (59)))), ((int) (((byte) (67)))));
		serializableAppearanceObject6.Options.UseForeColor = true;
		serializableAppearanceObject6.Options.UseTextOptions = true;
		serializableAppearanceObject7.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (54)))), ((int) (((byte) (59)))), ((int) (((byte) (67)))));
		serializableAppearanceObject7.Options.UseForeColor = true;
		serializableAppearanceObject7.Options.UseTextOptions = true;
		serializableAppearanceObject8.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (54)))), ((int) (((byte) (59)))), ((int) (((byte) (67)))));
		serializableAppearanceObject8.Options.UseForeColor = true;
		serializableAppearanceObject8.Options.UseTextOptions = true;
		this.filterTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
		this.filterTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		this.filterTextBox.Properties.NullValuePrompt = "Filter";
		this.filterTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditValueChanged | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
		this.filterTextBox.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.filterTextBox_Properties_ButtonClick);
		this.filterTextBox.Properties.EditValueChanged += new System.EventHandler(this.filterTextBox_EditValueChanged);
		this.myNormalTablePanel1.SetRow(this.filterTextBox, 2);
		this.filterTextBox.Size = new System.Drawing.Size(150, 30);
		this.filterTextBox.TabIndex = 6;
		// 
		// gridControl
		// 
		this.gridControl.AllowDrop = true;
		this.myNormalTablePanel1.SetColumn(this.gridControl, 0);
		this.myNormalTablePanel1.SetColumnSpan(this.gridControl, 3);
		this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.gridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
		this.gridControl.Location = new System.Drawing.Point(0, 38);
		this.gridControl.MainView = this.gridView;
		this.gridControl.Margin = new System.Windows.Forms.Padding(0, 12, 0, 6);
		this.gridControl.Name = "gridControl";
		this.myNormalTablePanel1.SetRow(this.gridControl, 1);
		this.gridControl.Size = new System.Drawing.Size(150, 76);
		this.gridControl.TabIndex = 5;
		this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
		this.gridControl.Paint += new System.Windows.Forms.PaintEventHandler(this.gridControl_Paint);
		this.gridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControl_DragDrop);
		this.gridControl.DragOver += new System.Windows.Forms.DragEventHandler(this.gridControl_DragOver);
		this.gridControl.DragLeave += new System.EventHandler(this.gridControl_DragLeave);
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
		this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameGridColumn,
            this.valueGridColumn,
            this.priceGridColumn,
            this.activeGridColumn});
		this.gridView.DetailHeight = 297;
		this.gridView.EmptyText = "Keine Elemente";
		this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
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
		this.gridView.OptionsEditForm.PopupEditFormWidth = 700;
		this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
		this.gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
		this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
		this.gridView.OptionsSelection.MultiSelect = true;
		this.gridView.OptionsSelection.UseIndicatorForSelection = false;
		this.gridView.OptionsView.EnableAppearanceEvenRow = true;
		this.gridView.OptionsView.EnableAppearanceOddRow = true;
		this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
		this.gridView.OptionsView.ShowGroupPanel = false;
		this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
		this.gridView.OptionsView.ShowIndicator = false;
		this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
		this.gridView.WantHotTrack = true;
		this.gridView.WantHoverMenuIcon = true;
		this.gridView.NeedShowHoverMenu += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.NeedShowHoverMenuEventArgs>(this.articlesGridView_NeedShowHoverMenu);
		this.gridView.SingleClick += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.SingleClickEventArgs>(this.articlesGridView_SingleClick);
		this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.articlesGridView_RowCellStyle);
		this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.articlesGridView_PopupMenuShowing);
		this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.articlesGridView_SelectionChanged);
		this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.articlesGridView_FocusedRowChanged);
		this.gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseDown);
		this.gridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseMove);
		// 
		// nameGridColumn
		// 
		this.nameGridColumn.Caption = "Name";
		this.nameGridColumn.FieldName = "Name";
		this.nameGridColumn.MinWidth = 17;
		this.nameGridColumn.Name = "nameGridColumn";
		this.nameGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.nameGridColumn.Visible = true;
		this.nameGridColumn.VisibleIndex = 0;
		this.nameGridColumn.Width = 133;
		// 
		// valueGridColumn
		// 
		this.valueGridColumn.Caption = "Nr.";
		this.valueGridColumn.FieldName = "Number";
		this.valueGridColumn.MinWidth = 10;
		this.valueGridColumn.Name = "valueGridColumn";
		this.valueGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.valueGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
		this.valueGridColumn.Visible = true;
		this.valueGridColumn.VisibleIndex = 1;
		this.valueGridColumn.Width = 87;
		// 
		// priceGridColumn
		// 
		this.priceGridColumn.AppearanceCell.Options.UseTextOptions = true;
		this.priceGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.priceGridColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.priceGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.priceGridColumn.Caption = "Preis";
		this.priceGridColumn.FieldName = "Price";
		this.priceGridColumn.MinWidth = 17;
		this.priceGridColumn.Name = "priceGridColumn";
		this.priceGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.priceGridColumn.OptionsColumn.FixedWidth = true;
		this.priceGridColumn.Visible = true;
		this.priceGridColumn.VisibleIndex = 2;
		this.priceGridColumn.Width = 87;
		// 
		// activeGridColumn
		// 
		this.activeGridColumn.AppearanceCell.Options.UseTextOptions = true;
		this.activeGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.activeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.activeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.activeGridColumn.Caption = "Aktiv";
		this.activeGridColumn.FieldName = "IsActive";
		this.activeGridColumn.MinWidth = 17;
		this.activeGridColumn.Name = "activeGridColumn";
		this.activeGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.activeGridColumn.OptionsColumn.FixedWidth = true;
		this.activeGridColumn.Visible = true;
		this.activeGridColumn.VisibleIndex = 3;
		this.activeGridColumn.Width = 66;
		// 
		// mySimpleSvgPictureControl2
		// 
		this.myNormalTablePanel1.SetColumn(this.mySimpleSvgPictureControl2, 2);
		this.mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Help;
		this.mySimpleSvgPictureControl2.Dock = System.Windows.Forms.DockStyle.Left;
		this.mySimpleSvgPictureControl2.Font = new System.Drawing.Font("Segoe UI", 10F);
		this.mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (250)))), ((int) (((byte) (250)))), ((int) (((byte) (250)))));
		this.mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (106)))), ((int) (((byte) (106)))), ((int) (((byte) (106)))));
		this.mySimpleSvgPictureControl2.Location = new System.Drawing.Point(136, 6);
		this.mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
		this.mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
		this.myNormalTablePanel1.SetRow(this.mySimpleSvgPictureControl2, 0);
		this.mySimpleSvgPictureControl2.Size = new System.Drawing.Size(14, 14);
		this.mySimpleSvgPictureControl2.SvgImage = ((DevExpress.Utils.Svg.SvgImage) (componentResourceManager.GetObject("mySimpleSvgPictureControl2.SvgImage")));
		this.mySimpleSvgPictureControl2.TabIndex = 121;
		this.mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
		this.toolTipController.SetToolTip(this.mySimpleSvgPictureControl2, "Ändern Sie die Optionen-Reihenfolge durch Drag and Drop mit der Maus");
		// 
		// toolTipController
		// 
		this.toolTipController.AutoPopDelay = 50000;
		this.toolTipController.InitialDelay = 200;
		// 
		// myNormalTablePanel1
		// 
		this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 120F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
		this.myNormalTablePanel1.Controls.Add(this.filterTextBox);
		this.myNormalTablePanel1.Controls.Add(this.buttonNew2);
		this.myNormalTablePanel1.Controls.Add(this.gridControl);
		this.myNormalTablePanel1.Controls.Add(this.mySimpleSvgPictureControl2);
		this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
		this.myNormalTablePanel1.Name = "myNormalTablePanel1";
		this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
		this.myNormalTablePanel1.Size = new System.Drawing.Size(150, 150);
		this.myNormalTablePanel1.TabIndex = 126;
		// 
		// ShopCategoryArticlesEditControl
		// 
		this.Appearance.BackColor = System.Drawing.Color.Transparent;
		this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (54)))), ((int) (((byte) (59)))), ((int) (((byte) (67)))));
		this.Appearance.Options.UseBackColor = true;
		this.Appearance.Options.UseFont = true;
		this.Appearance.Options.UseForeColor = true;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.myNormalTablePanel1);
		this.Controls.Add(this.barDockControlLeft);
		this.Controls.Add(this.barDockControlRight);
		this.Controls.Add(this.barDockControlBottom);
		this.Controls.Add(this.barDockControlTop);
		this.Margin = new System.Windows.Forms.Padding(0);
		this.Name = "ShopCategoryArticlesEditControl";
		((System.ComponentModel.ISupportInitialize) (this.barManager)).EndInit();
		((System.ComponentModel.ISupportInitialize) (this.contextPopupMenu)).EndInit();
		((System.ComponentModel.ISupportInitialize) (this.filterTextBox.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize) (this.filterTextBox)).EndInit();
		((System.ComponentModel.ISupportInitialize) (this.gridControl)).EndInit();
		((System.ComponentModel.ISupportInitialize) (this.gridView)).EndInit();
		((System.ComponentModel.ISupportInitialize) (this.myNormalTablePanel1)).EndInit();
		this.myNormalTablePanel1.ResumeLayout(false);
		this.myNormalTablePanel1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion

	/// <summary>
	/// The drop indicator line is drawn after the grid has painted its rows.
	/// </summary>
	private void gridControl_Paint(object sender, PaintEventArgs e)
	{
		paintForDragAndDrop((GridControl) sender, e.Graphics);
	}

	/// <summary>
	/// A drag is armed only for a left press with no modifier keys on a real row, so Ctrl and Shift
	/// clicks keep their multi-select behavior.
	/// </summary>
	private void gridView_MouseDown(object sender, MouseEventArgs e)
	{
		var grid = (GridView) sender;

		_downHitInfo = null;

		var info = grid.CalcHitInfo(new Point(e.X, e.Y));
		if (Control.ModifierKeys == Keys.None && e.Button == MouseButtons.Left && info.InRow && info.RowHandle != GridControl.NewItemRowHandle)
		{
			_downHitInfo = info;
		}
	}

	/// <summary>
	/// The drag-size rectangle is centered on the press point: a 4x4 size around (100,50) covers x
	/// 98 to 101 and y 48 to 51. Once the pointer leaves it, DoDragDrop starts with the GridHitInfo
	/// as data.
	/// </summary>
	private void gridView_MouseMove(object sender, MouseEventArgs e)
	{
		var grid = (GridView) sender;

		if (e.Button == MouseButtons.Left && _downHitInfo != null)
		{
			Size dragSize = SystemInformation.DragSize;
			var dragRect = new Rectangle(new Point(_downHitInfo.HitPoint.X - dragSize.Width / 2, _downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

			if (!dragRect.Contains(new Point(e.X, e.Y)))
			{
				grid.GridControl.DoDragDrop(_downHitInfo, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll);
				// DoDragDrop returns only when the drag ends, and clearing the hit here stops
				// later mouse moves from starting a second drag.
				_downHitInfo = null;
			}
		}
	}

	/// <summary>
	/// Only drags that carry a GridHitInfo from this grid's rows are handled; any other data leaves
	/// the effect unchanged.
	/// </summary>
	private void gridControl_DragOver(object sender, DragEventArgs e)
	{
		if (e.Data.GetDataPresent(typeof(GridHitInfo)))
		{
			var sourceHit = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
			if (sourceHit == null)
			{
				return;
			}

			var control = (GridControl) sender;
			var grid = (GridView) control.MainView;
			GridHitInfo info = grid.CalcHitInfo(control.PointToClient(new Point(e.X, e.Y)));

			Trace.TraceInformation("[DRAGDROP] Hit test: „{0}“.", info.HitTest);

			// The target is -1 over a column header (above the first row), DataRowCount over empty
			// space below the rows, and otherwise the hovered row. Move is then offered only over
			// a row other than the source or over a header.
			switch (info.HitTest)
			{
				case GridHitTest.ColumnButton:
				case GridHitTest.Column:
				{
					dropTargetRowHandle = -1;
					break;
				}

				case GridHitTest.EmptyRow:
				{
					dropTargetRowHandle = grid.DataRowCount;
					break;
				}

				default:
				{
					dropTargetRowHandle = info.RowHandle;
					break;
				}
			}

			// Drop is allowed when a target row is found and differs from the source row.
			e.Effect = (info.InRow || dropTargetRowHandle == -1) && info.RowHandle != sourceHit.RowHandle && info.RowHandle != GridControl.NewItemRowHandle ? DragDropEffects.Move : DragDropEffects.None;
		}
	}

	/// <summary>
	/// The indicator is cleared first (-2), and the rows are then moved using the handle under the
	/// drop point. A target with no row object makes moveRow put the source first.
	/// </summary>
	private void gridControl_DragDrop(object sender, DragEventArgs e)
	{
		dropTargetRowHandle = -2;

		var control = (GridControl) sender;
		var grid = (GridView) control.MainView;

		var sourceHit = (GridHitInfo) e.Data.GetData(typeof(GridHitInfo));
		var targetHit = grid.CalcHitInfo(control.PointToClient(new Point(e.X, e.Y)));

		int sourceRow = sourceHit.RowHandle;
		int targetRow = targetHit.RowHandle;

		moveRow(sourceRow, targetRow);
	}

	private void gridControl_DragLeave(object sender, EventArgs e)
	{
		dropTargetRowHandle = -2;
	}

	/// <summary>
	/// A value of -2 or lower means no indicator, -1 means above the first row, and any other value
	/// is a row handle. Every assignment invalidates the grid so Paint redraws the line.
	/// </summary>
	private int dropTargetRowHandle
	{
		get => _dropTargetRowHandle;
		set
		{
			_dropTargetRowHandle = value;
			gridControl.Invalidate(); // Trigger a repaint of the GridControl.
		}
	}

	/// <summary>
	/// At or past the last row the line goes along the target row's bottom edge; otherwise it goes
	/// along the top edge of the next row. With 5 rows, -1 draws above row 0, 2 draws above row 3,
	/// and 4 draws under row 4; a handle without row info draws nothing.
	/// </summary>
	private void paintForDragAndDrop(GridControl grid, Graphics graphics)
	{
		// Draw the indicator line using the paint event's Graphics object.
		if (dropTargetRowHandle <= -2)
			return;

		var view = (GridView) grid.MainView;
		bool? isDropAtEnd = dropTargetRowHandle >= view.DataRowCount - 1;

		// Calculate the indicator's location based on GridView.ViewInfo's metrics.
		var viewInfo = (GridViewInfo) view.GetViewInfo();
		var rowInfo = viewInfo.GetGridRowInfo(isDropAtEnd ?? false ? dropTargetRowHandle : dropTargetRowHandle + 1);
		if (rowInfo == null)
		{
			return;
		}

		Point p1, p2;
		if (isDropAtEnd ?? false)
		{
			p1 = new Point(rowInfo.Bounds.Left, rowInfo.Bounds.Bottom - 1);
			p2 = new Point(rowInfo.Bounds.Right, rowInfo.Bounds.Bottom - 1);
		}
		else
		{
			p1 = new Point(rowInfo.Bounds.Left, rowInfo.Bounds.Top - 1);
			p2 = new Point(rowInfo.Bounds.Right, rowInfo.Bounds.Top - 1);
		}

		using (var p = new Pen(IndicatorColor, IndicatorHeight))
		{
			graphics.DrawLine(p, p1, p2);
		}
	}

	/// <summary>
	/// Places the source row just after targetRow by giving it an order position between the object
	/// at targetRow and the next row. Dropping on the row directly above the source would not
	/// change the order, so it returns early. With positions 1,2,3,4, dragging row 0 onto row 2
	/// gives (3+4)/2 = 3.5, and the order becomes 2,3,1,4.
	/// </summary>
	private void moveRow(int sourceRow, int targetRow)
	{
		// Ignore if the source and target are the same.
		if (sourceRow == targetRow || sourceRow == targetRow + 1)
		{
			return;
		}

		// Get the source and target row objects from the GridView
		var sourcePosition = (IOrderPositionFloat) gridView.GetRow(targetRow);
		var nextPosition = (IOrderPositionFloat) gridView.GetRow(targetRow + 1);
		var sour = (IOrderPositionFloat) gridView.GetRow(sourceRow);

		// Without an object at targetRow, the source goes one below the first row's position: a
		// first position of 1 gives 0.
		if (sourcePosition == null)
		{
			var firstPosition = (IOrderPositionFloat) gridView.GetRow(0);
			double firstOrderPosition = firstPosition.OrderPosition;
			sour.OrderPosition = firstOrderPosition - 1;
		}
		else
		{
			double sourceOrderPosition = sourcePosition.OrderPosition;
			// When targetRow is the last row, the source goes one past it: 4 gives 5.
			if (nextPosition == null)
			{
				sour.OrderPosition = sourceOrderPosition + 1;
			}
			else
			{
				double nextOrderPosition = nextPosition.OrderPosition;
				sour.OrderPosition = (sourceOrderPosition + nextOrderPosition) / 2;
			}
		}

		// Only the moved article's position is stored; all other rows keep their values.
		sour.StoreOrderPosition(new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.AllowAsynchronousExecutionButLimitDatabaseAccessToOriginalContextWebProject, WebProject = MainHost.Instance.Project });

		// Refresh DataSource and sort it.
		((ShopArticleForCategoryViewModelCollection) gridControl.DataSource).SortSimple();
		gridControl.RefreshDataSource();
		gridView.RefreshData();
		gridControl.Refresh();

		// Highlight and focus the row at its new location.
		int handle = findRowByOrderPosition(sour.OrderPosition);
		gridView.FocusedRowHandle = handle;
		gridView.MakeRowVisible(handle);
	}

	/// <summary>
	/// Returns the first row whose position is within 0.001 of the given value, or 0 if none
	/// matches; positions halved repeatedly can come closer than that, and then the earlier row
	/// wins.
	/// </summary>
	private int findRowByOrderPosition(double orderPosition)
	{
		for (int i = 0; i < gridView.RowCount; i++)
		{
			var sour = (IOrderPositionFloat) gridView.GetRow(i);
			if (Math.Abs(sour.OrderPosition - orderPosition) < 0.001) // Small tolerance for floating point comparison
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

	/// <summary>
	/// Pen width of the drop indicator line, in pixels.
	/// </summary>
	private const int IndicatorHeight = 4;
	private static readonly Color IndicatorColor = DragAndDropConstants.IndicatorColor;
	/// <summary>
	/// Starts at -2, so nothing is drawn until a drag passes over the grid.
	/// </summary>
	private int _dropTargetRowHandle = -2;
}
}
