/*
 * Shows file-operation jobs from the owner form's dirty-job manager in a read-only grid, with a
 * combo box that switches between all dirty jobs and all jobs to copy. Initialize must set the
 * owner before the combo is filled, because filling the combo raises its change event and
 * fillDirtyJobs then reads the owner. InitiallyFillLists fills the combo from the enum,
 * PostInitiallyFillLists fills the grid and restores the saved mode, and NotifyClosing saves that
 * mode. Each fill wraps jobs in JobWrapper objects whose property names match the grid columns'
 * field names.
 */
#region Using directives

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.BuildPublish.Extended.Logging;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Localization;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

#endregion

namespace NorvoFen.Main.BuildPublish.Extended.DirtyItems
{
	public class RawDirtyBuildItemsJobsContentControl : DevExpressXtraUserControlBase
	{
		/// <summary>
		/// Supplies the IsDuringFill flag and the JobDirtyManager that fillDirtyJobs reads.
		/// </summary>
		private RawDirtyBuildItemsForm _owner;

		private IContainer components;
		private MyGridControl dirtyJobsGridControl;
		private MyGridView dirtyJobsGridView;
		private GridColumn dirtyJobsIDGridColumn;
		private GridColumn dirtyJobsNameGridColumn;
		private GridColumn dirtyJobsTypeGridColumn;
		private GridColumn dirtyJobsDateGridColumn;
		private GridColumn dirtyJobsSourcePathGridColumn;
		private GridColumn dirtyJobsDestinationPathGridColumn;
		private MyComboBoxEdit dirtyJobsDisplayModeComboBox;
		private MyNormalTablePanel myNormalTablePanel1;

		public RawDirtyBuildItemsJobsContentControl()
		{
			InitializeComponent();

			if (!DesignModeHelper.IsDesignMode)
			{
				myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();

				dirtyJobsGridView.Init();
			}
		}

		public void Initialize(RawDirtyBuildItemsForm owner)
		{
			_owner = owner;
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			// The base update runs only when the information allows it for this control's
			// UuiController.
			if (information.CanDoUpdateUI(UuiController))
				base.DoUpdateUI(information);
		}

		public override void InitiallyFillLists()
		{
			base.InitiallyFillLists();

			// Clearing first stops repeated calls from adding duplicate entries. Each tuple pairs
			// the description, which the combo shows through DisplayMember "Item1", with the mode
			// that fillDirtyJobs reads back.
			dirtyJobsDisplayModeComboBox.Properties.Items.Clear();
			foreach (JobFillMode mode in Enum.GetValues(typeof(JobFillMode)))
			{
				dirtyJobsDisplayModeComboBox.Properties.Items.Add(new MyTuple<string, JobFillMode>(mode.GetEnumDescription(), mode));
			}
			// Setting the index raises SelectedIndexChanged, which fills the grid.
			dirtyJobsDisplayModeComboBox.SelectedIndex = 0;
		}

		public void PostInitiallyFillLists()
		{
			// The grid is filled directly because restoring an unchanged index raises no change
			// event. A different restored index fills it a second time, and with nothing saved the
			// current index is kept.
			dirtyJobsDisplayModeComboBox_SelectedIndexChanged(null, null);

			dirtyJobsDisplayModeComboBox.SelectedIndex = PersistanceHelper.RestoreValue(dirtyJobsDisplayModeComboBox.Name, dirtyJobsDisplayModeComboBox.SelectedIndex).ToInt32();
		}

		private void dirtyJobsGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// Only the Date column gets custom text, and the cast relies on JobWrapper.Date being
			// a DateTime.
			if (e.Column == dirtyJobsDateGridColumn)
				e.DisplayText = ProducerStringHelper.FormatDateAndTime((DateTime)e.Value);
		}

