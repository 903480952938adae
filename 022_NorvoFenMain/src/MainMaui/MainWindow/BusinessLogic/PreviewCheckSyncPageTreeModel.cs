/*
 * Holds a URL and a frame name, both set once at creation, plus settable flags and a parent frame
 * that describe how frames are nested.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;

public sealed class PreviewCheckSyncPageTreeModel
{
    public string? Url { get; init; }

    public string? Frame { get; init; }

    public bool IsInsideFrame { get; set; }

    public bool HasParentFrame { get; set; }

    public string? ParentFrame { get; set; }
}
