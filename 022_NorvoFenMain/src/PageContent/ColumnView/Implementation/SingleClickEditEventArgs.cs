/*
 * Event data that carries the list view item a single-click edit applies to.
 */
using System;
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    public class SingleClickEditEventArgs : EventArgs
    {
        public SingleClickEditEventArgs(ListViewItem item)
        {
            this.Item = item;
        }

        public ListViewItem Item { get; }
    }
}