		private void dirtyJobsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			PerformUpdateUI(null);
		}

		private void dirtyJobsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			PerformUpdateUI(null);
		}

		private void dirtyJobsDisplayModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			fillDirtyJobs();

			PerformUpdateUI(null);
		}

		public void NotifyClosing()
		{
			PersistanceHelper.SaveValue(dirtyJobsDisplayModeComboBox.Name, dirtyJobsDisplayModeComboBox.SelectedIndex);
		}

		private void fillDirtyJobs()
		{
			// While the owner is filling, nothing happens and the grid keeps its previous rows.
			if (!_owner.IsDuringFill)
			{
				using (new WaitCursor(this))
				{
					MyTuple<string, JobFillMode> tuple = (MyTuple<string, JobFillMode>)dirtyJobsDisplayModeComboBox.SelectedItem;
					LongCollection jobIDs;
					JobFillMode mode = tuple.Item2;
					switch (mode)
					{
						case JobFillMode.AllDirty:
							jobIDs = new LongCollection(_owner.JobDirtyManager.AllDirtyJobIDs);
							break;
						case JobFillMode.AllToCopy:
							jobIDs = new LongCollection(_owner.JobDirtyManager.AllJobIDsToCopy);
							break;
						default:
							// Any mode without a case throws, so a new enum member needs a case
							// here.
							throw new ArgumentOutOfRangeException();
					}

					// Each ID is looked up with GetJobByID and wrapped, and ToArray binds the grid
					// to a fixed snapshot.
					dirtyJobsGridControl.DataSource = jobIDs.Select(jobID => _owner.JobDirtyManager.GetJobByID(jobID)).Select(job => new JobWrapper(job)).ToArray();

					// An empty result leaves nothing selected, and the grid shows its empty text.
					if (dirtyJobsGridView.RowCount > 0)
					{
						dirtyJobsGridView.SelectRow(0);
					}
				}
			}
		}

		#region Components

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.dirtyJobsGridControl = new MyGridControl();
            this.dirtyJobsGridView = new MyGridView();
            this.dirtyJobsIDGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dirtyJobsNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dirtyJobsTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dirtyJobsDateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dirtyJobsSourcePathGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dirtyJobsDestinationPathGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dirtyJobsDisplayModeComboBox = new MyComboBoxEdit();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.dirtyJobsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirtyJobsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirtyJobsDisplayModeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dirtyJobsGridControl
            // 
            this.myNormalTablePanel1.SetColumn(this.dirtyJobsGridControl, 0);
            this.dirtyJobsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dirtyJobsGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsGridControl.Location = new System.Drawing.Point(0, 37);
            this.dirtyJobsGridControl.MainView = this.dirtyJobsGridView;
            this.dirtyJobsGridControl.Margin = new System.Windows.Forms.Padding(0);
            this.dirtyJobsGridControl.Name = "dirtyJobsGridControl";
            this.myNormalTablePanel1.SetRow(this.dirtyJobsGridControl, 1);
            this.dirtyJobsGridControl.Size = new System.Drawing.Size(293, 287);
            this.dirtyJobsGridControl.TabIndex = 1;
            this.dirtyJobsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dirtyJobsGridView});
            // 
            // dirtyJobsGridView
            // 
            this.dirtyJobsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.dirtyJobsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.dirtyJobsIDGridColumn,
            this.dirtyJobsNameGridColumn,
            this.dirtyJobsTypeGridColumn,
            this.dirtyJobsDateGridColumn,
            this.dirtyJobsSourcePathGridColumn,
            this.dirtyJobsDestinationPathGridColumn});
            this.dirtyJobsGridView.EmptyText = "Keine Elemente";
            this.dirtyJobsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.dirtyJobsGridView.GridControl = this.dirtyJobsGridControl;
            this.dirtyJobsGridView.Name = "dirtyJobsGridView";
            this.dirtyJobsGridView.OptionsBehavior.Editable = false;
            this.dirtyJobsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.dirtyJobsGridView.OptionsCustomization.AllowFilter = false;
            this.dirtyJobsGridView.OptionsCustomization.AllowGroup = false;
            this.dirtyJobsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.dirtyJobsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dirtyJobsGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.dirtyJobsGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.dirtyJobsGridView.OptionsView.EnableAppearanceOddRow = true;
            this.dirtyJobsGridView.OptionsView.ShowGroupPanel = false;
            this.dirtyJobsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.dirtyJobsGridView.OptionsView.ShowIndicator = false;
            this.dirtyJobsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.dirtyJobsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.dirtyJobsGridView_SelectionChanged);
            this.dirtyJobsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.dirtyJobsGridView_FocusedRowChanged);
            this.dirtyJobsGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dirtyJobsGridView_CustomColumnDisplayText);
            // 
            // dirtyJobsIDGridColumn
            // 
            this.dirtyJobsIDGridColumn.Caption = "ID";
            this.dirtyJobsIDGridColumn.FieldName = "ID";
            this.dirtyJobsIDGridColumn.Name = "dirtyJobsIDGridColumn";
            this.dirtyJobsIDGridColumn.OptionsColumn.AllowMove = false;
            this.dirtyJobsIDGridColumn.OptionsColumn.AllowShowHide = false;
            this.dirtyJobsIDGridColumn.OptionsColumn.AllowSize = false;
            this.dirtyJobsIDGridColumn.OptionsColumn.FixedWidth = true;
            this.dirtyJobsIDGridColumn.Visible = true;
            this.dirtyJobsIDGridColumn.VisibleIndex = 0;
            this.dirtyJobsIDGridColumn.Width = 40;
            // 
            // dirtyJobsNameGridColumn
            // 
            this.dirtyJobsNameGridColumn.Caption = "Name";
            this.dirtyJobsNameGridColumn.FieldName = "Name";
            this.dirtyJobsNameGridColumn.Name = "dirtyJobsNameGridColumn";
            this.dirtyJobsNameGridColumn.Visible = true;
            this.dirtyJobsNameGridColumn.VisibleIndex = 1;
            // 
            // dirtyJobsTypeGridColumn
            // 
            this.dirtyJobsTypeGridColumn.Caption = "Typ";
            this.dirtyJobsTypeGridColumn.FieldName = "Type";
            this.dirtyJobsTypeGridColumn.Name = "dirtyJobsTypeGridColumn";
            this.dirtyJobsTypeGridColumn.Visible = true;
            this.dirtyJobsTypeGridColumn.VisibleIndex = 2;
            // 
            // dirtyJobsDateGridColumn
            // 
            this.dirtyJobsDateGridColumn.Caption = "Datum";
            this.dirtyJobsDateGridColumn.FieldName = "Date";
            this.dirtyJobsDateGridColumn.MinWidth = 140;
            this.dirtyJobsDateGridColumn.Name = "dirtyJobsDateGridColumn";
            this.dirtyJobsDateGridColumn.OptionsColumn.AllowMove = false;
            this.dirtyJobsDateGridColumn.OptionsColumn.AllowShowHide = false;
            this.dirtyJobsDateGridColumn.OptionsColumn.AllowSize = false;
            this.dirtyJobsDateGridColumn.OptionsColumn.FixedWidth = true;
            this.dirtyJobsDateGridColumn.Visible = true;
            this.dirtyJobsDateGridColumn.VisibleIndex = 3;
            this.dirtyJobsDateGridColumn.Width = 140;
            // 
            // dirtyJobsSourcePathGridColumn
            // 
            this.dirtyJobsSourcePathGridColumn.Caption = "Quellpfad";
            this.dirtyJobsSourcePathGridColumn.FieldName = "SourcePath";
            this.dirtyJobsSourcePathGridColumn.Name = "dirtyJobsSourcePathGridColumn";
            this.dirtyJobsSourcePathGridColumn.Visible = true;
            this.dirtyJobsSourcePathGridColumn.VisibleIndex = 4;
            this.dirtyJobsSourcePathGridColumn.Width = 65;
            // 
            // dirtyJobsDestinationPathGridColumn
            // 
            this.dirtyJobsDestinationPathGridColumn.Caption = "Zielpfad";
            this.dirtyJobsDestinationPathGridColumn.FieldName = "DestinationPath";
            this.dirtyJobsDestinationPathGridColumn.Name = "dirtyJobsDestinationPathGridColumn";
            this.dirtyJobsDestinationPathGridColumn.Visible = true;
            this.dirtyJobsDestinationPathGridColumn.VisibleIndex = 5;
            this.dirtyJobsDestinationPathGridColumn.Width = 66;
            // 
            // dirtyJobsDisplayModeComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.dirtyJobsDisplayModeComboBox, 0);
            this.dirtyJobsDisplayModeComboBox.DisplayMember = "Item1";
            this.dirtyJobsDisplayModeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dirtyJobsDisplayModeComboBox.Location = new System.Drawing.Point(0, 0);
            this.dirtyJobsDisplayModeComboBox.Name = "dirtyJobsDisplayModeComboBox";
            this.dirtyJobsDisplayModeComboBox.Properties.AllowFocused = false;
            this.dirtyJobsDisplayModeComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dirtyJobsDisplayModeComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.dirtyJobsDisplayModeComboBox.Properties.Appearance.Options.UseFont = true;
            this.dirtyJobsDisplayModeComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.dirtyJobsDisplayModeComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.dirtyJobsDisplayModeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.dirtyJobsDisplayModeComboBox.Properties.AutoHeight = false;
            this.dirtyJobsDisplayModeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dirtyJobsDisplayModeComboBox.Properties.NullValuePrompt = null;
            this.dirtyJobsDisplayModeComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActive | DevExpress.XtraEditors.ShowNullValuePromptOptions.FilteredControlFocused;
            this.dirtyJobsDisplayModeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.dirtyJobsDisplayModeComboBox, 0);
            this.dirtyJobsDisplayModeComboBox.Size = new System.Drawing.Size(293, 30);
            this.dirtyJobsDisplayModeComboBox.TabIndex = 0;
            this.dirtyJobsDisplayModeComboBox.SelectedIndexChanged += new System.EventHandler(this.dirtyJobsDisplayModeComboBox_SelectedIndexChanged);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.dirtyJobsDisplayModeComboBox);
            this.myNormalTablePanel1.Controls.Add(this.dirtyJobsGridControl);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(293, 324);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // RawDirtyBuildItemsJobsContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "RawDirtyBuildItemsJobsContentControl";
            this.Size = new System.Drawing.Size(293, 324);
            ((System.ComponentModel.ISupportInitialize)(this.dirtyJobsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirtyJobsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirtyJobsDisplayModeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		#region Helper Classes

		/// <summary>
		/// Each getter reads the wrapped job on every call. For example, the Type column's field
		/// name "Type" shows the description of OperationType.
		/// </summary>
		private sealed class JobWrapper
		{
			private RenderFileOperationJobInfo _job;

			public JobWrapper(RenderFileOperationJobInfo job)
			{
				_job = job;
			}

			public long ID { get => _job.ID; }
			public string Name { get => _job.UserReadableName; }
			public string Type { get => _job.OperationType.GetEnumDescription(); }
			public DateTime Date { get => _job.Date; }
			public string SourcePath { get => _job.RelativePath1; }
			public string DestinationPath { get => _job.RelativePath2; }
		}

		/// <summary>
		/// Member order sets the combo order and therefore the saved index, so reordering changes
		/// what a saved index restores.
		/// </summary>
		private enum JobFillMode
		{
			[LocalizableDescription("Str_JobFillMode_AllDirty", typeof(Properties.Resources))]
			AllDirty,
			[LocalizableDescription("Str_JobFillMode_AllToCopy", typeof(Properties.Resources))]
			AllToCopy,
		}

		#endregion
	}
}
