// Stand-in for DevExpress.XtraEditors.Drawing: the painters of the editors and their buttons,
// drawing each part from the view info with System.Drawing.
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter : BaseControlPainter { }

    /// <summary>Background and border; the mask box draws the text itself.</summary>
    public class TextEditPainter : BaseEditPainter
    {
        protected override void DrawBackground(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is not BaseControlViewInfo vi) return;
            var back = vi.PaintAppearance.GetBackColor();
            info.Cache.FillRectangle(info.Cache.GetSolidBrush(back.IsEmpty || back.A == 0 ? SystemColors.Window : back), vi.Bounds);
        }

        /// <summary>Draws the null value prompt where the mask box would be.</summary>
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is not TextEditViewInfo vi || vi.OwnerEdit is not TextEdit edit || !edit.IsNullValuePromptVisible) return;
            using var format = vi.PaintAppearance.GetStringFormat();
            format.LineAlignment = StringAlignment.Center;
            var rect = Rectangle.Inflate(vi.ContentRect, -2, 0);
            info.Cache.DrawString(edit.Properties.NullValuePrompt, vi.PaintAppearance.GetFont(), info.Cache.GetSolidBrush(edit.Properties.NullValuePromptForeColor), rect, format);
        }
    }

    public class MemoEditPainter : TextEditPainter { }
    public class TokenEditPainter : TextEditPainter { }

    /// <summary>Text editor painter that also draws the editor buttons.</summary>
    public class ButtonEditPainter : TextEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            base.DrawContent(info);
            if (info.ViewInfo is not ButtonEditViewInfo vi) return;
            foreach (var button in vi.ButtonInfos)
            {
                button.Cache = info.Cache;
                vi.EditorButtonPainter.DrawObject(button);
            }
        }
    }

    public class HyperLinkEditPainter : ButtonEditPainter { }

    public class CheckEditPainter : BaseEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is not CheckEditViewInfo vi || vi.CheckInfo == null) return;
            vi.CheckInfo.Cache = info.Cache;
            vi.CheckPainter.DrawObject(vi.CheckInfo);
        }
    }

    public class ProgressBarPainter : BaseEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is not ProgressBarViewInfo vi) return;
            var color = vi.Item.StartColor.IsEmpty ? SystemColors.Highlight : vi.Item.StartColor;
            if (vi.ProgressBounds.Width > 0) info.Cache.FillRectangle(info.Cache.GetSolidBrush(color), vi.ProgressBounds);
        }
    }

    public class TrackBarPainter : BaseEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is not TrackBarViewInfo vi) return;
            info.Cache.FillRectangle(info.Cache.GetSolidBrush(SystemColors.ControlDark), vi.TrackLineRect);
            info.Cache.FillRectangle(info.Cache.GetSolidBrush(vi.State.HasFlag(ObjectState.Hot) ? SystemColors.Highlight : SystemColors.ControlDarkDark), vi.ThumbBounds);
        }
    }

    /// <summary>One button of an editor (or a simple button): its kind, caption, image and state.</summary>
    public class EditorButtonObjectInfoArgs : StyleObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button, AppearanceObject appearance) { Button = button; Appearance = appearance; }
        public EditorButtonObjectInfoArgs(GraphicsCache cache, EditorButton button, AppearanceObject appearance) : this(button, appearance) { Cache = cache; }
        public EditorButton Button { get; set; }
        public Image Image => Button?.Image ?? Button?.ImageOptions.Image;
        public bool IsImageExists => Image != null;
        public Size ImageSize => Image?.Size ?? Size.Empty;
        public string Caption => Button?.Caption ?? string.Empty;
        public bool DrawFocusRectangle { get; set; }
        public bool Transparent { get; set; }
        public bool DrawDropDownArrow { get; set; }
        public Rectangle DropDownArrowBounds { get; set; }
        public bool AllowGlyphSkinning { get; set; }
        public bool AllowHtmlDraw { get; set; }
    }

    /// <summary>Draws a button: background through the button painter, then image/caption, arrow and focus.</summary>
    public class EditorButtonPainter : ObjectPainter
    {
        protected ObjectPainter fButtonPainter;

        public EditorButtonPainter(ObjectPainter buttonPainter) { fButtonPainter = buttonPainter; }
        public ObjectPainter ButtonPainter => fButtonPainter;

        public override void DrawObject(ObjectInfoArgs e)
        {
            var ee = (EditorButtonObjectInfoArgs)e;
            DrawButton(ee);
            var content = GetObjectClientRectangle(ee);
            if (ee.DrawDropDownArrow)
            {
                var arrow = CalcDropDownArrowSize(ee);
                var arrowRect = new Rectangle(content.Right - arrow.Width - 4, content.Y + (content.Height - arrow.Height) / 2, arrow.Width, arrow.Height);
                ee.DropDownArrowBounds = arrowRect;
                DrawDropDownArrow(ee, arrowRect);
                content.Width -= arrow.Width + 6;
            }
            DrawKindImage(ee, content);
            if (ee.DrawFocusRectangle) DrawFocusRect(ee, GetFocusRectangle(ee));
        }

        protected virtual void DrawButton(EditorButtonObjectInfoArgs e)
        {
            if (fButtonPainter == null) { e.Cache.FillRectangle(e.Cache.GetSolidBrush(SystemColors.Control), e.Bounds); return; }
            fButtonPainter.DrawObject(e);
        }

        public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e) => Rectangle.Inflate(e.Bounds, -3, -2);
        public override Rectangle GetFocusRectangle(ObjectInfoArgs e) => Rectangle.Inflate(e.Bounds, -3, -3);

        protected virtual Color GetForeColor(EditorButtonObjectInfoArgs e)
        {
            if (e.State.HasFlag(ObjectState.Disabled)) return SystemColors.GrayText;
            return e.Appearance?.GetForeColor() ?? SystemColors.ControlText;
        }

        /// <summary>Draws the button's image and caption, or the glyph of its kind.</summary>
        protected virtual void DrawKindImage(EditorButtonObjectInfoArgs e, Rectangle rect)
        {
            var caption = e.Caption;
            var image = e.Image;
            var x = rect.X;
            if (image != null)
            {
                var size = image.Size;
                var left = string.IsNullOrEmpty(caption) ? rect.X + (rect.Width - size.Width) / 2 : rect.X;
                e.Cache.DrawImage(image, new Rectangle(left, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height));
                x = left + size.Width + 4;
            }
            if (!string.IsNullOrEmpty(caption))
            {
                using var format = e.Appearance.GetStringFormat();
                if (e.Appearance.TextOptions.HAlignment == HorzAlignment.Default) format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                var textRect = Rectangle.FromLTRB(x, rect.Y, rect.Right, rect.Bottom);
                e.Cache.DrawString(caption, e.Appearance.GetFont(), e.Cache.GetSolidBrush(GetForeColor(e)), textRect, format);
                return;
            }
            if (image == null && e.Button != null) DrawKindGlyph(e, rect);
        }

        private void DrawKindGlyph(EditorButtonObjectInfoArgs e, Rectangle rect)
        {
            var color = GetForeColor(e);
            var cx = rect.X + rect.Width / 2;
            var cy = rect.Y + rect.Height / 2;
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                case ButtonPredefines.Down:
                case ButtonPredefines.SpinDown:
                    e.Cache.FillPolygon(e.Cache.GetSolidBrush(color), new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) }); break;
                case ButtonPredefines.Up:
                case ButtonPredefines.SpinUp:
                    e.Cache.FillPolygon(e.Cache.GetSolidBrush(color), new[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 2) }); break;
                case ButtonPredefines.Ellipsis:
                    for (var i = -1; i <= 1; i++) e.Cache.FillRectangle(e.Cache.GetSolidBrush(color), new Rectangle(cx + i * 4 - 1, cy, 2, 2)); break;
                case ButtonPredefines.Close:
                case ButtonPredefines.Delete:
                case ButtonPredefines.Clear:
                    e.Cache.DrawLine(new Point(cx - 3, cy - 3), new Point(cx + 3, cy + 3), color, 1);
                    e.Cache.DrawLine(new Point(cx - 3, cy + 3), new Point(cx + 3, cy - 3), color, 1); break;
            }
        }

        protected virtual void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect) =>
            e.Paint.DrawFocusRectangle(e.Graphics, rect, GetForeColor(e), Color.Empty);

        protected virtual Size CalcDropDownArrowSize(EditorButtonObjectInfoArgs e) => new Size(7, 4);

        protected virtual void DrawDropDownArrow(EditorButtonObjectInfoArgs ee, Rectangle dropDownArrowRect)
        {
            var r = dropDownArrowRect;
            ee.Cache.FillPolygon(ee.Cache.GetSolidBrush(GetForeColor(ee)), new[] { new Point(r.X, r.Y), new Point(r.Right, r.Y), new Point(r.X + r.Width / 2, r.Bottom) });
        }

        public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e)
        {
            var ee = (EditorButtonObjectInfoArgs)e;
            var text = ee.Cache == null || string.IsNullOrEmpty(ee.Caption) ? Size.Empty : Size.Ceiling(ee.Cache.CalcTextSize(ee.Caption, ee.Appearance.GetFont()));
            var image = ee.ImageSize;
            var w = text.Width + image.Width + (text.Width > 0 && image.Width > 0 ? 4 : 0) + 12;
            var h = Math.Max(text.Height, image.Height) + 8;
            return new Rectangle(e.Bounds.Location, new Size(w, h));
        }
    }

    /// <summary>Button painter of a skin: the button's background is the skin element of its kind.</summary>
    public class SkinEditorButtonPainter : EditorButtonPainter
    {
        public SkinEditorButtonPainter(ISkinProvider provider) : base(null)
        {
            Provider = provider;
            fButtonPainter = CreatePainter();
        }

        public ISkinProvider Provider { get; }
        protected virtual ObjectPainter CreatePainter() => new SkinElementPainter();

        protected virtual SkinElement GetSkinElement(EditorButtonObjectInfoArgs e, ButtonPredefines kind) =>
            CommonSkins.GetSkin(Provider)[kind == ButtonPredefines.Glyph ? CommonSkins.SkinButton : EditorsSkins.SkinEditorButton];

        protected virtual int CalcImageIndexCore(ObjectState state)
        {
            if (state.HasFlag(ObjectState.Disabled)) return 4;
            if (state.HasFlag(ObjectState.Pressed)) return 2;
            if (state.HasFlag(ObjectState.Hot)) return 1;
            return state.HasFlag(ObjectState.Selected) ? 3 : 0;
        }

        /// <summary>The arrow glyph strip of the skin's drop-down button; null when the skin has none.</summary>
        protected virtual SkinGlyph GetDropDownArrowGlyph() => CommonSkins.GetSkin(Provider)[CommonSkins.SkinDropDownButton2]?.Glyph;

        /// <summary>Index of the drop-down arrow glyph for a state (same order as the button images).</summary>
        protected virtual int CalcDropDownArrowGlyphIndex(ObjectState state) => CalcImageIndexCore(state);

        protected override void DrawButton(EditorButtonObjectInfoArgs e)
        {
            var element = GetSkinElement(e, e.Button?.Kind ?? ButtonPredefines.Glyph);
            var info = new SkinElementInfo(element, e.Bounds) { Cache = e.Cache, State = e.State, ImageIndex = CalcImageIndexCore(e.State), Appearance = e.Appearance };
            if (e.Transparent) info.AllowDrawBackground = false;
            fButtonPainter.DrawObject(info);
        }

        public override AppearanceObject GetStyle(ObjectInfoArgs e) => base.GetStyle(e);
    }

    public class SkinDropDownButtonPainter : SkinEditorButtonPainter
    {
        public SkinDropDownButtonPainter(ISkinProvider provider) : base(provider) { }
    }

    /// <summary>Drop-down button painter over another button painter.</summary>
    public class DropDownButtonPainter : EditorButtonPainter
    {
        public DropDownButtonPainter(EditorButtonPainter painter) : base(painter) { }
        protected override void DrawButton(EditorButtonObjectInfoArgs e) { if (fButtonPainter is EditorButtonPainter inner) inner.DrawObject(e); else base.DrawButton(e); }
    }
}
