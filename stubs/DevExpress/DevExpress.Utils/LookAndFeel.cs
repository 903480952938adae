// Stand-in for DevExpress.LookAndFeel: the look-and-feel object a control follows (skin name,
// style), with the application-wide default that parent-less look-and-feels fall back to.
using DevExpress.Skins;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>The style in effect (Style of the active look-and-feel).</summary>
    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel : ISkinProvider, IDisposable
    {
        private string _skinName;
        private string _paletteName;
        private LookAndFeelStyle _style = LookAndFeelStyle.Skin;

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public UserLookAndFeel() { }
        public UserLookAndFeel(object owner) { Owner = owner; }

        public object Owner { get; }
        public UserLookAndFeel ParentLookAndFeel { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public event EventHandler StyleChanged;

        /// <summary>The look-and-feel that decides: this one, or its parent / the default when it follows them.</summary>
        public UserLookAndFeel ActiveLookAndFeel =>
            UseDefaultLookAndFeel && !ReferenceEquals(this, Default) ? (ParentLookAndFeel ?? Default).ActiveLookAndFeel : this;

        public string SkinName { get => _skinName ?? SkinManager.DefaultSkinName; set { _skinName = value; UseDefaultLookAndFeel = false; OnStyleChanged(); } }
        public string ActiveSkinName => ActiveLookAndFeel.SkinName;
        public string ActiveSvgPaletteName => ActiveLookAndFeel._paletteName ?? string.Empty;
        public LookAndFeelStyle Style { get => _style; set { _style = value; UseDefaultLookAndFeel = false; OnStyleChanged(); } }
        public ActiveLookAndFeelStyle ActiveStyle => (ActiveLookAndFeelStyle)ActiveLookAndFeel.Style;

        public void SetSkinStyle(string skinName) => SetSkinStyle(skinName, null);

        public void SetSkinStyle(string skinName, string paletteName)
        {
            _skinName = skinName; _paletteName = paletteName; _style = LookAndFeelStyle.Skin; UseDefaultLookAndFeel = false;
            OnStyleChanged();
        }

        public void SetDefaultStyle() { UseDefaultLookAndFeel = true; OnStyleChanged(); }
        public void SetFlatStyle() => Style = LookAndFeelStyle.Flat;
        public void SetUltraFlatStyle() => Style = LookAndFeelStyle.UltraFlat;
        public void SetStyle3D() => Style = LookAndFeelStyle.Style3D;

        public void Assign(UserLookAndFeel source)
        {
            if (source == null) return;
            _skinName = source._skinName; _paletteName = source._paletteName; _style = source._style;
            UseDefaultLookAndFeel = source.UseDefaultLookAndFeel;
            OnStyleChanged();
        }

        public Skin GetSkin(string product = SkinProductId.Common) => SkinManager.Default.GetSkin(product, ActiveLookAndFeel);

        protected virtual void OnStyleChanged()
        {
            StyleChanged?.Invoke(this, EventArgs.Empty);
            if (ReferenceEquals(this, Default)) DefaultStyleChanged?.Invoke(this, EventArgs.Empty);
        }

        internal static event EventHandler DefaultStyleChanged;
        public static void SubscribeDefaultChanged(EventHandler handler) => DefaultStyleChanged += handler;
        public static void UnsubscribeDefaultChanged(EventHandler handler) => DefaultStyleChanged -= handler;

        public void Dispose() { }
    }

    public class ControlUserLookAndFeel : UserLookAndFeel
    {
        public ControlUserLookAndFeel(object owner) : base(owner) { }
    }

    public interface ISupportLookAndFeel
    {
        UserLookAndFeel LookAndFeel { get; }
        bool IgnoreChildren { get; }
    }
}
