/*
 * Draws the caption text of a skinned form's title bar in place of the default painter's text. It
 * takes a copy of the default caption appearance, switches its font to the skin's window caption
 * font, and picks the active or inactive caption color depending on whether the window is active.
 * The text is placed vertically centered in the caption's text area and drawn with a high-DPI
 * adjusted font obtained for the owner control.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

public sealed partial class MyFormBorderPainter : FormPainter
{
    /// <summary>
    /// Kept so the high-DPI font helper can be given the control the caption belongs to.
    /// </summary>
    private Control _ownerControl;

    public MyFormBorderPainter(Control owner, ISkinProvider provider) : base(owner, provider)
    {
        _ownerControl = owner;
    }

    protected override void DrawText(GraphicsCache cache)
    {
        string text = Text;
        // Nothing is drawn when there is no caption text or when the base painter has given the
        // text no area.
        if (!string.IsNullOrEmpty(text) && !base.TextBounds.IsEmpty)
        {
            var appearance = new AppearanceObject(GetDefaultAppearance())
            {
                Font = SkinningConfiguration.ProducerSkinManager.Instance.Common.WindowCaptionFont
            };
            Color color = IsWindowActive
                ? SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormActiveCaptionColor
                : SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormInactiveCaptionColor;
            appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
            // The rectangle keeps the full width of TextBounds but only one line of text in
            // height, so the caption sits in the middle of the title area; with a 30 pixel high
            // area and 16 pixel high text it starts 7 pixels down.
            Rectangle centerBounds =
                RectangleHelper.GetCenterBounds(base.TextBounds,
                    new Size(base.TextBounds.Width, appearance.CalcDefaultTextSize(cache).Height));
            // The holder is disposed right after drawing, so the adjusted font is only used for
            // this one DrawString call.
            using (HighDpiFontFixerHolder fontFixerHolder = HighDpiTools.CreateFontHighDpiFixerHolder(appearance.Font, cache, _ownerControl))
            {
                cache.DrawString(text, fontFixerHolder.Font, SkinningConfiguration.ProducerSkinManager.Instance.GetUntranslatedBrush(color), centerBounds, appearance.GetStringFormat());
            }
        }
    }
}
