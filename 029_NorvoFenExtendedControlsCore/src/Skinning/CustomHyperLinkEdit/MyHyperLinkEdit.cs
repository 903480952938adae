/*
 * Auto-width hyperlink edit that, on creation, takes the skin's normal dialog font and link colour
 * with no underline, and can recolour itself while hovered. OnMouseEnter saves the current
 * ForeColor before applying HoverColor, and OnMouseLeave puts it back.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

public class MyHyperLinkEdit: AutoWidthHyperLinkEdit
{
    protected override Padding DefaultMargin => new Padding(0, 3, 0, 3);

    /// <summary>
    /// Empty means nothing is saved. A mouse leave restores the colour only when this field holds
    /// one, then clears it again.
    /// </summary>
    private Color _colorBeforeHover = Color.Empty;

    /// <summary>The link's colour while the mouse is over it; <see cref="Color.Empty"/> keeps the colour.</summary>
    public Color HoverColor { get; set; } = Color.Empty;

    protected override void OnMouseEnter(System.EventArgs e)
    {
        base.OnMouseEnter(e);
        // With no hover colour nothing is saved, so the matching leave does nothing.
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

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;

        ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor;
        Properties.Appearance.Font = new Font(Properties.Appearance.Font, Properties.Appearance.Font.Style & ~FontStyle.Underline);
        Properties.Appearance.Options.UseFont = true;
    }
}
