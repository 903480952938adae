// Stand-in for the view infos, paint styles, painters, helpers and popup forms of DevExpress.XtraBars: the layout constants and drawing steps of bar links and menus, drawn with System.Drawing.
using System.ComponentModel;
using System.Drawing.Imaging;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Forms;
using DevExpress.XtraBars.Painters;
using DevExpress.XtraBars.Styles;
using DevExpress.XtraBars.ViewInfo;

namespace DevExpress.XtraBars.StateManagement
{
    /// <summary>Appearances of an element for each link state.</summary>
    public class StateAppearances
    {
        public StateAppearances() { }
        public StateAppearances(IAppearanceOwner owner) { Owner = owner; }
        protected IAppearanceOwner Owner { get; }
        public AppearanceObject Normal { get; } = new();
        public AppearanceObject Hovered { get; } = new();
        public AppearanceObject Pressed { get; } = new();
        public AppearanceObject Disabled { get; } = new();

        /// <summary>The appearance of a state: disabled over pressed (also checked and open) over hovered over normal.</summary>
        public virtual AppearanceObject GetAppearance(BarLinkState state)
        {
            if (state.HasFlag(BarLinkState.Disabled)) return Disabled;
            if (state.HasFlag(BarLinkState.Pressed) || state.HasFlag(BarLinkState.Checked) || state.HasFlag(BarLinkState.Open)) return Pressed;
            if (state.HasFlag(BarLinkState.Highlighted)) return Hovered;
            return Normal;
        }

        public void Assign(StateAppearances source)
        {
            Normal.Assign(source.Normal);
            Hovered.Assign(source.Hovered);
            Pressed.Assign(source.Pressed);
            Disabled.Assign(source.Disabled);
        }
    }
}

namespace DevExpress.XtraBars.ViewInfo
{
    [Flags]
    public enum BarLinkState { Normal = 0, Highlighted = 1, Hilighted = Highlighted, Pressed = 2, Checked = 4, Disabled = 8, Open = 16, Selected = 32, Expanded = 64 }

    public enum BarLinkParts { Bounds, Glyph, Caption, Shortcut, OpenArrow, Checkbox, Description }

    public enum BarIndent { Left, Top, Right, Bottom, ContentLeft, ContentTop, ContentRight, ContentBottom }

    /// <summary>Which link of a manager is highlighted.</summary>
    public class BarSelectionInfo
    {
        private BarItemLink _highlightedLink;
        public BarSelectionInfo(BarManager manager) { Manager = manager; }
        public BarManager Manager { get; }
        protected virtual bool CanAnimate => true;
        public bool AllowAnimation => CanAnimate;

        public BarItemLink HighlightedLink
        {
            get => _highlightedLink;
            set
            {
                if (_highlightedLink == value) return;
                var prev = _highlightedLink;
                _highlightedLink = value;
                Manager.RaiseHighlightedLinkChanged(value, prev);
            }
        }
    }

    /// <summary>Layout constants of bars and menus, in pixels.</summary>
    public class BarConstants
    {
        public int BarControlFormBorderIndent { get; set; } = 1;
        public int SubMenuGlyphHorzIndent { get; set; } = 2;
        public int SubMenuGlyphCaptionIndent { get; set; } = 6;
        public int SubMenuHorzRightIndent { get; set; } = 4;
        public int SubMenuArrowWidth { get; set; } = 12;
        public int SubMenuSeparatorHeight { get; set; } = 7;
        public int SubMenuSeparatorLineThickness { get; set; } = 1;
        public int BarItemHorzIndent { get; set; } = 3;
        public int BarItemVertIndent { get; set; } = 3;
    }

    /// <summary>Constants and formats a paint style lays bar links out with.</summary>
    public class BarDrawParameters
    {
        public BarDrawParameters(BarManagerPaintStyle paintStyle) { PaintStyle = paintStyle; }
        public BarManagerPaintStyle PaintStyle { get; }
        public BarConstants Constants { get; } = new();
        public virtual BarConstants GetConstants(GraphicsCache cache) => Constants;
        public StringFormat ShortCutStringFormat { get; } = new(StringFormat.GenericDefault) { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap };
        public StringFormat CaptionStringFormat { get; } = new(StringFormat.GenericDefault) { LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap, HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show };
    }

