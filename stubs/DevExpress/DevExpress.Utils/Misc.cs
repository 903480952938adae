// Stand-in for smaller parts of DevExpress.Utils: text measuring (Utils.Text), the toolbox item
// attribute, behaviour manager (Utils.Behaviors), adorner guides (Utils.VisualEffects) and the
// namespaces the callers import (Utils.DPI, Utils.Menu, Utils.Win, Utils.ViewInfo, Accessibility).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Text
{
    public static class TextUtils
    {
        /// <summary>Size of the text within the given maximum width/height (0 = unbounded).</summary>
        public static Size GetStringSize(Graphics g, string text, Font font, StringFormat format, int maxWidth, int maxHeight)
        {
            var size = g.MeasureString(text ?? string.Empty, font, new SizeF(maxWidth <= 0 ? int.MaxValue : maxWidth, maxHeight <= 0 ? int.MaxValue : maxHeight), format);
            return Size.Ceiling(size);
        }

        public static Size GetStringSize(Graphics g, string text, Font font, StringFormat format, int maxWidth) => GetStringSize(g, text, font, format, maxWidth, 0);
        public static Size GetStringSize(Graphics g, string text, Font font) => Size.Ceiling(g.MeasureString(text ?? string.Empty, font));
        public static int GetFontAscentHeight(Font font) => (int)Math.Ceiling(font.Size * font.FontFamily.GetCellAscent(font.Style) / font.FontFamily.GetEmHeight(font.Style));
    }
}

namespace DevExpress.Utils
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DXToolboxItemAttribute : Attribute
    {
        public DXToolboxItemAttribute(bool defaultType) { DefaultType = defaultType; }
        public DXToolboxItemAttribute(DXToolboxItemKind kind) { DefaultType = kind != DXToolboxItemKind.Hidden; }
        public bool DefaultType { get; }
    }

    public enum DXToolboxItemKind { Free, Regular, Hidden }

    /// <summary>The images of an <see cref="ImageCollection"/>; each may carry a key name.</summary>
    public class ImageCollectionImages : List<Image>
    {
        private readonly Dictionary<int, string> _keys = new();

        public void SetKeyName(int index, string name) => _keys[index] = name;

        public string GetKeyName(int index) => _keys.TryGetValue(index, out var name) ? name : string.Empty;

        /// <summary>The image with that key; null when no image has it.</summary>
        public Image this[string key] =>
            _keys.Where(k => string.Equals(k.Value, key, StringComparison.Ordinal) && k.Key < Count).Select(k => base[k.Key]).FirstOrDefault();
    }

    public partial class ImageCollection : Component
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public ImageCollectionImages Images { get; } = new();
        public Size ImageSize { get; set; } = new Size(16, 16);
        public void AddImage(Image image) => Images.Add(image);

        /// <summary>Whether the image list (an ImageList, ImageCollection or SvgImageCollection) has an image at the index.</summary>
        public static bool IsImageListImageExists(object images, int index) => index >= 0 && images switch
        {
            ImageCollection collection => index < collection.Images.Count,
            SvgImageCollection svgImages => index < svgImages.Count,
            System.Windows.Forms.ImageList imageList => index < imageList.Images.Count,
            _ => false,
        };
    }
}

namespace DevExpress.Utils.Behaviors
{
    public partial class Behavior { }

    /// <summary>Attaches behaviours to controls; a container component.</summary>
    public partial class BehaviorManager : Component
    {
        public BehaviorManager() { }
        public BehaviorManager(IContainer container) { container?.Add(this); }
        public List<object> Behaviors { get; } = new();
        public void Attach<T>(Control control, Action<T> configure = null) where T : new() { var b = new T(); configure?.Invoke(b); Behaviors.Add(b); (b as Behavior)?.Attach(control); }
        public void Detach(Control control) { }
    }
}

namespace DevExpress.Utils.VisualEffects
{
    /// <summary>Guide element that points at a target control.</summary>
    public class Guide
    {
        public Control TargetElement { get; set; }
        public object Tag { get; set; }
        public GuideProperties Properties { get; } = new GuideProperties();
        public bool Visible { get; set; } = true;
    }

