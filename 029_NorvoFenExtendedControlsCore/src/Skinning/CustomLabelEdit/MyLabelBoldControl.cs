/*
 * Keeps the base label's setup and, each time the control is created, switches its font to the
 * skin's bold dialog font.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit
{
  public class MyLabelBoldControl : MyLabelControl
  {
    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlBoldFont;
    }
  }
}