    public class SkinBarDrawParameters : BarDrawParameters
    {
        public SkinBarDrawParameters(BarManagerPaintStyle paintStyle) : base(paintStyle) { }
    }

    /// <summary>Layout of one bar control or popup form.</summary>
    public class CustomViewInfo
    {
        public CustomViewInfo(BarManager manager, BarDrawParameters parameters, object sourceObject)
        {
            Manager = manager;
            DrawParameters = parameters;
            SourceObject = sourceObject;
        }
        public BarManager Manager { get; }
        public BarDrawParameters DrawParameters { get; }
        public object SourceObject { get; }
        public Rectangle Bounds { get; set; }
        public virtual void CalcViewInfo(Graphics g, object sourceObject, Rectangle rect) => Bounds = rect;
    }

    public class CustomControlViewInfo : CustomViewInfo
    {
        public CustomControlViewInfo(BarManager manager, BarDrawParameters parameters, CustomControl control) : base(manager, parameters, control) { }
        public CustomControl BarControl => SourceObject as CustomControl;
    }

    /// <summary>Layout of a popup form: the window, its border and the content inside.</summary>
    public class ControlFormViewInfo : CustomViewInfo
    {
        public ControlFormViewInfo(BarManager manager, BarDrawParameters parameters, ControlForm controlForm) : base(manager, parameters, controlForm) { }
        public ControlForm ControlForm => SourceObject as ControlForm;
        public Rectangle WindowRect { get; set; }
        public Rectangle ContentRect { get; private set; }

        protected virtual int CalcContentIndent(BarIndent indent) => DrawParameters?.Constants.BarControlFormBorderIndent ?? 1;

        public override void CalcViewInfo(Graphics g, object sourceObject, Rectangle rect)
        {
            base.CalcViewInfo(g, sourceObject, rect);
            WindowRect = rect;
            ContentRect = Rectangle.FromLTRB(rect.Left + CalcContentIndent(BarIndent.ContentLeft), rect.Top + CalcContentIndent(BarIndent.ContentTop),
                rect.Right - CalcContentIndent(BarIndent.ContentRight), rect.Bottom - CalcContentIndent(BarIndent.ContentBottom));
        }
    }

    public class PopupContainerFormViewInfo : ControlFormViewInfo
    {
        public PopupContainerFormViewInfo(BarManager manager, BarDrawParameters parameters, ControlForm controlForm) : base(manager, parameters, controlForm) { }
    }

    public class CustomSubMenuBarControlViewInfo : CustomControlViewInfo
    {
        public CustomSubMenuBarControlViewInfo(BarManager manager, BarDrawParameters parameters, CustomControl bar) : base(manager, parameters, bar) { }

        /// <summary>Width of the glyph column: the glyph and the indents on both sides.</summary>
        public virtual int CalcGlyphWidth(int glyphWidth) => glyphWidth + 2 * DrawParameters.Constants.SubMenuGlyphHorzIndent;
    }

    public class SubMenuBarControlViewInfo : CustomSubMenuBarControlViewInfo
    {
        public SubMenuBarControlViewInfo(BarManager manager, BarDrawParameters parameters, CustomControl bar) : base(manager, parameters, bar) { }
    }

    /// <summary>Rectangles of the parts of a link.</summary>
    public class BarLinkRects
    {
        private readonly Dictionary<BarLinkParts, Rectangle> _rects = new();
        public Rectangle this[BarLinkParts part] { get => _rects.TryGetValue(part, out var r) ? r : Rectangle.Empty; set => _rects[part] = value; }
        public bool Has(BarLinkParts part) => _rects.ContainsKey(part) && !_rects[part].IsEmpty;
    }