    public class GuideProperties
    {
        public bool AllowArrow { get; set; } = true;
        public Color BorderColor { get; set; }
        public Color MaskColor { get; set; }
        public int MaskOpacity { get; set; }
        public int BorderWidth { get; set; }
        public bool AllowFlyoutContent { get; set; }
        public Padding Padding { get; set; }
        public Color FlyoutBorderColor { get; set; }
        public Color FlyoutBackColor { get; set; }
    }

    public class QueryGuideFlyoutControlEventArgs : EventArgs
    {
        public QueryGuideFlyoutControlEventArgs(Guide selectedElement) { SelectedElement = selectedElement; }
        public Guide SelectedElement { get; }
        public Control Control { get; set; }
    }

    /// <summary>Shows guides over an owner form; SelectNext/SelectPrev move between them.</summary>
    public class AdornerUIManager : Component
    {
        private bool _showGuides;
        public AdornerUIManager() { }
        public AdornerUIManager(IContainer container) { container?.Add(this); }

        public Control Owner { get; set; }
        public List<Guide> Elements { get; } = new();
        public Guide SelectedElement { get; private set; }
        public event EventHandler<QueryGuideFlyoutControlEventArgs> QueryGuideFlyoutControl;

        public DefaultBoolean ShowGuides
        {
            get => _showGuides ? DefaultBoolean.True : DefaultBoolean.False;
            set
            {
                _showGuides = value == DefaultBoolean.True;
                SelectedElement = _showGuides ? Elements.FirstOrDefault(g => g.Visible) : null;
                if (SelectedElement != null) RaiseQuery();
            }
        }

        public void SelectNext() => Move(1);
        public void SelectPrev() => Move(-1);

        private void Move(int step)
        {
            var visible = Elements.Where(g => g.Visible).ToList();
            if (visible.Count == 0) return;
            var index = SelectedElement == null ? -1 : visible.IndexOf(SelectedElement);
            SelectedElement = visible[((index + step) % visible.Count + visible.Count) % visible.Count];
            RaiseQuery();
        }

        private void RaiseQuery() => QueryGuideFlyoutControl?.Invoke(this, new QueryGuideFlyoutControlEventArgs(SelectedElement));
    }
}

namespace DevExpress.Utils.DPI
{
    /// <summary>DPI of a control or graphics and its scale against 96 DPI.</summary>
    public class DpiScaleInfo
    {
        public DpiScaleInfo(int dpi) { ScaleDpi = dpi <= 0 ? 96 : dpi; }
        public int ScaleDpi { get; }
        public SizeF ScaleFactor => new SizeF(ScaleDpi / 96f, ScaleDpi / 96f);
        public float ScaleFactorHorz => ScaleDpi / 96f;
        public float ScaleFactorVert => ScaleDpi / 96f;
        public int ScaleHorizontal(int value) => (int)Math.Round(value * ScaleFactorHorz);
        public int ScaleVertical(int value) => (int)Math.Round(value * ScaleFactorVert);
    }
}
namespace DevExpress.Utils.DPI.Internal { public interface IScaleDpiProvider { float DpiScaleFactor { get; } } }
namespace DevExpress.Utils.Win
{
    /// <summary>An editor with a drop-down window.</summary>
    public interface IPopupControl { Control PopupWindow { get; } }
}
// Namespaces the callers import without using a type from them; each holds one internal marker.
namespace DevExpress.Utils.Design { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Menu { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.ViewInfo { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Localization { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Extensions { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Controls { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Layout.TableLayoutNamespace { internal static class NamespaceMarker { } }
namespace DevExpress.Accessibility
{
    /// <summary>Accessible object of an editor, over the control's default accessible object.</summary>
    public class BaseAccessible { public BaseAccessible(Control owner) { Owner = owner; } public Control Owner { get; } }
}

namespace DevExpress.Utils.DPI
{
    using System.Runtime.CompilerServices;

    /// <summary>DPI of a control; Mono's WinForms has no Control.DeviceDpi, so it falls back to the screen's graphics DPI there.</summary>
    public static class ControlDpi
    {
        private static bool _deviceDpiMissing;

        public static int Get(Control control)
        {
            if (!_deviceDpiMissing)
            {
                try { return DeviceDpi(control); }
                catch (MissingMethodException) { _deviceDpiMissing = true; }
            }
            if (!control.IsHandleCreated) return 96;
            using var g = control.CreateGraphics();
            return (int)Math.Round(g.DpiX);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int DeviceDpi(Control control) => control.DeviceDpi;
    }
}
