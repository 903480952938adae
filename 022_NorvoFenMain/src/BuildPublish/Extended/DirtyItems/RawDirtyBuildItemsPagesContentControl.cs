/*
 * Shows the owner form's pages in a grid, chosen by a combo box of fill modes: all dirty pages or
 * all pages to build. InitiallyFillLists fills the combo with one entry per enum value.
 * PostInitiallyFillLists then loads the grid and restores the saved mode, which NotifyClosing
 * stores again. Each mode change refills the grid through fillDirtyPages, which reads page IDs
 * from the owner's PageDirtyManager, looks up the pages and wraps each one as a grid row.
 * Initialize must run before any fill, because fillDirtyPages reads the owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Localization;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.BuildPublish.Extended.DirtyItems
{
	public partial class RawDirtyBuildItemsPagesContentControl : DevExpressXtraUserControlBase
	{
		/// <summary>
		/// Declaration order sets the combo order, so AllDirty lands at index 0, the default.
		/// </summary>
		private enum PageFillMode
		{
			[LocalizableDescription("Str_PageFillMode_AllDirty", typeof(Properties.Resources))]
			AllDirty,
			[LocalizableDescription("Str_PageFillMode_AllToBuild", typeof(Properties.Resources))]
			AllToBuild,
		}

	    #region Fields

	    /// <summary>
	    /// Stays null until Initialize runs; fillDirtyPages dereferences it without a check.
	    /// </summary>
	    private RawDirtyBuildItemsForm _owner;

	    #endregion

		public RawDirtyBuildItemsPagesContentControl()
		{
			InitializeComponent();
			// Grid setup runs only at runtime, not in the designer.
			if (!DesignModeHelper.IsDesignMode)
			{
				dirtyPagesGridView.Init();
			}
		}

        #region Interface

        public void Initialize(RawDirtyBuildItemsForm owner)
        {
            _owner = owner;
        }

	    public override void DoUpdateUI(ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
	    {
	        if (information.CanDoUpdateUI(UuiController))
	        {
                base.DoUpdateUI(information);
	        }
	    }

	    #endregion

        public override void InitiallyFillLists()
		{
            base.InitiallyFillLists();

			// Clearing first keeps a repeated call from adding duplicate entries.
			dirtyPagesDisplayModeComboBox.Properties.Items.Clear();
			foreach (PageFillMode pageFillMode in Enum.GetValues(typeof(PageFillMode)))
			{
				dirtyPagesDisplayModeComboBox.Properties.Items.Add(new MyTuple<string, PageFillMode>(StringHelper.GetEnumDescription(pageFillMode, true), pageFillMode));
			}
			dirtyPagesDisplayModeComboBox.SelectedIndex = 0;
		}

	    public void PostInitiallyFillLists()
	    {
            // Fills the grid explicitly before the index is restored, so it is filled even when
            // the restored index raises no change.
            dirtyPagesDisplayModeComboBox_SelectedIndexChanged(null, null);
            // Falls back to the current index, 0, when nothing was saved under the combo's name.
            dirtyPagesDisplayModeComboBox.SelectedIndex = ConvertHelper.ToInt32(PersistanceHelper.RestoreValue(dirtyPagesDisplayModeComboBox.Name, dirtyPagesDisplayModeComboBox.SelectedIndex));
		}

		private void dirtyPagesDisplayModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			fillDirtyPages();

            PerformUpdateUI(null);
		}

		private void dirtyPagesGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
            PerformUpdateUI(null);
		}

		private void dirtyPagesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
            PerformUpdateUI(null);
		}

		private void dirtyPagesGridView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
		{
			if(e.Column == dirtyPageDateGridColumn)
			{
				// The cast cannot fail on these rows: PageWrapper.Date is a non-nullable DateTime.
				e.DisplayText = ProducerStringHelper.FormatDateAndTime((DateTime)e.Value);
			}
		}

		public void NotifyClosing()
		{
			PersistanceHelper.SaveValue(dirtyPagesDisplayModeComboBox.Name, dirtyPagesDisplayModeComboBox.SelectedIndex);
		}

		private void fillDirtyPages()
		{
            // While the owner is filling, the call is skipped and the grid keeps its previous
            // rows.
            if (!_owner.IsDuringFill)
            {
                using (new WaitCursor(this))
                {
                    Tuple<string, PageFillMode> item = (Tuple<string, PageFillMode>) dirtyPagesDisplayModeComboBox.SelectedItem;
                    PageFillMode pageFillMode = item.Item2;
                    IntCollection pageIDs;
                    switch (pageFillMode)
                    {
                        case PageFillMode.AllDirty:
                            pageIDs = new IntCollection(_owner.PageDirtyManager.AllDirtyPageIDs);
                            break;
                        case PageFillMode.AllToBuild:
                            pageIDs = new IntCollection(_owner.PageDirtyManager.AllPageIDsToBuild);
                            break;
                        default:
                            // Reached only if a new enum member is added without a matching case
                            // here.
                            throw new ArgumentOutOfRangeException();
                    }
                    IEnumerable<WebPage> pages = MainHost.Instance.Project.PageManager.GetPagesWithIDs(pageIDs.ToArray());

                    // The wrapper property names ID, Name, Date and Path match the grid columns'
                    // FieldName values, which is how the cells are bound.
                    dirtyPagesGridControl.DataSource = pages.Select(page => new PageWrapper(page)).ToArray();

                    // Selects the first row so the UI update has a selection; an empty result
                    // leaves nothing selected.
                    if (dirtyPagesGridView.RowCount > 0)
                    {
                        dirtyPagesGridView.SelectRow(0);
                    }
                }
            }
		}

	    /// <summary>
	    /// Reads each value from the wrapped page on every access, so rows show the page's current
	    /// state.
	    /// </summary>
	    private sealed class PageWrapper
	    {
	        private WebPage _page;

	        public PageWrapper(WebPage page)
	        {
	            _page = page;
	        }

	        public int ID { get { return _page.ID; } }
	        public string Name { get { return _page.Name; } }
	        /// <summary>
	        /// A page with no modify date shows DateTime.MinValue.
	        /// </summary>
	        public DateTime Date { get { return _page.ModifyDate.GetValueOrDefault(); } }
            public string Path { get { return _page.TreePath; } }
        }
	}
}