    /// <summary>Layout of one link in a bar or menu: its parts, state and appearance.</summary>
    public class BarLinkViewInfo
    {
        public BarLinkViewInfo(BarDrawParameters parameters, BarItemLink link) { DrawParameters = parameters; Link = link; }
        public BarDrawParameters DrawParameters { get; }
        public BarItemLink Link { get; }
        public Bar Bar => Link?.Links?.Owner as Bar;
        public Control BarControl { get; set; }
        public BarLinkState LinkState { get; set; }
        public Rectangle Bounds { get; set; }
        public BarLinkRects Rects { get; } = new();
        public Rectangle GlyphRect { get => Rects[BarLinkParts.Glyph]; set => Rects[BarLinkParts.Glyph] = value; }
        public Rectangle CaptionRect { get => Rects[BarLinkParts.Caption]; set => Rects[BarLinkParts.Caption] = value; }
        public AppearanceObject OwnerAppearance => Link?.Item.ItemAppearance.GetAppearance(LinkState) ?? new AppearanceObject();
        public Font Font => OwnerAppearance.Options.UseFont ? OwnerAppearance.Font : BarControl?.Font ?? Control.DefaultFont;
        public string ShortCutDisplayText => Link?.Item.ItemShortcut.ToString() ?? string.Empty;
        public bool IsDrawPart(BarLinkParts part) => Rects.Has(part);
    }

    public class BarBaseButtonLinkViewInfo : BarLinkViewInfo
    {
        public BarBaseButtonLinkViewInfo(BarDrawParameters parameters, BarItemLink link) : base(parameters, link) { }
    }

    public class BarButtonLinkViewInfo : BarBaseButtonLinkViewInfo
    {
        public BarButtonLinkViewInfo(BarDrawParameters parameters, BarItemLink link) : base(parameters, link) { }
    }

    /// <summary>What a link painter draws one link with.</summary>
    public class BarLinkPaintArgs : GraphicsInfoArgs
    {
        public BarLinkPaintArgs(GraphicsCache cache, BarLinkViewInfo linkInfo, object sourceInfo) : base(cache, linkInfo.Bounds)
        {
            LinkInfo = linkInfo;
            SourceInfo = sourceInfo;
        }
        public BarLinkViewInfo LinkInfo { get; }
        public object SourceInfo { get; }
    }
}

namespace DevExpress.XtraBars.Styles
{
    /// <summary>A bar control type with the view info and painter a paint style uses for it.</summary>
    public class BarControlInfo
    {
        public BarControlInfo(string name, Type controlType, Type viewInfoType, object painter)
        {
            Name = name;
            ControlType = controlType;
            ViewInfoType = viewInfoType;
            Painter = painter;
        }
        public string Name { get; }
        public Type ControlType { get; }
        public Type ViewInfoType { get; }
        public object Painter { get; }
    }

    /// <summary>A bar item type with its link type, view info and painter.</summary>
    public class BarItemInfo
    {
        public BarItemInfo(string name, string caption, int imageIndex, Type itemType, Type linkType, Type viewInfoType, BarLinkPainter painter, bool designTimeVisible, bool hasDropDownButton)
        {
            Name = name;
            Caption = caption;
            ImageIndex = imageIndex;
            ItemType = itemType;
            LinkType = linkType;
            ViewInfoType = viewInfoType;
            Painter = painter;
            DesignTimeVisible = designTimeVisible;
            HasDropDownButton = hasDropDownButton;
        }
        public string Name { get; }
        public string Caption { get; }
        public int ImageIndex { get; }
        public Type ItemType { get; }
        public Type LinkType { get; }
        public Type ViewInfoType { get; }
        public BarLinkPainter Painter { get; }
        public bool DesignTimeVisible { get; }
        public bool HasDropDownButton { get; }
    }

    public class BarInfoCollection : List<BarControlInfo>
    {
        public BarControlInfo this[string name] => this.LastOrDefault(i => i.Name == name);
        public BarControlInfo FindByControl(Control control) => this.FirstOrDefault(i => i.ControlType.IsInstanceOfType(control));
    }

