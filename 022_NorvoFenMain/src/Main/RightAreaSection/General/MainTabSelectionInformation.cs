/*
 * Wraps a selection mode and, optionally, the item and selected-item collections of a ListView, so
 * callers can ask how many list items are selected. The collections are stored only when a
 * ListView is passed. Without one they stay null: NoneSelectedInListView is then true, and the
 * single, multi and all checks are false.
 */
using System.Windows.Forms;

namespace NorvoFen.Main.Main.RightAreaSection.General;

public sealed class MainTabSelectionInformation
{
    public MainTabSelectionInformation() { }

    public MainTabSelectionInformation(SelectionMode mode)
    {
        Mode = mode;
    }

    public MainTabSelectionInformation(SelectionMode mode, ListView listView)
    {
        Mode = mode;

        if (listView != null)
        {
            ListViewItems = listView.Items;
            SelectedListViewItems = listView.SelectedItems;
        }
    }

    public SelectionMode Mode { get; }

    public ListView.ListViewItemCollection? ListViewItems { get; }
    
    public ListView.SelectedListViewItemCollection? SelectedListViewItems { get; }

    public bool NoneSelectedInListView
    {
        get
        {
            ListView.SelectedListViewItemCollection? allSelected = SelectedListViewItems;
            return allSelected == null || allSelected.Count <= 0;
        }
    }

    public bool SingleSelectedInListView
    {
        get
        {
            ListView.SelectedListViewItemCollection? allSelected = SelectedListViewItems;
            // With no selection collection, Count is a null int?, and null == 1 is false.
            return allSelected?.Count == 1;
        }
    }

    public bool MultiSelectedInListView
    {
        get
        {
            ListView.SelectedListViewItemCollection? allSelected = SelectedListViewItems;
            // A null Count makes the comparison with 1 false, so a missing collection never counts
            // as a multi-selection.
            return allSelected?.Count > 1;
        }
    }

    /// <summary>
    /// Compares only the two counts. For example, 3 selected of 3 items gives true, and an empty
    /// list with nothing selected also gives true (0 == 0).
    /// </summary>
    public bool AllSelectedInListView => SelectedListViewItems != null
                                      && ListViewItems != null
                                      && SelectedListViewItems?.Count == ListViewItems?.Count;


    public enum SelectionMode
    {
        None,
        HtmlRoot,
        HtmlProjectFolder,
        HtmlPagePreview,
        AreaList

    }
}
