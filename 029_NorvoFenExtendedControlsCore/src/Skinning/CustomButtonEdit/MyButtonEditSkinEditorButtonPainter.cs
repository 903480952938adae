/*
 * Editor button painter that, outside design mode, draws with skin elements named with a
 * "RalvenorEditors" prefix. When lh is true, it takes the text color for the button's state from
 * MyComboBoxSkinEditorButtonPainter. For glyph buttons with an SVG image, it renders the SVG
 * itself at the target size and tints it with that color. Other image types and button kinds go to
 * the base.
 */
using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit
{
    public class MyButtonEditSkinEditorButtonPainter : DevExpress.XtraEditors.Drawing.SkinEditorButtonPainter
    {
        private bool lh;
        public MyButtonEditSkinEditorButtonPainter(ISkinProvider provider, bool wantColor) : base(provider)
        {
            this.lh = wantColor;
        }

        protected override System.Drawing.Color GetForeColor(EditorButtonObjectInfoArgs e)
        {
            // lh holds the constructor's wantColor; when it is false, or in design mode, the base
            // color is used.
            if (DesignModeHelper.IsDesignMode || !lh)
            {
                return base.GetForeColor(e);
            }

            return MyComboBoxSkinEditorButtonPainter.GetForeColor(e.State);
        }

        protected override void DrawKindImage(EditorButtonObjectInfoArgs e, System.Drawing.Rectangle rect)
        {
            if (e.Button.Kind != ButtonPredefines.Glyph)
            {
                base.DrawKindImage(e, rect);
            }
            else if (e.IsImageExists)
            {
                if (e.Button.ImageOptions.SvgImage == null)
                {
                    base.DrawKindImage(e, rect);
                }
                else
                {
                    // Coloring the bitmap with GetForeColor makes an SVG glyph follow the same
                    // state color as the button text. The bitmap is rendered at rect.Size and
                    // disposed after drawing. The source rectangle is the e.ImageSize area
                    // starting at the bitmap's origin.
                    var attributes = ImageColorizer.GetColoredAttributes(GetForeColor(e));
                    using var image = new SvgBitmap(e.Button.ImageOptions.SvgImage).Render(rect.Size, null, DevExpress.Utils.DefaultBoolean.Default, DevExpress.Utils.DefaultBoolean.Default);
                    var sourceRect = new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), e.ImageSize);
                    e.Cache.Paint.DrawImage(e.Cache.Graphics, image, rect, sourceRect, attributes);
                }
            }
            else
            {
                base.DrawKindImage(e, rect);
            }
        }

        protected override SkinElement GetSkinElement(EditorButtonObjectInfoArgs e, ButtonPredefines kind)
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return base.GetSkinElement(e, kind);
            }

            // The base element is fetched here only for its name.
            var skinElement = base.GetSkinElement(e, kind);
            // The element is looked up under the base element name with "RalvenorEditors" in
            // front, so the active skin must contain that prefixed element.
            var skinName = "RalvenorEditors" + skinElement.ElementName;
            return DevExpress.Skins.EditorsSkins.GetSkin(Provider)[skinName];
        }
    }
}
