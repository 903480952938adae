/*
 * Makes an image list box take the same default margin as MyTextEdit and the skin's dialog font,
 * which is applied after the base control is created.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Image;

public class MyImageListBoxControl : DevExpress.XtraEditors.ImageListBoxControl
{
  protected override System.Windows.Forms.Padding DefaultMargin => MyTextEdit.DefMargin;

  protected override void OnCreateControl()
  {
    base.OnCreateControl();

    var MyDialogNormalControlFont = SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    Font = MyDialogNormalControlFont;
  }
}