    public class BarItemInfoCollection : List<BarItemInfo>
    {
        public BarItemInfo this[string name] => this.LastOrDefault(i => i.Name == name);
        public BarItemInfo FindByItem(BarItem item) => this.LastOrDefault(i => i.ItemType == item.GetType()) ?? this.LastOrDefault(i => i.ItemType.IsInstanceOfType(item));
    }

    /// <summary>A named way of drawing bars: draw parameters, painters and the view info of each control and item type.</summary>
    public abstract class BarManagerPaintStyle
    {
        protected BarDrawParameters fDrawParameters;
        protected PrimitivesPainter fPrimitivesPainter;
        private bool _initialized;

        protected BarManagerPaintStyle(BarManagerPaintStyleCollection collection) { Collection = collection; }

        public BarManagerPaintStyleCollection Collection { get; }
        public abstract string Name { get; }
        public BarInfoCollection BarInfoCollection { get; } = new();
        public BarItemInfoCollection ItemInfoCollection { get; } = new();
        public BarDrawParameters DrawParameters { get { ensureInitialized(); return fDrawParameters; } }
        public PrimitivesPainter PrimitivesPainter { get { ensureInitialized(); return fPrimitivesPainter; } }
        public virtual Skin Skin => BarSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel);

        public virtual BarButtonLinkPainter CreateButtonItemLinkPainter() => new BarButtonLinkPainter(this);

        protected virtual void CreatePainters()
        {
            fDrawParameters = new BarDrawParameters(this);
            fPrimitivesPainter = new PrimitivesPainter(this);
        }

        protected virtual void RegisterBarInfo()
        {
            BarInfoCollection.Add(new BarControlInfo("SubMenuControlForm", typeof(SubMenuControlForm), typeof(ControlFormViewInfo), new BarControlFormPainter(this)));
            BarInfoCollection.Add(new BarControlInfo("PopupContainerControlForm", typeof(PopupContainerForm), typeof(PopupContainerFormViewInfo), new BarControlFormPainter(this)));
            BarInfoCollection.Add(new BarControlInfo("SubMenuControl", typeof(SubMenuBarControl), typeof(SubMenuBarControlViewInfo), new BarSubMenuPainter(this)));
        }

        protected virtual void RegisterItemInfo()
        {
            ItemInfoCollection.Add(new BarItemInfo("BarButtonItem", "Button", 0, typeof(BarButtonItem), typeof(BarButtonItemLink), typeof(BarButtonLinkViewInfo), CreateButtonItemLinkPainter(), true, false));
            ItemInfoCollection.Add(new BarItemInfo("BarCheckItem", "Check", 9, typeof(BarCheckItem), typeof(BarCheckItemLink), typeof(BarBaseButtonLinkViewInfo), new BarBaseButtonLinkPainter(this), true, true));
            ItemInfoCollection.Add(new BarItemInfo("BarSubItem", "Menu", 1, typeof(BarSubItem), typeof(BarSubItemLink), typeof(BarBaseButtonLinkViewInfo), new BarBaseButtonLinkPainter(this), true, false));
        }

        private void ensureInitialized()
        {
            if (_initialized) return;
            _initialized = true;
            CreatePainters();
            RegisterBarInfo();
            RegisterItemInfo();
        }

