/*
 * Tracks whether the layout being edited has unsaved changes through one flag that callers set and
 * clear.
 */
using System.Diagnostics;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;

[DebuggerDisplay("Is modified = {IsModified}")]
public sealed partial class ModificationController
{
    public bool IsModified { get; private set; }

    /// <summary>
    /// Any call sets the flag to true whatever the argument, and it stays true until
    /// MarkAsUnmodified is called.
    /// </summary>
    public void MarkAsModified(bool valueChanged = false)
    {
        IsModified |= true;
    }

    public void MarkAsUnmodified()
    {
        IsModified = false;
    }
}
