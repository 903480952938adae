// Stand-in for smaller DevExpress editor parts: the overlay splash screen (XtraSplashScreen), the
// error provider (DXErrorProvider), the token editor's accessible object and the namespaces the callers import (XtraEditors.Internal, .Skins, .Popup).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
    public class OverlayWindowOptions
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public double Opacity { get; set; } = 0.5;
        public bool FadeIn { get; set; }
        public bool FadeOut { get; set; }
        public bool UseDirectX { get; set; }
    }

    public interface IOverlaySplashScreenHandle
    {
        void Close();
    }

    /// <summary>Shows a half-transparent form over a control while it is busy.</summary>
    public static class SplashScreenManager
    {
        private sealed class OverlayHandle : IOverlaySplashScreenHandle
        {
            private readonly Form _form;
            public OverlayHandle(Form form) { _form = form; }
            public void Close() { if (!_form.IsDisposed) { _form.Close(); _form.Dispose(); } }
        }

        public static IOverlaySplashScreenHandle ShowOverlayForm(Control owner) => ShowOverlayForm(owner, new OverlayWindowOptions());

        public static IOverlaySplashScreenHandle ShowOverlayForm(Control owner, OverlayWindowOptions options)
        {
            var form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                BackColor = options.BackColor.IsEmpty ? Color.White : options.BackColor,
                Opacity = options.Opacity <= 0 ? 0.5 : options.Opacity,
                Bounds = owner.RectangleToScreen(owner.ClientRectangle)
            };
            var ownerForm = owner.FindForm();
            if (ownerForm != null) form.Owner = ownerForm;
            form.Show();
            return new OverlayHandle(form);
        }

        public static void CloseOverlayForm(IOverlaySplashScreenHandle handle) => handle?.Close();
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    /// <summary>Error provider that shows an error icon with the message next to a control.</summary>
    public class DXErrorProvider : Component
    {
        private readonly ErrorProvider _provider = new() { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly Dictionary<Control, string> _errors = new();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }
        public ContainerControl ContainerControl { get => _provider.ContainerControl; set => _provider.ContainerControl = value; }
        public bool HasErrors => _errors.Count > 0;
        public void SetError(Control control, string text) => SetError(control, text, ErrorType.Default);
        public void SetError(Control control, string text, ErrorType type)
        {
            if (string.IsNullOrEmpty(text)) _errors.Remove(control); else _errors[control] = text;
            _provider.SetError(control, text ?? string.Empty);
        }
        public string GetError(Control control) => _errors.TryGetValue(control, out var t) ? t : string.Empty;
        public void ClearErrors() { foreach (var c in _errors.Keys.ToList()) _provider.SetError(c, string.Empty); _errors.Clear(); }
        protected override void Dispose(bool disposing) { if (disposing) _provider.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.Accessibility
{
    public class TokenEditAccessible : BaseAccessible { public TokenEditAccessible(Control owner) : base(owner) { } }
}

// Namespaces the callers import without using a type from them; each holds one internal marker.
namespace DevExpress.XtraEditors.Internal { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.Skins { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.Popup { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.ButtonPanel { internal static class NamespaceMarker { } }
