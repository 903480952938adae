// Stand-in for DevExpress buttons (SimpleButton, CheckButton, DropDownButton): controls that draw
// through SimpleButtonViewInfo and an editor-button painter and raise Click on mouse, Space or Enter.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class SimpleButtonImageOptions : ImageOptions { }

    [ToolboxItem(false)]
    public class BaseButton : BaseStyleControl, IButtonControl
    {
        private bool _isDefault;

        public BaseButton()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            TabStop = true;
        }

        public virtual bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set { SetStyle(ControlStyles.Selectable, value); TabStop = value; } }
        public DialogResult DialogResult { get; set; }
        /// <summary>Appearance while the button is disabled / under the mouse; set options override the normal appearance.</summary>
        public AppearanceObject AppearanceDisabled { get; } = new();
        public AppearanceObject AppearanceHovered { get; } = new();
        /// <summary>Whether state changes may animate; the stand-in repaints at once.</summary>
        protected virtual bool CanAnimateCore => false;
        public bool IsDefault => _isDefault;
        public virtual void NotifyDefault(bool value) { _isDefault = value; Invalidate(); }

        public void PerformClick() { if (CanSelect || Enabled) OnClick(EventArgs.Empty); }

        /// <summary>A click closes a dialog with this button's DialogResult, as WinForms buttons do.</summary>
        protected override void OnClick(EventArgs e)
        {
            if (DialogResult != DialogResult.None && FindForm() is Form form) form.DialogResult = DialogResult;
            base.OnClick(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!e.Handled && e.KeyCode == Keys.Space) { PerformClick(); e.Handled = true; }
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            if (Enabled && Visible && IsMnemonic(charCode, Text)) { PerformClick(); return true; }
            return base.ProcessMnemonic(charCode);
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
    }

    /// <summary>Push button with caption and image.</summary>
    public class SimpleButton : BaseButton
    {
        private Image _image;

        public SimpleButton() { Size = new Size(75, 23); }

        public new SimpleButtonViewInfo ViewInfo => (SimpleButtonViewInfo)base.ViewInfo;
        protected override BaseStyleControlViewInfo CreateViewInfo() => new SimpleButtonViewInfo(this);
        protected override BaseControlPainter CreatePainter() => new SimpleButtonPainter();

        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public Image Image { get => _image ?? ImageOptions.Image; set { _image = value; ImageOptions.Image = value; LayoutChanged(); } }
        public ImageList ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
        public ImageLocation ImageLocation { get => ImageOptions.Location; set => ImageOptions.Location = value; }
        public DefaultBoolean AllowGlyphSkinning { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;
        public bool AutoWidthInLayoutControl { get; set; }
        public DefaultBoolean ShowFocusRectangle { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public PaintStyles PaintStyle { get; set; }
        public override string Text { get => base.Text; set => base.Text = value; }

        public Size CalcBestSize()
        {
            using var g = CreateGraphics();
            return ViewInfo.CalcBestFit(g);
        }
    }

    public enum PaintStyles { Default, Light }

    /// <summary>Button that stays down while Checked; a click toggles it.</summary>
    public class CheckButton : SimpleButton
    {
        private bool _checked;
        public int GroupIndex { get; set; } = -1;
        public bool AllowAllUnchecked { get; set; }
        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                if (value && GroupIndex >= 0 && Parent != null)
                    foreach (var other in Parent.Controls.OfType<CheckButton>().Where(b => b != this && b.GroupIndex == GroupIndex)) other.Checked = false;
                OnCheckedChanged(EventArgs.Empty);
                Invalidate();
            }
        }

        protected virtual void OnCheckedChanged(EventArgs e) => CheckedChanged?.Invoke(this, e);

        protected override void OnClick(EventArgs e)
        {
            if (!(Checked && GroupIndex >= 0 && !AllowAllUnchecked)) Checked = !Checked;
            base.OnClick(e);
        }

        public override ObjectState CalcState() => Checked && Enabled ? base.CalcState() | ObjectState.Selected : base.CalcState();
    }

    public enum DropDownArrowStyle { Default, SplitButton, Show, Hide }

    /// <summary>Button with a drop-down arrow that shows its DropDownControl (a ContextMenuStrip or a popup).</summary>
    public partial class DropDownButton : SimpleButton
    {
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public object DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        public BorderStyles ButtonStyle { get; set; }
        public event ShowDropDownControlEventHandler ShowDropDownControl;
        public event EventHandler ArrowButtonClick;

        public new DropDownButtonViewInfo ViewInfo => (DropDownButtonViewInfo)base.ViewInfo;
        protected override BaseStyleControlViewInfo CreateViewInfo() => new DropDownButtonViewInfo(this);

        public virtual void ShowDropDown()
        {
            ShowDropDownControl?.Invoke(this, new ShowDropDownControlEventArgs(DropDownControl));
            if (DropDownControl is ContextMenuStrip menu) menu.Show(this, new Point(0, Height));
            else if (DropDownControl is IDXDropDownControl dx) dx.Show(this, new Point(0, Height));
        }

        protected override void OnClick(EventArgs e)
        {
            var p = PointToClient(MousePosition);
            if (ActAsDropDown || DropDownArrowStyle == DropDownArrowStyle.SplitButton && ViewInfo.DropDownButtonBounds.Contains(p))
            {
                ArrowButtonClick?.Invoke(this, EventArgs.Empty);
                ShowDropDown();
                return;
            }
            base.OnClick(e);
        }
    }

    public interface IDXDropDownControl
    {
        void Show(Control owner, Point location);
        void Hide();
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Button layout: one editor-button info over the whole bounds, drawn by the button painter.</summary>
    public class SimpleButtonViewInfo : BaseStyleControlViewInfo
    {
        private EditorButtonPainter _buttonPainter;

        public SimpleButtonViewInfo(BaseButton owner) : base(owner) { }

        public new BaseButton OwnerControl => (BaseButton)base.OwnerControl;
        public EditorButtonObjectInfoArgs ButtonInfo { get; private set; }
        public EditorButtonPainter ButtonPainter => _buttonPainter ??= GetButtonPainter();
        public Rectangle TextBounds { get; private set; }

        protected virtual EditorButtonPainter GetButtonPainter() => CreateButtonPainter();
        protected virtual EditorButtonPainter CreateButtonPainter() => new SkinEditorButtonPainter(LookAndFeel.ActiveLookAndFeel);
        protected virtual SkinElement GetSkinElement(string commonElement) => CommonSkins.GetSkin(LookAndFeel.ActiveLookAndFeel)[commonElement];

        protected override void UpdatePainters() { _buttonPainter = null; base.UpdatePainters(); }

        protected override BorderStyles OwnerBorderStyle => BorderStyles.NoBorder;
        public override AppearanceObject AppearanceDisabled => OwnerControl.AppearanceDisabled;

        public override void UpdatePaintAppearance()
        {
            base.UpdatePaintAppearance();
            if (!State.HasFlag(ObjectState.Hot) || State.HasFlag(ObjectState.Disabled)) return;
            var hovered = OwnerControl.AppearanceHovered;
            if (hovered.Options.UseForeColor) PaintAppearance.ForeColor = hovered.ForeColor;
            if (hovered.Options.UseBackColor) PaintAppearance.BackColor = hovered.BackColor;
        }

        public override void CalcViewInfo(Graphics g, Rectangle bounds)
        {
            base.CalcViewInfo(g, bounds);
            var button = new EditorButton(ButtonPredefines.Glyph, OwnerControl.Text) { Enabled = OwnerControl.Enabled };
            if (OwnerControl is SimpleButton sb) button.Image = sb.Image;
            ButtonInfo = new EditorButtonObjectInfoArgs(button, PaintAppearance)
            {
                Bounds = bounds,
                State = State,
                DrawFocusRectangle = AllowDrawFocusRect && (OwnerControl is not SimpleButton s || s.ShowFocusRectangle != DefaultBoolean.False),
                DrawDropDownArrow = OwnerControl is DropDownButton d && d.DropDownArrowStyle != DropDownArrowStyle.Hide && d.DropDownControl != null
            };
            TextBounds = Rectangle.Inflate(bounds, -3, -2);
        }

        public override Size CalcBestFit(Graphics g)
        {
            CalcViewInfo(g, OwnerControl.ClientRectangle);
            using var cache = new GraphicsCache(g);
            ButtonInfo.Cache = cache;
            return ButtonPainter.CalcObjectMinBounds(ButtonInfo).Size;
        }
    }

    public class DropDownButtonViewInfo : SimpleButtonViewInfo
    {
        public DropDownButtonViewInfo(DropDownButton owner) : base(owner) { }
        public new DropDownButton OwnerControl => (DropDownButton)base.OwnerControl;
        public Rectangle DropDownButtonBounds => new Rectangle(Bounds.Right - 16, Bounds.Y, 16, Bounds.Height);

    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class SimpleButtonPainter : BaseControlPainter
    {
        protected override void DrawBackground(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is not SimpleButtonViewInfo vi) return;
            var parentBack = vi.OwnerControl.Parent?.BackColor ?? SystemColors.Control;
            info.Cache.FillRectangle(info.Cache.GetSolidBrush(parentBack), vi.Bounds);
        }

        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is not SimpleButtonViewInfo vi || vi.ButtonInfo == null) return;
            vi.ButtonInfo.Cache = info.Cache;
            vi.ButtonPainter.DrawObject(vi.ButtonInfo);
        }
    }
}
