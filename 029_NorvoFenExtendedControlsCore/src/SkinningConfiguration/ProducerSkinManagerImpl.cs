using System.Drawing;
using DevExpress.LookAndFeel;
using Microsoft.Win32;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration;

/// <summary>
/// Holds the chosen design (light, dark or following Windows), the skin built for it, the shared
/// fonts, and caches of brushes, pens and rendered SVG images of the current skin.
/// </summary>
public sealed partial class ProducerSkinManagerImpl
{
    /// <summary>
    /// Key of the chosen design in the user storage; the value is the number of the
    /// <see cref="ProducerSkinType"/>.
    /// </summary>
    private const string SkinTypeStorageKey = "ProducerSkinManager.SkinType";

    private readonly Dictionary<Color, Brush> _brushes = new();
    private readonly Dictionary<(Color Color, float Width), Pen> _pens = new();
    private readonly Dictionary<string, Image> _svgImages = new();

    private IPersistentPairStorage _storage;
    private ProducerSkinType _defaultSkinType = ProducerSkinType.Automatic;
    private ProducerSingleSkinInfoBase _currentSkin;

    /// <summary>Fonts and sizes shared by all designs.</summary>
    public ProducerCommonSkinInfo Common { get; } = new();

    /// <summary>The skin of the design in use, built on first access.</summary>
    public ProducerSingleSkinInfoBase CurrentSkin => _currentSkin ??= createSkin(WhichSkin());

    public bool AllowHighDpi { get; private set; }

    public bool AllowHighDpiPerMonitor { get; private set; }

    /// <summary>
    /// The design Windows uses for apps (light unless the user chose dark apps).
    /// </summary>
    public ProducerSkinType WhichSystemSkin
    {
        get
        {
            try
            {
                using var key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize");
                return key?.GetValue("AppsUseLightTheme") is int useLight && useLight == 0
                    ? ProducerSkinType.Dark
                    : ProducerSkinType.Light;
            }
            catch (Exception)
            {
                // No registry (or no access): the light design.
                return ProducerSkinType.Light;
            }
        }
    }

    /// <summary>
    /// Reads the stored design and applies it; then runs showSplashScreen, so that the splash
    /// screen already shows in the design.
    /// </summary>
    public void Initialize(IPersistentPairStorage storage, ProducerSkinType defaultSkinType,
        bool allowHighDpi, bool allowHighDpiPerMonitor, Action showSplashScreen = null)
    {
        _storage = storage;
        _defaultSkinType = defaultSkinType;
        AllowHighDpi = allowHighDpi;
        AllowHighDpiPerMonitor = allowHighDpiPerMonitor;

        clearCaches();
        _currentSkin = createSkin(WhichSkin());
        apply(_currentSkin);

        showSplashScreen?.Invoke();
    }

    /// <summary>
    /// The chosen design as stored, <see cref="ProducerSkinType.Automatic"/> included.
    /// </summary>
    public ProducerSkinType WhichSkinUnexpanded()
    {
        var stored = _storage?.RetrieveValue(SkinTypeStorageKey);
        if (stored != null && int.TryParse(stored.ToString(), out var number) &&
            Enum.IsDefined(typeof(ProducerSkinType), number))
        {
            return (ProducerSkinType)number;
        }

        return _defaultSkinType;
    }

    /// <summary>
    /// The design in use: the chosen one, or the Windows one when the choice is automatic.
    /// </summary>
    public ProducerSkinType WhichSkin()
    {
        var skinType = WhichSkinUnexpanded();
        return skinType == ProducerSkinType.Automatic ? WhichSystemSkin : skinType;
    }

    /// <summary>
    /// Stores the chosen design. With applyNow the skin is rebuilt and applied at once; otherwise
    /// it takes effect at the next start.
    /// </summary>
    public void SwitchSkin(ProducerSkinType skinType, bool applyNow)
    {
        _storage?.PersistValue(SkinTypeStorageKey, (int)skinType);
        _storage?.Flush();

        if (applyNow)
        {
            clearCaches();
            _currentSkin = createSkin(WhichSkin());
            apply(_currentSkin);
        }
    }

    /// <summary>
    /// A shared solid brush of the colour as given (not mapped through the skin); callers must not
    /// dispose it.
    /// </summary>
    public Brush GetUntranslatedBrush(Color color)
    {
        if (!_brushes.TryGetValue(color, out var brush))
        {
            brush = new SolidBrush(color);
            _brushes[color] = brush;
        }

        return brush;
    }

    /// <summary>
    /// A shared pen of the colour as given and the width; callers must not dispose it.
    /// </summary>
    public Pen GetUntranslatedPen(Color color, float width = 1f)
    {
        if (!_pens.TryGetValue((color, width), out var pen))
        {
            pen = new Pen(color, width);
            _pens[(color, width)] = pen;
        }

        return pen;
    }

    /// <summary>
    /// The image rendered by create for this key in the current skin, rendered once. With
    /// <see cref="InternalCacheUsage.Bypass"/> it is rendered anew and not kept.
    /// </summary>
    public Image GetCachedSvgImage(string key, Func<Image> create, InternalCacheUsage cacheUsage = InternalCacheUsage.Use)
    {
        if (cacheUsage == InternalCacheUsage.Bypass)
        {
            return create();
        }

        if (!_svgImages.TryGetValue(key, out var image))
        {
            image = create();
            _svgImages[key] = image;
        }

        return image;
    }

    private static ProducerSingleSkinInfoBase createSkin(ProducerSkinType skinType)
    {
        return skinType == ProducerSkinType.Dark
            ? new ProducerDarkSkinInfo()
            : new ProducerLightSkinInfo();
    }

    private static void apply(ProducerSingleSkinInfoBase skin)
    {
        UserLookAndFeel.Default.SetSkinStyle(skin.DevExpressSkinName, skin.DevExpressPaletteName);
        if (skin.WantFormSkinning)
        {
            SkinManager.EnableFormSkins();
        }
        else
        {
            SkinManager.DisableFormSkins();
        }
    }

    private void clearCaches()
    {
        foreach (var brush in _brushes.Values) brush.Dispose();
        foreach (var pen in _pens.Values) pen.Dispose();
        foreach (var image in _svgImages.Values) image?.Dispose();
        _brushes.Clear();
        _pens.Clear();
        _svgImages.Clear();
    }
}
