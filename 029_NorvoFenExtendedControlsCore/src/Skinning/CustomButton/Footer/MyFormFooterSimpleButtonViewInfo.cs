/*
 * Runtime view info for the footer simple button. It keeps the owner so the painter can be built
 * with it. Outside design mode it supplies the "ButtonZetaFooter" element of the active skin and a
 * MyFormFooterSimpleButtonSkinEditorPainter. In design mode it returns the base results.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer
{
  public class MyFormFooterSimpleButtonViewInfo : SimpleButtonViewInfo
  {
    private MyFormFooterSimpleButton _owner;

    public MyFormFooterSimpleButtonViewInfo(MyFormFooterSimpleButton owner) : base(owner)
    {
      _owner = owner;
      // Painters are built after _owner is set, so the painter gets the owner.
      UpdatePainters();
    }

    protected override SkinElement GetSkinElement(string commonElement)
    {
      if (DesignModeHelper.IsDesignMode)
      {
        return base.GetSkinElement(commonElement);
      }
      else
      {
        var skin = CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel);
        return skin["ButtonZetaFooter"];
      }
    }

    protected override EditorButtonPainter GetButtonPainter()
    {
      if (DesignModeHelper.IsDesignMode)
      {
        return base.GetButtonPainter();
      }
      else
      {
        // Each call builds a new painter with a null skin provider and the stored owner.
        return new MyFormFooterSimpleButtonSkinEditorPainter(null, this._owner);
      }
    }
  }
}
