using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The HtmlEditor area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class HtmlEditorResourcesHolderBase
{
    public abstract Image boldToolStripMenuItem_Image { get; }
    public abstract Image checkSpellingToolStripMenuItem_Image { get; }
    public abstract Image editImage { get; }
    public abstract Image imagePropertiesToolStripMenuItem_Image { get; }
    public abstract Image indentToolStripMenuItem_Image { get; }
    public abstract Image insertHyperlinkToolStripMenuItem_Image { get; }
    public abstract Image insertNewImageToolStripMenuItem_Image { get; }
    public abstract Image insertNewTableToolStripMenuItem_Image { get; }
    public abstract Image italicToolStripMenuItem_Image { get; }
    public abstract Image justifyCenterToolStripMenuItem_Image { get; }
    public abstract Image justifyLeftToolStripMenuItem_Image { get; }
    public abstract Image justifyRightToolStripMenuItem_Image { get; }
    public abstract Image kitchensink_off { get; }
    public abstract Image kitchensink_on { get; }
    public abstract Image orderedListToolStripMenuItem_Image { get; }
    public abstract Image outdentToolStripMenuItem_Image { get; }
    public abstract Image showHTMLSourceToolStripMenuItem_Image { get; }
    public abstract Image subscriptToolStripMenuItem_Image { get; }
    public abstract Image superscriptToolStripMenuItem_Image { get; }
    public abstract Image underlineToolStripMenuItem_Image { get; }
    public abstract Image undoToolStripMenuItem_Image { get; }
    public abstract Image unorderedListToolStripMenuItem_Image { get; }
}
