/*
 * Draws an SvgImage by colorizing it into a cached bitmap, then paints by clearing to
 * ImageBackColor and drawing that bitmap at the origin. Property setters, resizes, the first show
 * and DPI changes all lead to checkRebuildUI. It takes colors from the skin for the current
 * ColorMode, may correct the sizes once for high-DPI errors, rebuilds the cache at the current
 * Size and refreshes. A reentrancy flag stops the nested rebuilds that its own changes raise.
 */
using System.ComponentModel;
using System.Drawing.Design;
using DevExpress.Utils.Svg;
using DevExpress.XtraTab;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTabHeader;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

public class MySimpleSvgPictureControl : Control
{
    /// <summary>
    /// The colorized bitmap that OnPaint draws. It is built at the Size current at rebuild time and
    /// is null while no SvgImage is set.
    /// </summary>
    private Image? _cache;

    private MySimpleSvgPictureColorMode _colorMode = MySimpleSvgPictureColorMode.DialogNormal;
    
    private SvgImage? _svgImage = null;
    private Color _foreColor = Color.Empty;
    private Color _backColor = Color.Empty;

    /// <summary>
    /// True while checkRebuildUI runs, so calls raised from inside it, such as OnSizeChanged,
    /// return at once.
    /// </summary>
    private bool _insideCheckRebuildUI = false;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool TryFixHighDpiErrors { get; set; } = true;
    
    /// <summary>
    /// Limits the high-DPI size correction to one attempt per instance, even across later DPI
    /// changes.
    /// </summary>
    private bool _didEverTriedFixHighDpiErrors = false;

