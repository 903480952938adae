using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

/// <summary>
/// The hit area of a LinkLabel is defined by the link itself only,
/// i.e. It is impossible to move the form, or any extra event
/// you can not capture on a location with no text on it.
/// The class does solves this problem.
/// </summary>
public class HitTestTransparentLinkLabel: LinkLabel
{
    protected override Padding DefaultMargin => new Padding(0, 3, 0, 3);

    /// <summary>
    /// The skin link color is used for normal, disabled, active and visited links alike, so a
    /// link's state never changes its color.
    /// </summary>
    public HitTestTransparentLinkLabel()
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            BackColor = Color.Transparent;
            ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor;
            LinkColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor;
            DisabledLinkColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor;
            ActiveLinkColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor;
            VisitedLinkColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor;
        }
    }

    /// <summary>
    /// Performs hit test.
    /// </summary>
    /// <param name="screenPos">position in screen coord.</param>
    /// <returns>LinkLabel.Link object or null</returns>
    public Link HitTest(Point screenPos)
    {
        return HitTest(screenPos.X, screenPos.Y);
    }

    /// <summary>
    /// Performs hit test.
    /// </summary>
    /// <param name="screenX">screen x</param>
    /// <param name="screenY">screen y</param>
    /// <returns>LinkLabel.Link object or null</returns>
    public Link HitTest(int screenX, int screenY)
    {
        // Converts screen to client coordinates; PointInLink returns null where no link lies under
        // the point.
        var p = PointToClient(new Point(screenX, screenY));
        return PointInLink(p.X, p.Y);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        // Raised on every mouse move, including with a null link, so handlers can tell when the
        // pointer is off every link.
        OnMouseMoveOverLink(new LinkLabelMouseMoveOverLinkEventArgs(HitTest(PointToScreen(e.Location))));
    }

    protected virtual void OnMouseMoveOverLink(LinkLabelMouseMoveOverLinkEventArgs args)
    {
        MouseMoveOverLink?.Invoke(this, args);
    }

    public event EventHandler<LinkLabelMouseMoveOverLinkEventArgs> MouseMoveOverLink;
}

/// <summary>
/// Link is null when the pointer is over no link.
/// </summary>
public class LinkLabelMouseMoveOverLinkEventArgs: EventArgs
{
    public LinkLabelMouseMoveOverLinkEventArgs(LinkLabel.Link link)
    {
        Link = link;
    }

    public LinkLabel.Link Link { get; }
}
