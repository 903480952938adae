using NorvoFen.RuntimeBusinessLogic.Webbing.Editing;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;

public abstract partial class PageContentEntityBase
{
    /// <summary>Why the element is open in an editor (in memory only; a new element copies it from its neighbour).</summary>
    public EditingMode EditingMode { get; set; }
}