        /// <summary>The view info type and painter registered for a control.</summary>
        public BarControlInfo GetControlInfo(Control control) { ensureInitialized(); return BarInfoCollection.FindByControl(control); }
        public BarItemInfo GetItemInfo(BarItem item) { ensureInitialized(); return ItemInfoCollection.FindByItem(item); }
    }

    public class SkinBarManagerPaintStyle : BarManagerPaintStyle
    {
        public SkinBarManagerPaintStyle(BarManagerPaintStyleCollection collection) : base(collection) { }
        public override string Name => "Skin";

        protected override void CreatePainters()
        {
            fDrawParameters = new SkinBarDrawParameters(this);
            fPrimitivesPainter = new SkinPrimitivesPainter(this);
        }

        protected override void RegisterBarInfo()
        {
            BarInfoCollection.Add(new BarControlInfo("SubMenuControlForm", typeof(SubMenuControlForm), typeof(ControlFormViewInfo), new SkinControlFormPainter(this)));
            BarInfoCollection.Add(new BarControlInfo("PopupContainerControlForm", typeof(PopupContainerForm), typeof(PopupContainerFormViewInfo), new SkinControlFormPainter(this)));
            BarInfoCollection.Add(new BarControlInfo("SubMenuControl", typeof(SubMenuBarControl), typeof(SubMenuBarControlViewInfo), new SkinBarSubMenuPainter(this)));
        }
    }

    public class BarManagerPaintStyleCollection : List<BarManagerPaintStyle>
    {
        private BarManagerPaintStyle _default;
        public BarManagerPaintStyleCollection(BarAndDockingController controller) { Controller = controller; }
        public BarAndDockingController Controller { get; }
        public BarManagerPaintStyle this[string name] => this.LastOrDefault(s => s.Name == name);
        public BarManagerPaintStyle DefaultStyle => this["Skin"] ?? (_default ??= new SkinBarManagerPaintStyle(this));
    }
}

namespace DevExpress.XtraBars.Painters
{
    public static class PaintHelper
    {
        /// <summary>Draws the text in the bounds with the format; clipped to the bounds when asked.</summary>
        public static void DrawString(GraphicsCache cache, string text, Font font, Brush brush, Rectangle bounds, StringFormat format, bool clip)
        {
            if (!clip) { cache.DrawString(text, font, brush, bounds, format); return; }
            var state = cache.Graphics.Save();
            cache.Graphics.SetClip(bounds);
            cache.DrawString(text, font, brush, bounds, format);
            cache.Graphics.Restore(state);
        }
    }

    /// <summary>Draws the small pieces of links: images, check marks, separators and arrows.</summary>
    public class PrimitivesPainter
    {
        public PrimitivesPainter(BarManagerPaintStyle paintStyle) { PaintStyle = paintStyle; }
        public BarManagerPaintStyle PaintStyle { get; }
        public BarDrawParameters DrawParameters => PaintStyle.DrawParameters;

        public virtual void DrawLinkImage(BarLinkPaintArgs e, Rectangle r, ColorMatrix matrix, Image image, BarLinkState state)
        {
            if (image == null) return;
            using var attributes = new ImageAttributes();
            if (matrix != null) attributes.SetColorMatrix(matrix);
            e.Graphics.DrawImage(image, r, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
        }

        public bool IsExistsLinkImage(BarLinkViewInfo linkInfo) => linkInfo?.Link?.Item.ImageOptions.HasImage ?? false;

        /// <summary>A check mark in the glyph column of a menu link.</summary>
        public virtual void DrawLinkCheckInMenu(BarLinkPaintArgs e, BarLinkState state, Brush backBrush, BarLinkPainter painter)
        {
            var r = e.LinkInfo.GlyphRect;
            if (backBrush != null) e.Graphics.FillRectangle(backBrush, r);
            ControlPaint.DrawMenuGlyph(e.Graphics, r, MenuGlyph.Checkmark, e.LinkInfo.OwnerAppearance.ForeColor.IsEmpty ? SystemColors.MenuText : e.LinkInfo.OwnerAppearance.ForeColor, Color.Transparent);
        }

        protected void CheckUpdateColorizer(BarLinkPaintArgs e, SkinElementInfo info)
        {
            if (e.LinkInfo.Link?.Item.AllowGlyphSkinning == DefaultBoolean.False) info.ColorMatrix = null;
        }

        public virtual void DrawSubmenuSeparator(GraphicsInfoArgs e, Rectangle rect, BarLinkViewInfo li, object sourceInfo)
        {
            var constants = DrawParameters.GetConstants(e.Cache);
            var y = rect.Y + constants.SubMenuSeparatorHeight / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, rect.Left, y, rect.Right, y);
        }