    public MySimpleSvgPictureControl()
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.StandardClick, true); 
            SetStyle(ControlStyles.StandardDoubleClick, true);
            UpdateStyles();
        }

        var skinManager = ProducerSkinManager.Instance;
        Font = skinManager.Common.DialogNormalControlFont;
        TabStop = false;
        
        // Builds the colors and the cache right away with the DPI correction disabled. The
        // correction is left to the first show or a DPI change.
        if (!DesignModeHelper.IsDesignMode)
            checkRebuildUI(false);
    }

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);
        HighDpiLogger.LogOnDpiChangedAfterParent(this, e);
        // Drops the cache and rebuilds with the correction allowed, so the bitmap follows the new
        // DPI.
        recreateAll();
        Refresh();
    }
    
    private void recreateAll()
    {
        _cache = null;
        checkRebuildUI(true);
    }
    
    private bool _isFirstTimeVisibilityTrue = true;

    protected override void OnVisibleChanged(EventArgs e)
    {
        base.OnVisibleChanged(e);
        // Only the first time the control becomes visible does it rebuild with the DPI correction
        // allowed.
        if (Visible && _isFirstTimeVisibilityTrue)
        {
            _isFirstTimeVisibilityTrue = false;
            _cache = null;
            checkRebuildUI(true);
        }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new bool TabStop
    {
        get => false; 
        set => base.TabStop = false;
    }
    
    private bool _autoSize = true;

    [Browsable(true)]
    [DefaultValue(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override bool AutoSize
    {
        get => _autoSize;
        set
        {
            _autoSize = value;
            checkRebuildUI(false);
        }
    }

    [Editor("DevExpress.Utils.Design.SvgImageEditor, DevExpress.Design.v23.2", typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public SvgImage? SvgImage
    {
        get => _svgImage;
        set
        {
            _svgImage = value;
            checkRebuildUI(false);
        }
    }
    
    [DefaultValue(MySimpleSvgPictureColorMode.DialogNormal)]
    public MySimpleSvgPictureColorMode ColorMode
    {
        get => _colorMode;
        set
        {
            // Rebuilds only on an actual change. The SvgImage setter, by contrast, rebuilds on
            // every assignment.
            if (_colorMode != value)
            {
                _colorMode = value;
                checkRebuildUI(false);
            }
        }
    }
    
    /// <summary>
    /// This only has an effect in Manual mode, because the other modes overwrite the field from the
    /// skin on each rebuild.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color ImageForeColor
    {
        get => _foreColor;
        set
        {
            if (_foreColor != value)
            {
                _foreColor = value;
                checkRebuildUI(false);
            }
        }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color ImageBackColor
    {
        get => _backColor;
        set
        {
            if (_backColor != value)
            {
                _backColor = value;
                checkRebuildUI(false);
            }
        }
    }
    
    public void RefreshAll()
    {
        checkRebuildUI(false);
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
        checkRebuildUI(false);
    }

    /// <summary>
    /// allowFixHighDpiErrors is true only when called from the first show and from DPI changes.
    /// Every other caller passes false.
    /// </summary>
    private void checkRebuildUI(bool allowFixHighDpiErrors)
    {
        if (_insideCheckRebuildUI)
            return;
        _insideCheckRebuildUI = true;
        
        // In non-Manual modes the skin colors replace whatever ImageForeColor and ImageBackColor
        // held. Manual keeps the assigned values.
        switch (_colorMode)
        {
            case MySimpleSvgPictureColorMode.DialogNormal:
                MyDialogElementAppearanceInfos diai =
                    ProducerSkinManager.Instance.CurrentSkin?.DialogElementAppearanceInfos;
                _foreColor = diai.IconNormalColor;
                _backColor = diai.DialogBackgroundColor;
                break;
            case MySimpleSvgPictureColorMode.MainFormLeftSideTab:
                ProducerSingleSkinInfoBase cs = ProducerSkinManager.Instance.CurrentSkin;
                MyDialogElementAppearanceInfos dmis = cs?.DialogElementAppearanceInfos;
                MyMainFormTabsAppearanceInfos tai = cs?.MainFormTabsAppearanceInfos;
                _foreColor = dmis.IconNormalColor;
                _backColor = tai.BackgroundColor;
                break;
            case MySimpleSvgPictureColorMode.DialogFooter:
                MyDialogElementAppearanceInfos diaif = ProducerSkinManager.Instance.CurrentSkin?.DialogElementAppearanceInfos;
                _foreColor = diaif.IconNormalColor;
                _backColor = diaif.DialogFooterBackgroundColor;
                break;
            case MySimpleSvgPictureColorMode.Manual:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        
        // All five conditions must hold before the sizes are corrected, including an ancestor that
        // is an XtraTabPage with a TabIndex above zero.
        if (Visible && allowFixHighDpiErrors && TryFixHighDpiErrors && !_didEverTriedFixHighDpiErrors && isApplicableForFixingHighDpiErrors())
        {
            _didEverTriedFixHighDpiErrors = true;
            using var graphics = CreateGraphics();
            // A size of exactly 16 by 16 is left alone. Any other MinimumSize, MaximumSize or Size
            // goes through HighDpiTools.CheckAdjustForDpiError with a Graphics from this control.
            if (MinimumSize != new Size(16, 16))
                MinimumSize = HighDpiTools.CheckAdjustForDpiError(MinimumSize, graphics, this);
            if (MaximumSize != new Size(16, 16))
                MaximumSize = HighDpiTools.CheckAdjustForDpiError(MaximumSize, graphics, this);
            // Assigning Size raises OnSizeChanged, whose nested call returns at the guard. The
            // cache below is then built at the corrected Size.
            if (Size != new Size(16, 16))
                Size = HighDpiTools.CheckAdjustForDpiError(Size, graphics, this);
        }
        
        if (_svgImage == null)
            _cache = null;
        else
        {
            var size = Size;
            // Empty colors fall back to white for the foreground and black for the background when
            // passed to the colorizer.
            var foreColor = _foreColor.IsEmpty ? Color.White : _foreColor;
            var backColor = _backColor.IsEmpty ? Color.Black : _backColor;
            _cache = ImageColorizingHelper.ColorizeImageBoundingBox(_svgImage, foreColor, size, backColor, true);
        }
        Refresh();
        
        _insideCheckRebuildUI = false;
    }
    
    /// <summary>
    /// Walks every ancestor. It returns true at the first XtraTabPage whose TabIndex is greater
    /// than zero, and false when there is no parent.
    /// </summary>
    private bool isApplicableForFixingHighDpiErrors()
    {
        for (var p = Parent; p != null; p = p.Parent)
            if (p is XtraTabPage {TabIndex: > 0})
                return true;
        return false;
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        base.OnPaintBackground(e);
        e.Graphics.Clear(ImageBackColor);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        e.Graphics.Clear(ImageBackColor);
        // The cache is drawn at the origin without scaling, so it matches the control only if it
        // was built at the current Size. A null cache leaves just the cleared background.
        if (_cache != null)
            e.Graphics.DrawImageUnscaled(_cache, 0, 0, _cache.Width, _cache.Height);
    }
}
