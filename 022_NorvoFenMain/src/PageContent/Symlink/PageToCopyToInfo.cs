/*
 * Holds one page's state in the copy-target selection: its ID, whether it held the content at the
 * start, and whether it is now checked.
 */
#pragma warning disable CS1591

using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.LiveData;

namespace NorvoFen.Main.PageContent.Symlink;

#pragma warning disable CA1815
public sealed class PageToCopyToInfo
{
    public int PageID { get; set; }

    public int ParentPageID { get; set; }

    public string? Name { get; set; }

    public bool DoesInitiallyContain { get; set; }

    public bool IsChecked { get; set; }
}
#pragma warning restore CA1815
#pragma warning restore CS1591
