/*
 * A skin painter for page template buttons that picks text and SVG glyph colors by checked and
 * hover state, draws no focus rectangle, and takes its skin element from the owner control's
 * dimensions. The owner control supplies four text colors. GetForeColor picks one from the
 * button's Checked flag and the view info's Hot state, and DrawKindImage reuses that color to
 * recolor an SVG glyph rendered at the target size. Design mode and a missing owner fall back to
 * base behavior in several members.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;

namespace NorvoFen.ExtendedControls.Core.Specialized.PageTemplateSelection.Button
{
  public class PageTemplateButtonSkinEditorPainter : SkinEditorButtonPainter
  {
    /// <summary>
    /// The button being painted; it may be null, and drawing, color and skin lookup check for that
    /// before using it.
    /// </summary>
    private readonly PageTemplateButton _owner;

    public PageTemplateButtonSkinEditorPainter(ISkinProvider provider, PageTemplateButton owner)
      : base(provider)
    {
      this._owner = owner;
      // The base constructor runs before _owner is assigned, so the painter is built again here,
      // once the owner is available.
      this.fButtonPainter = this.doCreatePainter();
    }

    protected override void DrawKindImage(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
      if(this._owner != null)
      {
        // Shifts the image by the owner button's InternalImageOffset before any drawing path uses
        // the rectangle.
        rect.Offset(this._owner.InternalImageOffset);
      }

      if(e.Button.Kind == ButtonPredefines.Glyph)
      {
        if(e.IsImageExists)
        {
          if(e.Button.ImageOptions.SvgImage != null)
          {
            // The color attributes are built from the current text color, so the glyph follows the
            // checked and hover colors.
            var hotTrackAttributes = ImageColorizer.GetColoredAttributes(this.GetForeColor(e));
            // The SVG is rendered at the destination size and disposed at the end of this block;
            // raster glyphs and other button kinds use base drawing.
            using var img = new SvgBitmap(e.Button.ImageOptions.SvgImage)
              .Render(rect.Size, null);
            var imageArea = new Rectangle(Point.Empty, size: e.ImageSize);
            e.Cache.Paint.DrawImage(e.Cache.Graphics, img, rect, imageArea, hotTrackAttributes);
          }
          else
          {
            base.DrawKindImage(e, rect);
            return;
          }
        }
        else
        {
          base.DrawKindImage(e, rect);
          return;
        }
      }
      else
      {
        base.DrawKindImage(e, rect);
      }
    }

    protected override ObjectPainter CreatePainter() => this.doCreatePainter();

    /// <summary>
    /// Builds the stock painter in design mode and the owner-aware element painter otherwise; both
    /// the constructor and CreatePainter use it.
    /// </summary>
    private ObjectPainter doCreatePainter()
    {
      if(DesignModeHelper.IsDesignMode)
      {
        return base.CreatePainter();
      }
      return new MyCustomButtonSkinElementPainter(this._owner);
    }

    protected override Color GetForeColor(EditorButtonObjectInfoArgs e)
    {
      if(this._owner == null)
      {
        return SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonTextColor;
      }

      Color ret;
      // The Hot flag marks the pointer being over the button, and together with Checked it selects
      // one of four colors. Example: checked and hot gives SelectedHoverTextColor.
      var state = this._owner.GetViewInfo().State;
      if(this._owner.Checked)
      {
        ret = state.HasFlag(ObjectState.Hot) ? this._owner.Owner.Dimensions.SelectedHoverTextColor : this._owner.Owner.Dimensions.SelectedNormalTextColor;
      }
      else
      {
        ret = state.HasFlag(ObjectState.Hot) ? this._owner.Owner.Dimensions.UnselectedHoverTextColor : this._owner.Owner.Dimensions.UnselectedNormalTextColor;
      }

      if(!DesignModeHelper.IsDesignMode)
      {
        // At run time this writes a trace line for every color lookup, naming the text, state,
        // checked flag and chosen color.
        Trace.TraceInformation($"{this._owner.Text} = {state}, {(this._owner.Checked ? "checked" : "unchecked")} => {ret}");
      }

      return ret;
    }

    protected override SkinElement GetSkinElement(EditorButtonObjectInfoArgs e, ButtonPredefines kind)
    {
      if(DesignModeHelper.IsDesignMode || this._owner?.Owner is null)
      {
        return base.GetSkinElement(e, kind);
      }

      // Uses the common skin of the default active look and feel, indexed by the element name from
      // the owner's dimensions.
      var skin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel);
      return skin[this._owner.Owner.Dimensions.SkinElementName];
    }

    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
      // do not draw any focus Rect
    }
  }
}
