using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.MessageBox;

/// <summary>
/// What a skinned message box shows: text, caption, icon, buttons and the default button, and the
/// window it belongs to.
/// </summary>
public sealed partial class MyMessageBoxInformation
{
    /// <summary>The window the box is shown for; null means the active window.</summary>
    public IWin32Window? Owner { get; set; }

    public string Text { get; set; }

    public string Caption { get; set; }

    public MessageBoxButtons Buttons { get; set; } = MessageBoxButtons.OK;

    public MessageBoxIcon Icon { get; set; } = MessageBoxIcon.None;

    public MessageBoxDefaultButton DefaultButton { get; set; } = MessageBoxDefaultButton.Button1;

    /// <summary>
    /// The visible form that owns the box: the owner's form (or the active form without an
    /// owner), else null.
    /// </summary>
    public IWin32Window? EffectiveOwner => Owner.FindEffectiveOwner();
}
