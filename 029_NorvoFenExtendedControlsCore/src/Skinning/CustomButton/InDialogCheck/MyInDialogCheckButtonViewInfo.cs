/*
 * Runtime view info for the in-dialog check button. It keeps the owner for its painter and
 * supplies the "ButtonZetaInDialog" element outside design mode. It always hands out a
 * MyInDialogCheckButtonSkinEditorButtonPainter.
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

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck
{
  public class MyInDialogCheckButtonViewInfo : SimpleButtonViewInfo
  {
    private MyInDialogCheckButton _owner;

    public MyInDialogCheckButtonViewInfo(MyInDialogCheckButton owner) : base(owner)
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
        return CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel)["ButtonZetaInDialog"];
      }
    }

    protected override EditorButtonPainter GetButtonPainter()
    {
      // There is no design-mode branch here; the painter itself falls back to base behavior in
      // design mode or without an owner.
      return new MyInDialogCheckButtonSkinEditorButtonPainter(null, this._owner);
    }
  }
}
