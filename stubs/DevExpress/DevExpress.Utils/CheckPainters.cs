// Stand-in for the check-box painters of DevExpress (BaseCheckObjectPainter, SkinCheckObjectPainter):
// a check glyph and its caption drawn with System.Drawing.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class BaseCheckObjectInfoArgs : StyleObjectInfoArgs
    {
        public BaseCheckObjectInfoArgs() { }
        public BaseCheckObjectInfoArgs(AppearanceObject appearance) { Appearance = appearance; }
        public CheckState CheckState { get; set; }
        public string Caption { get; set; } = string.Empty;
        public int TextGlyphIndent { get; set; } = 3;
        public HorzAlignment GlyphAlignment { get; set; }
        public Rectangle CaptionRect { get; set; }
        public Rectangle GlyphRect { get; set; }
        public Rectangle FocusRect { get; set; }
        public Size GlyphSize { get; set; } = new Size(13, 13);
        public bool AllowHtmlString { get; set; }
    }

    /// <summary>Draws the check glyph on the near side and the caption after it.</summary>
    public class BaseCheckObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var ee = (BaseCheckObjectInfoArgs)e;
            CalcRects(ee);
            DrawGlyph(ee);
            DrawCaption(ee);
            if (!ee.FocusRect.IsEmpty) e.Paint.DrawFocusRectangle(e.Graphics, ee.CaptionRect, ee.Appearance.GetForeColor(), Color.Empty);
        }

        protected virtual void CalcRects(BaseCheckObjectInfoArgs ee)
        {
            var bounds = ee.Bounds;
            var size = ee.GlyphSize;
            var glyph = ee.GlyphAlignment == HorzAlignment.Far
                ? new Rectangle(bounds.Right - size.Width, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height)
                : new Rectangle(bounds.X, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
            var caption = ee.GlyphAlignment == HorzAlignment.Far
                ? Rectangle.FromLTRB(bounds.X, bounds.Y, glyph.X - ee.TextGlyphIndent, bounds.Bottom)
                : Rectangle.FromLTRB(glyph.Right + ee.TextGlyphIndent, bounds.Y, bounds.Right, bounds.Bottom);
            ee.GlyphRect = glyph;
            ee.CaptionRect = CalcCaptionRect(ee, bounds, caption, glyph);
        }

        protected virtual Rectangle CalcCaptionRect(BaseCheckObjectInfoArgs ee, Rectangle bounds, Rectangle caption, Rectangle glyph) => caption;

        protected virtual void DrawGlyph(BaseCheckObjectInfoArgs ee)
        {
            var r = ee.GlyphRect;
            var g = ee.Graphics;
            var disabled = ee.State.HasFlag(ObjectState.Disabled);
            g.FillRectangle(ee.Cache.GetSolidBrush(disabled ? SystemColors.Control : SystemColors.Window), r);
            g.DrawRectangle(ee.Cache.GetPen(ee.State.HasFlag(ObjectState.Hot) ? SystemColors.Highlight : SystemColors.ControlDark), r.X, r.Y, r.Width - 1, r.Height - 1);
            var mark = disabled ? SystemColors.GrayText : SystemColors.ControlText;
            if (ee.CheckState == CheckState.Checked)
            {
                using var pen = new Pen(mark, 2);
                g.DrawLines(pen, new[] { new Point(r.X + 3, r.Y + r.Height / 2), new Point(r.X + r.Width / 2 - 1, r.Bottom - 4), new Point(r.Right - 3, r.Y + 3) });
            }
            else if (ee.CheckState == CheckState.Indeterminate)
                g.FillRectangle(ee.Cache.GetSolidBrush(mark), Rectangle.Inflate(r, -3, -3));
        }

        protected virtual void DrawCaption(BaseCheckObjectInfoArgs ee)
        {
            if (string.IsNullOrEmpty(ee.Caption)) return;
            using var format = ee.Appearance.GetStringFormat();
            format.LineAlignment = StringAlignment.Center;
            DrawCaption(ee, ee.Caption, ee.Appearance.GetFont(), ee.Cache.GetSolidBrush(ee.Appearance.GetForeColor()), ee.CaptionRect, format);
        }

        public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e)
        {
            var ee = (BaseCheckObjectInfoArgs)e;
            var text = ee.Cache == null ? Size.Empty : Size.Ceiling(ee.Cache.CalcTextSize(ee.Caption, ee.Appearance.GetFont()));
            return new Rectangle(e.Bounds.Location, new Size(ee.GlyphSize.Width + ee.TextGlyphIndent + text.Width, Math.Max(ee.GlyphSize.Height, text.Height)));
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>Check painter of a skin; the stand-in skins draw the plain glyph.</summary>
    public class SkinCheckObjectPainter : BaseCheckObjectPainter
    {
        public SkinCheckObjectPainter(ISkinProvider provider) { Provider = provider; }
        public ISkinProvider Provider { get; }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>A group box: bounds, caption bar and client area.</summary>
    public class GroupObjectInfoArgs : StyleObjectInfoArgs
    {
        public string Caption { get; set; } = string.Empty;
        public Rectangle CaptionBounds { get; set; }
        public Rectangle ControlBounds { get; set; }
        public Rectangle TextBounds { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowButton { get; set; }
        public AppearanceObject AppearanceCaption { get; set; } = new();
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
    }

    /// <summary>Draws a group: frame, caption bar and caption text.</summary>
    public class GroupObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var info = (GroupObjectInfoArgs)e;
            DrawBorder(info);
            if (info.ShowCaption && !info.CaptionBounds.IsEmpty) DrawCaption(info);
        }

        protected virtual void DrawBorder(GroupObjectInfoArgs info)
        {
            var r = info.Bounds;
            if (r.Width > 0 && r.Height > 0) info.Cache.DrawRectangle(info.Cache.GetPen(SystemColors.ControlDark), new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1));
        }

        protected virtual void DrawCaption(GroupObjectInfoArgs info)
        {
            var back = info.AppearanceCaption.Options.UseBackColor ? info.AppearanceCaption.BackColor : SystemColors.ControlLight;
            info.Cache.FillRectangle(info.Cache.GetSolidBrush(back), info.CaptionBounds);
            var appearance = info.AppearanceCaption;
            var font = appearance.Options.UseFont ? appearance.Font : info.Appearance.GetFont();
            var fore = appearance.Options.UseForeColor ? appearance.ForeColor : info.Appearance.GetForeColor();
            using var format = appearance.GetStringFormat();
            var text = Rectangle.Inflate(info.CaptionBounds, -4, 0);
            info.TextBounds = text;
            info.Cache.DrawString(info.Caption, font, info.Cache.GetSolidBrush(fore), text, format);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    using DevExpress.Skins;

    /// <summary>A control that owns a group panel painter (panels, group controls).</summary>
    public interface IPanelControlOwner
    {
        Color GetForeColor();
        ObjectPainter CreateBorderPainter();
    }

    /// <summary>Group painter of a skin: frame and caption come from the group panel skin elements.</summary>
    public class SkinGroupObjectPainter : GroupObjectPainter
    {

        public SkinGroupObjectPainter(IPanelControlOwner owner, ISkinProvider provider) : this(owner, provider, CommonSkins.SkinGroupPanel) { }
        public SkinGroupObjectPainter(IPanelControlOwner owner, ISkinProvider provider, string groupPanelSkinElementName)
        {
            Owner = owner; Provider = provider; GroupPanelSkinElementName = groupPanelSkinElementName ?? CommonSkins.SkinGroupPanel;
        }

        public IPanelControlOwner Owner { get; }
        public ISkinProvider Provider { get; }
        /// <summary>Skin element of the panel's frame when it shows a caption.</summary>
        public string GroupPanelSkinElementName { get; }
        public virtual AppearanceDefault DefaultAppearanceCaption => GetSkin()[CommonSkins.SkinGroupPanelCaptionTop].Apply(new AppearanceDefault());
        public Skin GetSkin() => CommonSkins.GetSkin(Provider);

        protected internal virtual SkinElement GetPanelSkinElement(GroupObjectInfoArgs info) =>
            GetSkin()[info.ShowCaption ? GroupPanelSkinElementName : CommonSkins.SkinGroupPanelNoBorder];

        protected virtual SkinElement GetPanelCaptionSkinElement(GroupObjectInfoArgs info) => GetSkin()[CommonSkins.SkinGroupPanelCaptionTop];

        protected virtual ObjectPainter GetBorderPainter(ObjectInfoArgs e) => new SkinGroupBorderPainter(this, Provider);

        protected override void DrawBorder(GroupObjectInfoArgs info)
        {
            if (info.BorderStyle == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder) return;
            GetBorderPainter(info).DrawObject(info);
        }

        protected override void DrawCaption(GroupObjectInfoArgs info)
        {
            var element = GetPanelCaptionSkinElement(info);
            if (element != null && !info.AppearanceCaption.Options.UseBackColor)
                SkinElementPainter.Default.DrawObject(new SkinElementInfo(element, info.CaptionBounds) { Cache = info.Cache, State = info.State });
            base.DrawCaption(info);
        }
    }

    /// <summary>Frame of a skinned group panel, drawn from the group's panel element.</summary>
    public class SkinGroupBorderPainter : BorderPainter
    {
        public SkinGroupBorderPainter(SkinGroupObjectPainter groupPainter, ISkinProvider provider) { GroupPainter = groupPainter; Provider = provider; }
        public SkinGroupObjectPainter GroupPainter { get; }
        public ISkinProvider Provider { get; }

        protected virtual SkinElement GetPanelSkinElement(GroupObjectInfoArgs info) => GroupPainter.GetPanelSkinElement(info);

        public override void DrawObject(ObjectInfoArgs e)
        {
            var info = (GroupObjectInfoArgs)e;
            var element = GetPanelSkinElement(info);
            var r = e.Bounds;
            if (r.Width <= 0 || r.Height <= 0) return;
            var color = element?.Color.BorderColor ?? SystemColors.ControlDark;
            e.Cache.DrawRectangle(e.Cache.GetPen(color), new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1));
        }
    }

    public class SkinGroupEmptyBorderPainter : BorderPainter
    {
        private readonly ISkinProvider provider;
        public SkinGroupEmptyBorderPainter(ISkinProvider provider) { this.provider = provider; }
        public ISkinProvider Provider => provider;
        public override int BorderWidth => 0;
        public override void DrawObject(ObjectInfoArgs e) { }
    }
}

namespace DevExpress.Skins
{
    public class SkinProgressBorderPainter : SkinBorderPainter
    {
        public SkinProgressBorderPainter(ISkinProvider provider) : this(provider, true) { }
        public SkinProgressBorderPainter(ISkinProvider provider, bool horz) : base(provider) { IsHorz = horz; }
        public bool IsHorz { get; }
        protected override string ElementName => IsHorz ? EditorsSkins.SkinProgressBorder : EditorsSkins.SkinProgressBorderVert;
    }

    public static class SkinElementExtensions
    {
        /// <summary>Copies the element's colours into the defaults and returns them.</summary>
        public static DevExpress.Utils.AppearanceDefault Apply(this SkinElement element, DevExpress.Utils.AppearanceDefault appearance)
        {
            if (element == null) return appearance;
            appearance.ForeColor = element.Color.ForeColor;
            appearance.BackColor = element.Color.BackColor;
            appearance.BorderColor = element.Color.BorderColor;
            return appearance;
        }
    }
}
