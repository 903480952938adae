/*
 * Holds one page ID, set only at initialization, as data for refreshing a page-tree node.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;

namespace NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;

public sealed class PageTreeRefreshNodeDataModel
{
    public int PageId { get; init; }
}
