/*
 * Numbers template file entries with one-based running indexes, and carries a chosen template file
 * in event arguments.
 */
using System;
using System.Collections.Generic;

namespace NorvoFen.Main.Pages.TemplateFileSelection;
internal static class PageTemplateFileInfoExtensions
{
    /// <summary>
    /// Numbers items in enumeration order, so three items get 1, 2 and 3. A null sequence is
    /// ignored.
    /// </summary>
    public static void Renumber(this IEnumerable<PageTemplateFileInfo> infos)
    {
        if (infos is not null)
        {
            int num = 1;

            foreach (PageTemplateFileInfo info in infos)
            {
                info.RunningOneBasedIndex = num++;
            }
        }
    }
}


public class PageTemplateFileSelectedEventArgs : EventArgs
{
	public PageTemplateFileSelectedEventArgs(PageTemplateFileInfo selectedItem)
	{
		SelectedItem = selectedItem;
	}

	public PageTemplateFileInfo SelectedItem { get; }
}