        /// <summary>A filled triangle of the given size around the centre point.</summary>
        public virtual void DrawArrow(GraphicsInfoArgs e, Brush brush, Point cp, int size, MarkArrowDirection arrow)
        {
            Point[] points = arrow switch
            {
                MarkArrowDirection.Down => new[] { new Point(cp.X - size, cp.Y - size / 2), new Point(cp.X + size, cp.Y - size / 2), new Point(cp.X, cp.Y + size / 2) },
                MarkArrowDirection.Up => new[] { new Point(cp.X - size, cp.Y + size / 2), new Point(cp.X + size, cp.Y + size / 2), new Point(cp.X, cp.Y - size / 2) },
                MarkArrowDirection.Left => new[] { new Point(cp.X + size / 2, cp.Y - size), new Point(cp.X + size / 2, cp.Y + size), new Point(cp.X - size / 2, cp.Y) },
                _ => new[] { new Point(cp.X - size / 2, cp.Y - size), new Point(cp.X - size / 2, cp.Y + size), new Point(cp.X + size / 2, cp.Y) },
            };
            e.Graphics.FillPolygon(brush, points);
        }
    }

    public class SkinPrimitivesPainter : PrimitivesPainter
    {
        public SkinPrimitivesPainter(BarManagerPaintStyle paintStyle) : base(paintStyle) { }
    }

    /// <summary>Draws one link: background, glyph, caption and shortcut.</summary>
    public class BarLinkPainter
    {
        public BarLinkPainter(BarManagerPaintStyle paintStyle) { PaintStyle = paintStyle; }
        public BarManagerPaintStyle PaintStyle { get; }
        public BarDrawParameters DrawParameters => PaintStyle.DrawParameters;

        public virtual void Draw(BarLinkPaintArgs e)
        {
            var state = e.LinkInfo.LinkState;
            DrawLinkNormalGlyph(e, false);
            if (e.LinkInfo.IsDrawPart(BarLinkParts.Caption))
                e.Cache.DrawString(e.LinkInfo.Link.Caption, e.LinkInfo.Font, e.LinkInfo.OwnerAppearance.ForeColor.IsEmpty ? SystemColors.ControlText : e.LinkInfo.OwnerAppearance.ForeColor, e.LinkInfo.CaptionRect, DrawParameters.CaptionStringFormat);
            DrawLinkShortcut(e, state);
        }

        public virtual void DrawLinkNormalGlyph(BarLinkPaintArgs e, bool isGrayed)
        {
            if (!e.LinkInfo.IsDrawPart(BarLinkParts.Glyph)) return;
            var r = e.LinkInfo.GlyphRect;
            var image = e.LinkInfo.Link.Item.ImageOptions.GetImage(r.Size);
            PaintStyle.PrimitivesPainter.DrawLinkImage(e, r, null, image, e.LinkInfo.LinkState);
        }

        protected virtual void DrawLinkShortcut(BarLinkPaintArgs e, BarLinkState state)
        {
            if (!e.LinkInfo.IsDrawPart(BarLinkParts.Shortcut)) return;
            e.Cache.DrawString(e.LinkInfo.ShortCutDisplayText, e.LinkInfo.Font, SystemColors.GrayText, e.LinkInfo.Rects[BarLinkParts.Shortcut], DrawParameters.ShortCutStringFormat);
        }
    }

    public class BarBaseButtonLinkPainter : BarLinkPainter
    {
        public BarBaseButtonLinkPainter(BarManagerPaintStyle paintStyle) : base(paintStyle) { }
    }

    public class BarBaseButtonOffice2003LinkPainter : BarBaseButtonLinkPainter
    {
        public BarBaseButtonOffice2003LinkPainter(BarManagerPaintStyle paintStyle) : base(paintStyle) { }
    }

    public class BarButtonLinkPainter : BarBaseButtonLinkPainter
    {
        public BarButtonLinkPainter(BarManagerPaintStyle paintStyle) : base(paintStyle) { }
    }

