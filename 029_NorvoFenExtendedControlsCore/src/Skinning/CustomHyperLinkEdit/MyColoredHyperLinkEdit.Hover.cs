using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

public partial class MyColoredHyperLinkEdit
{
    private Color _colorBeforeHover = Color.Empty;

    /// <summary>The link's colour while the mouse is over it; <see cref="Color.Empty"/> keeps the colour.</summary>
    public Color HoverColor { get; set; } = Color.Empty;

    protected override void OnMouseEnter(System.EventArgs e)
    {
        base.OnMouseEnter(e);
        if (HoverColor.IsEmpty) return;
        _colorBeforeHover = ForeColor;
        ForeColor = HoverColor;
    }

    protected override void OnMouseLeave(System.EventArgs e)
    {
        base.OnMouseLeave(e);
        if (_colorBeforeHover.IsEmpty) return;
        ForeColor = _colorBeforeHover;
        _colorBeforeHover = Color.Empty;
    }
}
