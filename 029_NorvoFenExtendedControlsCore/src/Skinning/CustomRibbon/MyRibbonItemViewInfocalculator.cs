/*
 * Lays out large ribbon buttons using values from MyMainFormRibbonAppearanceInfos.DimensionInfos.
 * It fixes the button height, replaces the glyph with an image of a set size, and moves the glyph
 * and caption. It also widens buttons, adding extra width for drop-down items, shifts text and
 * arrow positions, and recolors arrows on disabled items. Some values are scaled through
 * HighDpiFormCalculationHelper, some by the cache's vertical DPI factor, and some are used as raw
 * pixels. Each override first calls the base method and then adjusts its result.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon
  {
  public class MyRibbonItemViewInfoCalculator : RibbonItemViewInfoCalculator
    {
    #region Constructors

    public MyRibbonItemViewInfoCalculator(BaseRibbonViewInfo viewInfo)
      : base(viewInfo)
      {
      }

    #endregion Constructors

    #region Properties

    private int NewLargeImageSize
      {
      get { return MyMainFormRibbonAppearanceInfos.DimensionInfos.NewLargeImageSize; }
      }

    #endregion // Properties

    #region Overwriten Methods

    /// <summary>
    /// The height ignores the cache and item content: it is the DPI-aware ContentPanelHeight, the
    /// same value MyRibbonPanelViewInfo uses for the panel height.
    /// </summary>
    public override int CalcLargeButtonHeight(GraphicsCache cache)
      {
      return Core.General.HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(this.ViewInfo.OwnerControl, MyMainFormRibbonAppearanceInfos.DimensionInfos.ContentPanelHeight);
      }

    protected override GlyphInfo GetLargeGlyphInfo(RibbonItemViewInfo item, DevExpress.Utils.Drawing.ObjectState state)
      {
      // item.Item is cast directly to BarItemLink to reach the BarItem and its image options.
      var barItem = ((DevExpress.XtraBars.BarItemLink)item.Item).Item;

      // change image size here
      GlyphInfo info = base.GetLargeGlyphInfo(item, state);
      // Only the glyph is replaced, by an image requested at NewLargeImageSize square; the other
      // GlyphInfo fields come from the base.
      info.Glyph = barItem.ImageOptions.GetImage(new Size(NewLargeImageSize, NewLargeImageSize));
      return info;
      }

    public override void CalcLargeButtonViewInfo(GraphicsCache cache, RibbonItemViewInfo item)
      {
      base.CalcLargeButtonViewInfo(cache, item);

      // change image position
      Rectangle glyphBounds = item.GlyphBounds;

      // Rectangle is a struct, so item.GlyphBounds keeps the base size until it is assigned again,
      // and the centering delta below can compare against it.
      var dpiScale = cache.ScaleDPI.ScaleFactorVert;
      if (dpiScale > 1)
        {
        // For example, at scale 1.5 with NewLargeImageSize 32 the glyph becomes 48 wide; if the
        // base width was 32, delta is 8 and X moves left 8 to keep it centered. Y moves down by
        // 1.5 times HighDpiLargeButtonImageAddY, truncated.
        glyphBounds.Width = (int)(NewLargeImageSize * dpiScale);
        glyphBounds.Height = (int)(NewLargeImageSize * dpiScale);

        var delta = (glyphBounds.Width - item.GlyphBounds.Width) / 2f;
        glyphBounds.X -= (int)(delta);
        glyphBounds.Y += (int)(dpiScale * MyMainFormRibbonAppearanceInfos.DimensionInfos.HighDpiLargeButtonImageAddY);
        }
      else
        {
        // At scale 1 or below, the size and X stay as the base set them, and only the unscaled Y
        // offset is added.
        glyphBounds.Y += MyMainFormRibbonAppearanceInfos.DimensionInfos.LowDpiLargeButtonImageAddY;
        }
      item.GlyphBounds = glyphBounds;

      // change caption position
      Rectangle captionBounds = item.CaptionBounds;

      if (dpiScale > 1)
        {
        // The caption Y offset is scaled and truncated at high DPI and added as raw pixels
        // otherwise, in the same way as the glyph offset.
        captionBounds.Y = captionBounds.Y + (int)(MyMainFormRibbonAppearanceInfos.DimensionInfos.HighDpiLargeButtonCaptionAddY * dpiScale);
        }
      else
        {
        captionBounds.Y += MyMainFormRibbonAppearanceInfos.DimensionInfos.LowDpiLargeButtonCaptionAddY;
        }
      item.CaptionBounds = captionBounds;
      }

    /// <summary>
    /// This property and the private ones below read DimensionInfos on each access, so new values
    /// apply at the next layout pass.
    /// </summary>
    protected override int ArrowIndent
      {
      get { return MyMainFormRibbonAppearanceInfos.DimensionInfos.ArrowIndent; }
      }

    private int ButtonPadding
      {
      get { return MyMainFormRibbonAppearanceInfos.DimensionInfos.ButtonPadding; }
      }

    protected override Size CalcLargeButtonSizeCore(GraphicsCache graphics, RibbonItemViewInfo item, bool drawArrow)
      {
      var size = base.CalcLargeButtonSizeCore(graphics, item, drawArrow);

      if (item is RibbonDropDownItemViewInfo)
        {
        var resultSize2 = size;
        // Drop-down items get ButtonPadding plus ArrowAddToButtonWidth; for example, 4 + 6 at 150%
        // adds 15, while other items add only the scaled padding, 6.
        resultSize2.Width = size.Width + Core.General.HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(item.ViewInfo.OwnerControl, ButtonPadding + ArrowAddToButtonWidth);
        return resultSize2;
        }
      else
        {
        var resultSize = size;
        resultSize.Width = size.Width + Core.General.HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(item.ViewInfo.OwnerControl, ButtonPadding);
        return resultSize;
        }
      }

    private int ArrowAddToButtonWidth
      {
      get { return MyMainFormRibbonAppearanceInfos.DimensionInfos.ArrowAddToButtonWidth; }
      }

    private int TextOffsetXForArrowButton
      {
      get { return MyMainFormRibbonAppearanceInfos.DimensionInfos.TextOffsetXForArrowButton; }
      }

    private int TextOffsetYForArrowButton
      {
      get { return MyMainFormRibbonAppearanceInfos.DimensionInfos.TextOffsetYForArrowButton; }
      }

    private int TextOffsetX
      {
      get { return MyMainFormRibbonAppearanceInfos.DimensionInfos.TextOffsetX; }
      }

    private int ButtonOffsetX
      {
      get { return MyMainFormRibbonAppearanceInfos.DimensionInfos.ButtonOffsetX; }
      }

    protected override Rectangle LayoutButtonText(GraphicsCache cache, Rectangle bounds, RibbonItemViewInfo item, string text, bool withArrow)
      {
      var textBounds1 = base.LayoutButtonText(cache, bounds, item, text, withArrow);

      Rectangle textBounds = textBounds1;
      // TextOffsetX is added without DPI scaling; Y is left as the base computed it.
      textBounds.X = textBounds1.Left + this.TextOffsetX;
      textBounds.Y = textBounds1.Top;

      if (item is RibbonDropDownItemViewInfo)
        {
        // Only drop-down items get the extra DPI-scaled horizontal shift that leaves room for the
        // arrow.
        textBounds.Offset(Core.General.HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(item.ViewInfo.OwnerControl,
                                                                                                        this.TextOffsetXForArrowButton),
                          0);
        }
      return textBounds;
      }

    protected override Rectangle LayoutArrow(Rectangle bounds, RibbonItemViewInfo item, Rectangle textBounds)
      {
      var dpiScale = Core.General.HighDpiHelper.HighDpiFormCalculationHelper.DpiScaleFactor(this.ViewInfo.OwnerControl);

      // The base arrow bounds are ignored: the arrow sits ButtonOffsetX right of the text and
      // takes the view info's arrow size. The extra Y offset applies only when the DPI scale
      // factor is above 1.
      return new Rectangle(textBounds.Right + this.ButtonOffsetX,
                           textBounds.Top + (dpiScale > 1 ? MyMainFormRibbonAppearanceInfos.DimensionInfos.HighDpiArrowOffsetAddY : 0),
                           this.ViewInfo.ButtonArrowSize.Width,
                           this.ViewInfo.ButtonArrowSize.Height);
      }
    #endregion // Overriden Methods

    #region Methods
    protected override void DrawArrow(GraphicsCache cache, RibbonItemViewInfo item, Rectangle bounds, Color foreColor, bool allowColorize)
      {
      if (item.Enabled == false)
        {
        // Disabled items draw the arrow in the skin's disabled header color, with colorizing
        // turned off so that color is used as given.
        foreColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.MainFormRibbonAppearanceInfos.HeaderDisabledTextColor;
        allowColorize = false;
        }
      // Every arrow is drawn one pixel right and down from its laid-out bounds.
      bounds.Offset(1, 1);
      base.DrawArrow(cache, item, bounds, foreColor, allowColorize);
      }
    #endregion // Methods
    }
  }
