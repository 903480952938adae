/*
 * Lists the project's pending render jobs in a read-only grid and lets the user delete the
 * selected jobs or clear them all. Initialize stores the owning form and prepares the grid view,
 * and InitiallyFillLists then does the first load. Each load wraps every job in a RenderWrapper
 * and binds the grid to a fresh array. Deletions and selection or focus changes call
 * PerformUpdateUI, and DoUpdateUI turns the grid's state into the two buttons' enabled flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.Project.Settings.InternalLists;

public partial class InternalListsAndQueuesRenderingContentControl : DevExpressXtraUserControlBase
{
    InternalListsAndQueuesForm _owner;

    public InternalListsAndQueuesRenderingContentControl()
    {
        InitializeComponent();
    }

    public void Initialize(InternalListsAndQueuesForm owner)
    {
        _owner = owner;

        renderingGridView.Init();
    }

    public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            // Remove needs at least one selected row, while Remove All only needs the grid to be
            // non-empty.
            CmdRemoveRenderQueueItem.Enabled = renderingGridView.SelectedRowsCount > 0;
            CmdRemoveAllRenderQueueItems.Enabled = renderingGridView.RowCount > 0;
        }
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();
        fillRenderQueueListView();
    }

    void fillRenderQueueListView()
    {
        // The manager lives only while the jobs are read and wrapped, and is disposed before the
        // UI refresh.
        using (var manager = new RenderFileOperationManager(MainHost.Instance, MainHost.Instance.Project, StoreInformation.All))
        {
            var items = manager.GetAllDirtyJobsForGui();
            var list = new List<RenderWrapper>();
            list.AddRange(items.Select(renderItem => new RenderWrapper(renderItem)));

            // The grid shows a snapshot array, so later changes to the queue appear only after the
            // next refill.
            renderingGridControl.DataSource = list.ToArray();

            // Selecting the first row means Remove is enabled right after loading whenever there
            // is at least one job.
            if (renderingGridView.RowCount > 0)
            {
                renderingGridView.SelectRow(0);
            }
        }

        PerformUpdateUI();

        // Widths are fitted after binding because the path columns start only 17 pixels wide.
        renderingGridView.BestFitColumns(true);
    }

    void CmdRemoveRenderQueueItem_Click(object sender, EventArgs e)
    {
        using (new WaitCursor(this))
        {
            // Every selected job is deleted first, and the grid is reloaded only once afterwards.
            var rows = renderingGridView.GetSelectedRows();
            foreach (var row in rows)
            {
                var info = (RenderWrapper)renderingGridView.GetRow(row);
                info.Job.Delete();
            }

            fillRenderQueueListView();

            PerformUpdateUI();
        }
    }

    void CmdRemoveAllRenderQueueItems_Click(object sender, EventArgs e)
    {
        CoreRemoveAllRenderQueueItems();
        PerformUpdateUI();
    }

    /// <summary>
    /// Clears the whole project's render cache and reloads the grid but leaves the button refresh
    /// to the caller.
    /// </summary>
    internal void CoreRemoveAllRenderQueueItems()
    {
        // Löschen
        RenderFileOperationManager.ClearCacheAll(MainHost.Instance.Project);
        fillRenderQueueListView();
    }

    void renderingGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
        if (Equals(e.Column, renderingDateGridColumn))
        {
            // The cast expects the Date field to hold a DateTime.
            e.DisplayText = ProducerStringHelper.FormatDateAndTime((DateTime)e.Value);
        }
    }

    void renderingGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        PerformUpdateUI();
    }

    void renderingGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        PerformUpdateUI();
    }

    void InternalListsAndQueuesRenderingContentControl_Load(object sender, EventArgs e)
    {
        renderingGridView.BestFitColumns(true);
    }
}
