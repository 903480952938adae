/*
 * Paints the footer simple button at runtime. It draws through a MyCustomButtonSkinElementPainter
 * bound to the owner, on the "ButtonZetaFooter" element of the active skin. The text color comes
 * from the owner's view state through the footer check button painter's shared DoGetForeColor.
 * Focus rectangles are never drawn. In design mode the painter and skin element come from the base
 * class.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer
{
  public class MyFormFooterSimpleButtonSkinEditorPainter : SkinEditorButtonPainter
  {
    private readonly MyFormFooterSimpleButton _owner;

    public MyFormFooterSimpleButtonSkinEditorPainter(ISkinProvider provider, MyFormFooterSimpleButton owner) : base(provider)
    {
      _owner = owner;
      // The painter is built here after _owner is assigned, so the stored painter holds the owner.
      fButtonPainter = doCreatePainter();
    }

    protected override ObjectPainter CreatePainter()
    {
      return doCreatePainter();
    }

    private ObjectPainter doCreatePainter()
    {
      if (DesignModeHelper.IsDesignMode)
      {
        return base.CreatePainter();
      }
      else
      {
        return new MyCustomButtonSkinElementPainter(this._owner);
      }
    }

    protected override Color GetForeColor(EditorButtonObjectInfoArgs e)
    {
      // Base implementation is showing OwnerButton Appearance but I want to overwrite it
      ObjectState userControlState = _owner.GetViewInfo().State;

      // The footer check button uses the same mapping, with Disabled first, then combinations of
      // Hot and Pressed, then Normal.
      return FooterCheck.MyFormFooterCheckButtonSkinEditorButtonPainter.DoGetForeColor(userControlState);
    }

    protected override SkinElement GetSkinElement(EditorButtonObjectInfoArgs e, ButtonPredefines kind)
    {
      if (DesignModeHelper.IsDesignMode)
      {
        return base.GetSkinElement(e, kind);
      }
      else
      {
        // The element is looked up by name in the active look and feel's common skin.
        var skin = CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel);
        return skin["ButtonZetaFooter"];
      }
    }
    
    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
      // do not paint focus rectangle (it could cause incorrect layout)
    }

    protected override void DrawKindImage(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
      // The glyph is drawn unchanged, unlike the check variant, which masks state flags first.
      base.DrawKindImage(e, rect);
    }
  }
}