    public class BarButtonOffice2003LinkPainter : BarButtonLinkPainter
    {
        public BarButtonOffice2003LinkPainter(BarManagerPaintStyle paintStyle) : base(paintStyle) { }
    }

    /// <summary>Draws a popup form's border.</summary>
    public class BarControlFormPainter
    {
        public BarControlFormPainter(BarManagerPaintStyle paintStyle) { PaintStyle = paintStyle; }
        public BarManagerPaintStyle PaintStyle { get; }
        public Skin Skin => PaintStyle.Skin;

        public virtual void Draw(GraphicsInfoArgs e, ControlFormViewInfo vi) => DrawRealBorder(e, vi);

        protected virtual void DrawRealBorder(GraphicsInfoArgs e, ControlFormViewInfo vi)
        {
            var r = vi.WindowRect;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
        }
    }

    public class SkinControlFormPainter : BarControlFormPainter
    {
        public SkinControlFormPainter(BarManagerPaintStyle paintStyle) : base(paintStyle) { }
    }

    public class BarSubMenuPainter
    {
        public BarSubMenuPainter(BarManagerPaintStyle paintStyle) { PaintStyle = paintStyle; }
        public BarManagerPaintStyle PaintStyle { get; }
    }

    public class SkinBarSubMenuPainter : BarSubMenuPainter
    {
        public SkinBarSubMenuPainter(BarManagerPaintStyle paintStyle) : base(paintStyle) { }
    }
}

namespace DevExpress.XtraBars.Utils
{
    using DevExpress.Utils.DPI.Internal;

    /// <summary>Creates the view infos of a manager's bar controls from its paint style.</summary>
    public class BarManagerHelpers
    {
        public BarManagerHelpers(BarManager manager) { Manager = manager; }
        public BarManager Manager { get; }
        public BarManagerPaintStyle PaintStyle => Manager.InternalPaintStyle;

        /// <summary>The view info registered for the control's type in the paint style, else a plain one.</summary>
        public virtual CustomViewInfo CreateControlViewInfo(Control control, IScaleDpiProvider dpiProvider = null)
        {
            var info = PaintStyle.GetControlInfo(control);
            if (info != null)
            {
                try { return (CustomViewInfo)Activator.CreateInstance(info.ViewInfoType, Manager, PaintStyle.DrawParameters, control); }
                catch (MissingMethodException) { }
            }
            return new CustomViewInfo(Manager, PaintStyle.DrawParameters, control);
        }
    }
}

namespace DevExpress.XtraBars.Forms
{
    /// <summary>A borderless popup window holding one bar control.</summary>
    [ToolboxItem(false)]
    public class ControlForm : Form
    {
        public ControlForm() { FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; StartPosition = FormStartPosition.Manual; }
        public ControlForm(Control containedControl) : this() { ContainedControl = containedControl; if (containedControl != null) Controls.Add(containedControl); }
        public Control ContainedControl { get; protected set; }
        protected override bool ShowWithoutActivation => true;
    }

    public class SubMenuControlForm : ControlForm
    {
        public SubMenuControlForm() { }
        public SubMenuControlForm(Control containedControl) : base(containedControl) { }
    }

    public class PopupContainerForm : ControlForm
    {
        public PopupContainerForm() { }
        public PopupContainerForm(Control containedControl) : base(containedControl) { }
    }
}

namespace DevExpress.XtraBars.Controls
{
    [ToolboxItem(false)]
    public class CustomControl : Control
    {
        public BarManager Manager { get; set; }
    }

    public class CustomBarControl : CustomControl { }

    public class SubMenuBarControl : CustomControl { }

    /// <summary>The control a popup container form shows: it hosts the PopupControlContainer.</summary>
    public class PopupContainerBarControl : CustomControl
    {
        public PopupContainerBarControl() { }
        public PopupContainerBarControl(PopupControlContainer container)
        {
            Container = container;
            if (container == null) return;
            Size = container.Size;
            container.Dock = DockStyle.Fill;
            Controls.Add(container);
        }
        public new PopupControlContainer Container { get; }
    }
}
