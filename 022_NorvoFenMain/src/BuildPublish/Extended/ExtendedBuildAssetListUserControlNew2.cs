/*
 * A DevExpress grid control that lists build-publish copy choices as checkable rows, grouped by
 * category. It shows three "all" rows (images, files, templates) and one row for each dirty job
 * that is not related to the current assets. Checking or unchecking a row becomes a call on a
 * lazily created BuildJobDirtyInMemoryManager, which holds the copy state and can write dirty
 * states to the database. InitializeSimple or Initialize must run before anything reads
 * JobDirtyManager. WantPrefillInternal only takes effect if it is set before that first read. Rows
 * are rebuilt by assigning a new array to DataSource, and rows flagged WantInitialSelected are
 * checked afterwards.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.App;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using DevExpress.XtraGrid.Views.Grid;

namespace NorvoFen.Main.BuildPublish.Extended
{
	public class ExtendedBuildAssetListUserControlNew2 : DevExpressXtraUserControlBase
	{
		/// <summary>
		/// Set only by InitializeSimple; checkThrowInitialized reads it before the manager is
		/// created.
		/// </summary>
		private bool _isInitialized;
#pragma warning disable RS0030
		/// <summary>
		/// Stays false until InitiallyFillLists finishes, so check marks set during the first fill
		/// never reach applyCheckChange. Those jobs are marked to copy directly in the fill loop
		/// instead.
		/// </summary>
		private bool _isGridFilled = false;
#pragma warning restore RS0030
		/// <summary>
		/// Re-entrancy guard: for an "all" row, applyCheckChange calls SelectRow on matching job
		/// rows, which raises SelectionChanged again. The guard makes those nested events return at
		/// once, so the all-assets call alone sets the manager state.
		/// </summary>
		private bool _isInsideSelectionChanged = false;
		/// <summary>
		/// Row model for the grid. JobId is never set for the three "all" rows, so it stays 0; job
		/// rows are recognised by a nonzero JobId. WantInitialSelected is a one-shot flag that
		/// selectAllInitialItems consumes.
		/// </summary>
		private sealed class ListItemObject
		{
			public string Name { get; set; }
			public string CategoryName { get; set; }
			public bool WantInitialSelected { get; set; } = false;

			public ListItemType Type { get; init; }
			public long JobId { get; init; }
		}
		private readonly GridCheckMarksSelection _selection = new GridCheckMarksSelection();
		private enum ListItemType
		{
			AllImages,
			AllFiles,
			AllTemplates,
			OneImage,
			OneFile,
			OneOtherEntity
		}

		private BuildJobDirtyInMemoryManager _jobDirtyManager = null;
		/// <summary>
		/// Passed to the manager constructor, so changes made after the first JobDirtyManager read
		/// have no effect.
		/// </summary>
		private bool _wantPrefillInternal = true;

		private IContainer components = null;
		private MyGridControl assetsGridControl;
		private MyGridView assetsGridView;
		private GridColumn nameGridColumn;
		private GridColumn categoryGridColumn;

		public ExtendedBuildAssetListUserControlNew2()
		{
			InitializeComponent();

			// In design mode no handlers are attached and the view is not initialised.
			if (!DesignModeHelper.IsDesignMode)
			{
				Disposed += ExtendedBuildAssetListUserControlNew2_Disposed;
				_selection.SelectionChanged += selection_SelectionChanged;
				assetsGridView.Init();
			}
		}
		
		private void selection_SelectionChanged(object sender, GridCheckMarksSelection.SelectionChangedEventArgs e)
		{
			// Ignores changes made before the first fill completes, changes with no valid row
			// handle, and nested changes. The row's new check state is read back from the
			// selection and passed on, together with its handle, so that "all" rows can cascade.
			if (!_isGridFilled || e.OriginatedFromHandle<0 || _isInsideSelectionChanged)
				return;
			_isInsideSelectionChanged = true;
			NotifyNeedUpdateUI();
			var item = (ListItemObject)assetsGridView.GetRow(e.OriginatedFromHandle);
			var check = _selection.IsRowSelected(e.OriginatedFromHandle, assetsGridView);
			applyCheckChange(item, check, e.OriginatedFromHandle);
			_isInsideSelectionChanged = false;
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int JobsToCopyCount => JobDirtyManager?.AllJobsToCopyCount ?? 0;

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<RenderFileOperationJobInfo> AllJobsToCopy
		{
			// Returns a fresh empty list in design mode; the setter is ignored there.
			get => DesignModeHelper.IsDesignMode ? new List<RenderFileOperationJobInfo>() : (JobDirtyManager?.AllJobsToCopy ?? new List<RenderFileOperationJobInfo>());
			set
			{
				if (!DesignModeHelper.IsDesignMode && JobDirtyManager != null)
					JobDirtyManager.AllJobsToCopy = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool WantPrefillInternal
		{
			set { _wantPrefillInternal = value; }
		}

		/// <summary>
		/// Created on first read from the fields as they are at that moment; later changes to
		/// _storeInformation or _wantPrefillInternal do not reach an existing manager. A read
		/// before initialisation throws ZpMainException, so JobsToCopyCount and every public method
		/// that uses the manager throw too.
		/// </summary>
		public BuildJobDirtyInMemoryManager JobDirtyManager
		{
			get
			{
				if (_jobDirtyManager == null)
				{
					checkThrowInitialized();
					_jobDirtyManager =
						new BuildJobDirtyInMemoryManager(_wantPrefillInternal, _storeInformation);
				}
				return _jobDirtyManager;
			}
		}

		private StoreInformation _storeInformation;

		public void InitializeSimple(StoreInformation storeInformation)
		{
			// Keeps the result of Clone() instead of the caller's instance; a null argument stays
			// null.
			_storeInformation = storeInformation?.Clone();
			_isInitialized = true;
		}
		/// <summary>
		/// Runs synchronously and returns an already completed task.
		/// </summary>
		public Task Initialize(StoreInformation storeInformation)
		{
			InitializeSimple(storeInformation);

			InitiallyFillLists();

			return Task.CompletedTask;
		}

		public void ReflectDirtyStatesToDB()
		{
			JobDirtyManager?.ReflectDirtyStatesToDB();
		}

		/// <summary>
		/// Builds the three "all" rows plus one pre-checked row per non-related dirty job. Every
		/// non-related ID is marked to copy, even when GetJobByID finds no job and so no row is
		/// added. Example: IDs {5, 7}, job 7 not found → rows: the three "all" rows and job 5; both
		/// 5 and 7 are marked to copy.
		/// </summary>
		public override void InitiallyFillLists()
		{
			var objects = new List<ListItemObject>
			{
				new ListItemObject { CategoryName = Resources.Str_UIBuildPublish_CategoryAll, Name = Resources.Str_UIBuildPublish_CopyAllImages, Type = ListItemType.AllImages },
				new ListItemObject { CategoryName = Resources.Str_UIBuildPublish_CategoryAll, Name = Resources.Str_UIBuildPublish_CopyAllFiles, Type = ListItemType.AllFiles },
				new ListItemObject { CategoryName = Resources.Str_UIBuildPublish_CategoryAll, Name = Resources.Str_UIBuildPublish_CopyAllTemplateFiles, Type = ListItemType.AllTemplates }
			};

			if (JobDirtyManager?.AllNonRelatedDirtyJobIDs is { } nonRelatedDirtyJobIDs)
				foreach (var nonRelatedDirtyJob in nonRelatedDirtyJobIDs)
				{
					var dirtyJob = JobDirtyManager?.GetJobByID(nonRelatedDirtyJob);
					if (dirtyJob != null)
					{
						var job = addJobToListView(dirtyJob);
						job.WantInitialSelected = true;
						objects.Add(job);
					}

					JobDirtyManager?.MarkJobAsToCopy(nonRelatedDirtyJob);
				}

			assetsGridControl.DataSource = objects.ToArray();

			// Must run after DataSource is assigned, because it works on the view's row handles.
			selectAllInitialItems();

			_isGridFilled = true;
		}

		/// <summary>
		/// Clearing the flag stops a later rebuild from re-checking rows the user has unchecked
		/// since.
		/// </summary>
		private void selectAllInitialItems()
		{
			iterateList((obj, handle) =>
			{
				if (obj.WantInitialSelected)
				{
					_selection.SelectRow(handle,true, assetsGridView);
					obj.WantInitialSelected = false;
				}
			});
		}

		/// <summary>
		/// Visits data row handles from DataRowCount - 1 down to 0. Callers that keep the last
		/// match (findItem, getRowHandle) therefore get the lowest matching handle.
		/// </summary>
		private void iterateList(System.Action<ListItemObject, int> eachItemAction)
		{
			var count = assetsGridView.DataRowCount;
			for (int i = count - 1; i >= 0; i--)
			{
				var o = (ListItemObject)assetsGridView.GetRow(i);
				eachItemAction.Invoke(o, i);
			}
		}

		public void SetCopyImageAssets(WebImageAsset[] webImageAssets)
		{
			// Non-related IDs that are already shown are removed, so only new jobs get rows.
			// Example: non-related {3, 8} with job 3 already in the grid → only job 8 is added and
			// checked. Existing job rows are kept even when their job has become related.
			var relatedIDs = JobDirtyManager?.SetCopyImageAssets(webImageAssets);
			var nonRelatedIDs_old = JobDirtyManager?.GetNonRelatedJobIDs(relatedIDs);

			iterateList((obj, _) =>
			{
				if (obj.JobId != 0)
				{
					nonRelatedIDs_old?.Remove(obj.JobId);
				}
			});

			// The cast expects the array set by InitiallyFillLists or an earlier rebuild, so the
			// grid must have been filled first.
			var old_objs = new List<ListItemObject>((ListItemObject[]) assetsGridControl.DataSource);
			foreach (var nonRelatedJob in nonRelatedIDs_old ?? new List<long>())
			{
				var dirtyJob = JobDirtyManager?.GetJobByID(nonRelatedJob);
				if (dirtyJob != null)
				{
					var job = addJobToListView(dirtyJob);
					job.WantInitialSelected = true;
					old_objs.Add(job);
				}
			}

			assetsGridControl.DataSource = old_objs.ToArray();
			selectAllInitialItems();
		}

		public void SetCopyFileAssets(WebFileAsset[] webFileAssets)
		{
			// Same steps as SetCopyImageAssets, for file assets.
			var relatedIDs = JobDirtyManager?.SetCopyFileAssets(webFileAssets);
			var nonRelatedIDs_old = JobDirtyManager?.GetNonRelatedJobIDs(relatedIDs);

			iterateList((obj, _) =>
			{
				if (obj.JobId != 0)
				{
					nonRelatedIDs_old?.Remove(obj.JobId);
				}
			});

			var old_objs = new List<ListItemObject>((ListItemObject[]) assetsGridControl.DataSource);
			foreach (var nonRelatedJob in nonRelatedIDs_old ?? new List<long>())
			{
				var dirtyJob = JobDirtyManager?.GetJobByID(nonRelatedJob);
				if (dirtyJob != null)
				{
					var job = addJobToListView(dirtyJob);
					job.WantInitialSelected = true;
					old_objs.Add(job);
				}
			}

			assetsGridControl.DataSource = old_objs.ToArray();
			selectAllInitialItems();
		}

		/// <summary>
		/// Returns the match with the lowest handle, or null when nothing matches.
		/// </summary>
		private ListItemObject findItem(System.Func<ListItemObject, bool> findFunc)
		{
			ListItemObject result = null;
			iterateList( (obj, _) =>
			{
				var gotIt = findFunc.Invoke(obj);
				if (gotIt)
					result = obj;
			});
			return result;
		}

		/// <summary>
		/// Updates the manager, then sets the "All images" row to checked. applyCheckChange runs
		/// with the default handle -1, so the cascade to job rows is not started from here.
		/// </summary>
		public void SetDirtyAllImageAssets()
		{
			JobDirtyManager?.SetDirtyAllAssets(FileOperationOriginalType.Image);
			var item = findItem(obj => obj.Type == ListItemType.AllImages);
			if (item != null)
			{
				applyCheckChange(item, true);
				setItemCheck(item, true);
			}
		}
		public void SetDirtyAllFileAssets()
		{
			JobDirtyManager?.SetDirtyAllAssets(FileOperationOriginalType.File);
			var item = findItem(obj => obj.Type == ListItemType.AllFiles);
			if (item != null)
			{
				applyCheckChange(item, true);
				setItemCheck(item, true);
			}
		}
		/// <summary>
		/// Counterpart of SetDirtyAllImageAssets: cleans the image jobs and unchecks the "All
		/// images" row.
		/// </summary>
		public void SetCleanAllImageAssets()
		{
			JobDirtyManager?.SetCleanAllJobs(FileOperationOriginalType.Image);
			var item = findItem(obj => obj.Type == ListItemType.AllImages);
			if (item != null)
			{
				applyCheckChange(item, false);
				setItemCheck(item, false);
			}
		}
		public void SetCleanAllFileAssets()
		{
			JobDirtyManager?.SetCleanAllJobs(FileOperationOriginalType.File);
			var item = findItem(obj => obj.Type == ListItemType.AllFiles);
			if (item != null)
			{
				applyCheckChange(item, false);
				setItemCheck(item, false);
			}
		}

		/// <summary>
		/// Disposes the manager and clears the field; a later JobDirtyManager read would create a
		/// new one.
		/// </summary>
		private void ExtendedBuildAssetListUserControlNew2_Disposed(object sender, System.EventArgs e)
		{
			if (_jobDirtyManager != null)
			{
				_jobDirtyManager.Dispose();
				_jobDirtyManager = null;
			}
		}

		private void checkThrowInitialized()
		{
			if (!_isInitialized)
				throw new ZpMainException(Resources.Str_UIBuildPublish_ClassHasNotYetBeenInitialized);
		}

		/// <summary>
		/// Image and File jobs get their own types; None, widget and Template jobs become
		/// OneOtherEntity; any other value throws ArgumentOutOfRangeException. Every job row goes
		/// under the special category.
		/// </summary>
		private static ListItemObject addJobToListView(RenderFileOperationJobInfo job)
		{
			var type = job.OriginalType switch
			{
				FileOperationOriginalType.Image => ListItemType.OneImage,
				FileOperationOriginalType.File => ListItemType.OneFile,
				FileOperationOriginalType.None or FileOperationOriginalType.WidgetTs or FileOperationOriginalType.WidgetCfg
					or FileOperationOriginalType.Template => ListItemType.OneOtherEntity,
				_ => throw new System.ArgumentOutOfRangeException()
			};
			var item = new ListItemObject
			{
				CategoryName = Resources.Str_UIBuildPublish_CategorySpecial,
				Name = job.UserReadableName,
				Type = type,
				JobId = job.ID
			};
			return item;
		}

		private void setItemCheck(ListItemObject item, bool check)
		{
			iterateList((obj, handle) =>
			{
				if (obj == item)
				{
					_selection.SelectRow(handle, check, assetsGridView);
				}
			});
		}

		/// <summary>
		/// "All" rows switch a whole asset type on or off in the manager. When the change came from
		/// that row itself (origin handle equals its handle), job rows of the same original type
		/// get the same check; the templates row does not cascade. Job rows are marked by ID.
		/// Example: the user unchecks "All files" → SetNotToCopyAllAssets(File), then each File job
		/// row is unchecked.
		/// </summary>
		private void applyCheckChange(ListItemObject obj, bool check, int originatedFromHandle = -1)
		{
			var rowHandle = getRowHandle(obj);
			var type = obj.Type;
			switch (type)
			{
				case ListItemType.AllImages:
					if (check)
						JobDirtyManager?.SetToCopyAllAssets(FileOperationOriginalType.Image);
					else
						JobDirtyManager?.SetNotToCopyAllAssets(FileOperationOriginalType.Image);

					if (originatedFromHandle == rowHandle)
						iterateList((o, handle) =>
						{
							if (o.JobId != 0 &&
							    JobDirtyManager?.GetJobOriginalType(o.JobId) == FileOperationOriginalType.Image)
							    _selection.SelectRow(handle, check, assetsGridView);
						});
					break;
				case ListItemType.AllFiles:
					if (check)
						JobDirtyManager?.SetToCopyAllAssets(FileOperationOriginalType.File);
					else
						JobDirtyManager?.SetNotToCopyAllAssets(FileOperationOriginalType.File);

					if (originatedFromHandle == rowHandle)
						iterateList((o, handle) =>
						{
							if (o.JobId != 0 &&
							    JobDirtyManager?.GetJobOriginalType(o.JobId) == FileOperationOriginalType.File)
							    _selection.SelectRow(handle, check, assetsGridView);
						});
					break;
				case ListItemType.AllTemplates:
					if (check)
						JobDirtyManager?.SetToCopyAllAssets(FileOperationOriginalType.Template);
					else
						JobDirtyManager?.SetNotToCopyAllAssets(FileOperationOriginalType.Template);
					break;
				default:
					var jobId = obj.JobId;
					if (check)
						JobDirtyManager?.MarkJobAsToCopy(jobId);
					else
						JobDirtyManager?.MarkJobAsNotToCopy(jobId);
					break;
			}
		}

		/// <summary>
		/// Compares by reference; returns -1 when the object is not among the rows.
		/// </summary>
		private int getRowHandle(ListItemObject obj)
		{
			var result = -1;
			iterateList((o, handle) =>
			{
				if (o == obj)
				{
					result = handle;
				}
			});
			return result;
		}

		/// <summary>
		/// Attaching the check-mark selection adds its column, which is then placed first, before
		/// name and category.
		/// </summary>
		private void ExtendedBuildAssetListUserControlNew2_Load(object sender, System.EventArgs e)
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				_selection.Attach(assetsGridView);
				if (_selection.CheckMarkColumn != null)
					_selection.CheckMarkColumn.VisibleIndex = 0;
				nameGridColumn.VisibleIndex = 1;
				categoryGridColumn.VisibleIndex = 2;
				PerformUpdateUI(null);
			}
		}

		private void attributeGridView_GroupRowCollapsing(object sender, RowAllowEventArgs e)
		{
			// Groups are always kept expanded: collapsing is refused.
			e.Allow = false;
		}

		private void attributeGridView_EndGrouping(object sender, System.EventArgs e)
		{
			(sender as GridView)?.ExpandAllGroups();
		}

		private void assetsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			PerformUpdateUI(null);
		}

		/// <summary>
		/// Focus changes refresh this control's UI and notify listeners.
		/// </summary>
		private void assetsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			PerformUpdateUI(null);
			NotifyNeedUpdateUI();
		}

		private void assetsGridView_FocusedRowObjectChanged(object sender, FocusedRowObjectChangedEventArgs e)
		{
			PerformUpdateUI(null);
			NotifyNeedUpdateUI();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The view is grouped by its first sort column, category, with rows sorted by category and
		/// then name. It is read-only, allows multi-select and hides headers, indicators and grid
		/// lines.
		/// </summary>
		private void InitializeComponent()
		{
			assetsGridControl = new MyGridControl();
			assetsGridView = new MyGridView();
			nameGridColumn = new GridColumn();
			categoryGridColumn = new GridColumn();
			((ISupportInitialize)assetsGridControl).BeginInit();
			((ISupportInitialize)assetsGridView).BeginInit();
			SuspendLayout();
			// 
			// assetsGridControl
			// 
			assetsGridControl.Dock = DockStyle.Fill;
			assetsGridControl.Location = new System.Drawing.Point(0, 0);
			assetsGridControl.MainView = assetsGridView;
			assetsGridControl.Name = "assetsGridControl";
			assetsGridControl.Size = new System.Drawing.Size(378, 260);
			assetsGridControl.TabIndex = 8;
			assetsGridControl.ViewCollection.AddRange(new BaseView[] { assetsGridView });
			// 
			// assetsGridView
			// 
			assetsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			assetsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			assetsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			assetsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			assetsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			assetsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			assetsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			assetsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			assetsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			assetsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			assetsGridView.Columns.AddRange(new GridColumn[] { nameGridColumn, categoryGridColumn });
			assetsGridView.FocusRectStyle = DrawFocusRectStyle.None;
			assetsGridView.GridControl = assetsGridControl;
			assetsGridView.GroupCount = 1;
			assetsGridView.GroupFormat = "[#image]{1} {2}";
			assetsGridView.Name = "assetsGridView";
			assetsGridView.OptionsBehavior.AutoExpandAllGroups = true;
			assetsGridView.OptionsBehavior.Editable = false;
			assetsGridView.OptionsCustomization.AllowColumnMoving = false;
			assetsGridView.OptionsCustomization.AllowColumnResizing = false;
			assetsGridView.OptionsCustomization.AllowFilter = false;
			assetsGridView.OptionsCustomization.AllowGroup = false;
			assetsGridView.OptionsCustomization.AllowQuickHideColumns = false;
			assetsGridView.OptionsCustomization.AllowSort = false;
			assetsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			assetsGridView.OptionsSelection.MultiSelect = true;
			assetsGridView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
			assetsGridView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
			assetsGridView.OptionsSelection.UseIndicatorForSelection = false;
			assetsGridView.OptionsView.EnableAppearanceEvenRow = true;
			assetsGridView.OptionsView.EnableAppearanceOddRow = true;
			assetsGridView.OptionsView.RowAutoHeight = true;
			assetsGridView.OptionsView.ShowColumnHeaders = false;
			assetsGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
			assetsGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
			assetsGridView.OptionsView.ShowGroupPanel = false;
			assetsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			assetsGridView.OptionsView.ShowIndicator = false;
			assetsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			assetsGridView.SortInfo.AddRange(new GridColumnSortInfo[]
			{
				new GridColumnSortInfo(categoryGridColumn, DevExpress.Data.ColumnSortOrder.Ascending),
				new GridColumnSortInfo(nameGridColumn, DevExpress.Data.ColumnSortOrder.Ascending)
			});
			assetsGridView.GroupRowCollapsing += attributeGridView_GroupRowCollapsing;
			assetsGridView.SelectionChanged += assetsGridView_SelectionChanged;
			assetsGridView.EndGrouping += attributeGridView_EndGrouping;
			assetsGridView.FocusedRowChanged += assetsGridView_FocusedRowChanged;
			assetsGridView.FocusedRowObjectChanged += assetsGridView_FocusedRowObjectChanged;
			// 
			// nameGridColumn
			// 
			nameGridColumn.Caption = "Name";
			nameGridColumn.FieldName = "Name";
			nameGridColumn.Name = "nameGridColumn";
			nameGridColumn.Visible = true;
			nameGridColumn.VisibleIndex = 0;
			nameGridColumn.Width = 70;
			// 
			// categoryGridColumn
			// 
			categoryGridColumn.Caption = "Kategorie";
			categoryGridColumn.FieldName = "CategoryName";
			categoryGridColumn.MinWidth = 10;
			categoryGridColumn.Name = "categoryGridColumn";
			categoryGridColumn.SortMode = ColumnSortMode.Custom;
			categoryGridColumn.Visible = true;
			categoryGridColumn.VisibleIndex = 1;
			categoryGridColumn.Width = 100;
			// 
			// ExtendedBuildAssetListUserControlNew2
			// 
			Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(assetsGridControl);
			Name = "ExtendedBuildAssetListUserControlNew2";
			Size = new System.Drawing.Size(378, 260);
			Load += ExtendedBuildAssetListUserControlNew2_Load;
			((ISupportInitialize)assetsGridControl).EndInit();
			((ISupportInitialize)assetsGridView).EndInit();
			ResumeLayout(false);
		}
	}
}
