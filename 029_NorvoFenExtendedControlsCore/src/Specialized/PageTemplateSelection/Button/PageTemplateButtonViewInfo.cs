/*
 * A view info for page template buttons that turns animation off. Outside design mode, it swaps in
 * the skin element named by the owner control's dimensions and a painter bound to the button.
 * GetButtonPainter returns a new PageTemplateButtonSkinEditorPainter with no skin provider each
 * time it is called.
 */
using DevExpress.Skins;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Specialized;
using NorvoFen.ExtendedControls.Core.Specialized.PageTemplateSelection.Button;

namespace NorvoFen.ExtendedControls.Core.Specialized.PageTemplateSelection.Button
{
  public partial class PageTemplateButtonViewInfo : SimpleButtonViewInfo
  {
    /// <summary>
    /// The button this view info belongs to.
    /// </summary>
    private PageTemplateButton ft;

    public PageTemplateButtonViewInfo(PageTemplateButton owner) : base(owner)
    {
      ft = owner;
      // Painters are built after ft is set, so the painter gets the owner.
      UpdatePainters();
    }

    /// <summary>
    /// Animation is always off for these buttons.
    /// </summary>
    public override bool AllowAnimation
    {
      get
      {
        return false;
      }
    }

    protected override SkinElement GetSkinElement(string commonElement)
    {
      if(DesignModeHelper.IsDesignMode)
      {
        return base.GetSkinElement(commonElement);
      }

      // Ignores the requested commonElement and returns the element named by the owner's
      // SkinElementName from the active common skin.
      var skin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel);
      return skin[ft.Owner.Dimensions.SkinElementName];
    }

    protected override EditorButtonPainter GetButtonPainter()
    {
      if(DesignModeHelper.IsDesignMode)
      {
        return base.GetButtonPainter();
      }
      return new PageTemplateButtonSkinEditorPainter(null, this.ft);
    }
  }
}
