/*
 * Event data carrying the list view item that a single click should edit.
 */
using System;
using System.Windows.Forms;

namespace NorvoFen.Main.Main.RightAreaSection.Combined;

public class SingleClickEditEventArgs : EventArgs
{
	public ListViewItem Item { get; }

	public SingleClickEditEventArgs(ListViewItem item)
	{
		Item = item;
	}
}
