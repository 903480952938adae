/*
 * Small types for the combined area lists: a Win32 call that hides a ListView's horizontal scroll
 * bar, a grouping of selected web entities by kind, and the request data that SelectElementByID
 * passes to each list.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Combined;

public static class ListViewHelper
{
	private const int SbHorz = 0;

	[DllImport("user32")]
	private static extern long ShowScrollBar(nint hwnd, int wBar, int bShow);

	public static void HideHorizontalScrollBar(ListView listView)
	{
		// Reading Handle creates the window handle if needed; SB_HORZ with bShow 0 hides only the
		// horizontal bar.
		ShowScrollBar(listView.Handle, SbHorz, 0);
	}
}

public class TypedSelection
{
	public WebContainer[] Container { get; set; }

	public WebParagraph[] Paragraphs { get; set; }

	public WebParagraphColumn[] Columns { get; set; }

	public WebArticle[] Articles { get; set; }
}

internal sealed class SelectInfo
{
	public int PageID { get; set; }

	public bool EditArticle { get; set; }

	public int ID { get; set; }

	public AreaNodeType Type { get; set; }

	/// <summary>
	/// Defaults to true unless a caller sets it.
	/// </summary>
	public bool SwitchToPageTree { get; set; } = true;
}
