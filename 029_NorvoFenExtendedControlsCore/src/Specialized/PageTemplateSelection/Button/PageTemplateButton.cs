/*
 * A DevExpress check button used as one selectable tile in a PageTemplateSelectionControl. Its
 * caption, text colors, height and width come from the owner's skin dimensions, and they are
 * recomputed on construction and after each DPI change. The width is either a fixed scaled value
 * or the measured caption plus padding on both sides. Outside design mode, painting goes through
 * PageTemplateButtonViewInfo, which supplies the custom painter. Focus and glyph skinning are
 * forced to fixed values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;

namespace NorvoFen.ExtendedControls.Core.Specialized.PageTemplateSelection.Button
{
  [Designer(typeof(MyButtonCustomerDesigner))]
  public class PageTemplateButton : CheckButton, IMyButtonOffsetsProvider
  {
    /// <summary>
    /// The element whose Text becomes the caption and drives the measured width.
    /// </summary>
    private PageTemplateElement AssociatedElement { get; }

    /// <summary>
    /// Supplies Dimensions and the scale helper, and is also read by the painter and the view info
    /// to pick text colors and the skin element.
    /// </summary>
    internal PageTemplateSelectionControl Owner { get; }

    /// <summary>
    /// Offset the painter adds to the image rectangle; the selection control sets it from the
    /// scaled skin offset.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Point InternalImageOffset { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Point InternalCaptionOffset { get; set; }

    public PageTemplateButton(PageTemplateElement associatedElement, PageTemplateSelectionControl owner)
    {
      this.AssociatedElement = associatedElement;
      this.Owner = owner;
      // Sizing runs only at run time; in design mode the button keeps its default size.
      if(!DesignModeHelper.IsDesignMode)
      {
        this.calcButtonWidth();
      }
    }

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
      base.OnDpiChangedAfterParent(e);
      HighDpiLogger.LogOnDpiChangedAfterParent(this, e);
      // The width depends on scaled values and on text measured at the current DPI, so it is
      // computed again here.
      this.recreateAll();
      this.Refresh();
    }

    private void recreateAll()
    {
      this.calcButtonWidth();
    }

    private void calcButtonWidth()
    {
      var dims = this.Owner.Dimensions;
      // adjust the size of the buttons

      this.Appearance.TextOptions.VAlignment = VertAlignment.Center;
      this.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
      this.Appearance.Options.UseTextOptions = true;

      // Only the unselected colors go into the appearance; the colors for a checked button come
      // from the painter's GetForeColor.
      this.Appearance.ForeColor = this.Owner.Dimensions.UnselectedNormalTextColor;
      this.Appearance.Options.UseForeColor = true;

      this.AppearanceHovered.ForeColor = this.Owner.Dimensions.UnselectedHoverTextColor;
      this.AppearanceHovered.Options.UseForeColor = true;

      this.Height = dims.SelectedHeight;
      this.Padding = new Padding(0);
      this.Margin = new Padding(0);
      // A single & would be read as a mnemonic prefix, so each one is doubled to show literally;
      // null text becomes empty.
      this.Text = this.AssociatedElement.Text?.Replace("&", "&&") ?? string.Empty;

      // The width is reset before measuring; calcSize measures the unescaped element text with the
      // owner's font.
      this.Width = 10;
      var sz = this.calcSize(this.AssociatedElement.Text);
      // A positive scaled SelectedWidth gives every button that fixed width; otherwise the width
      // is the text width plus scaled SelectedPaddingX on each side. Example at 100 %:
      // SelectedWidth 0, text 60 wide and padding 8 give 60 + 16 = 76.
      var w1 = Owner.scale(dims.SelectedWidth) > 0 ? Owner.scale(dims.SelectedWidth) : (sz.Width + (Owner.scale(dims.SelectedPaddingX) * 2));
      this.Width = w1;
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      var dims = this.Owner.Dimensions;
      // Font and focus settings are applied once the control is created; the sizing done in the
      // constructor already measured with this same Dimensions font.
      this.Appearance.Font = dims.Font;
      this.AllowGlyphSkinning = DefaultBoolean.True;
      this.AllowFocus = false;
      this.TabStop = false;
      this.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
      this.Appearance.Options.UseTextOptions = true;
    }

    private Size calcSize(string text)
    {
      // The graphics object is disposed after measuring; the measured size is corrected by
      // HighDpiTools, then each side is passed through the DPI helper for the owner.
      using(Graphics gr = this.CreateGraphics())
      {
        var ret = DevExpress.Utils.Text.TextUtils.GetStringSize(gr, text, this.Owner.Dimensions.Font);
        ret = HighDpiTools.CheckAdjustForDpiError(ret, gr, this);
        return new Size(
          HighDpiFormCalculationHelper.CalculateDpiAwareSize(this.Owner, ret.Width),
          HighDpiFormCalculationHelper.CalculateDpiAwareSize(this.Owner, ret.Height));
      }
    }

    protected override BaseStyleControlViewInfo CreateViewInfo()
    {
      // Design mode keeps the stock view info; at run time the custom one supplies the skin
      // element and the painter.
      if(DesignModeHelper.IsDesignMode)
      {
        return base.CreateViewInfo();
      }

      return new PageTemplateButtonViewInfo(this);
    }


    /// <summary>
    /// Focus is always off: the getter returns false, and any assigned value is replaced by false.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override bool AllowFocus
    {
      get
      {
        return false;
      }

      set
      {
        base.AllowFocus = false;
      }
    }

    /// <summary>
    /// Pinned to True both ways and hidden from the designer; any assigned value is replaced by
    /// True.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DefaultBoolean AllowGlyphSkinning
    {
      get { return DefaultBoolean.True; }
      set { base.AllowGlyphSkinning = DefaultBoolean.True; }
    }
  }
}
