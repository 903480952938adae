/*
 * Repository item for MyDateEdit that registers the editor under "MyDateEdit" and supplies its
 * view info and mask properties.
 */
using System.Drawing;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit;

[UserRepositoryItem("Register")]
public class RepositoryItemMyDateEdit : RepositoryItemDateEdit
{
  internal const string EditorName = "MyDateEdit";

  /// <summary>
  /// Outside design mode the owning editor is cast to IMyBorderSkinInfoProvider, so it must be null
  /// or implement that interface. A null owner gives a view info with the default border painter.
  /// </summary>
  public override BaseEditViewInfo CreateViewInfo()
  {
    return DesignModeHelper.IsDesignMode ? base.CreateViewInfo() : (BaseEditViewInfo) new MyDateEditViewInfo((RepositoryItem) this, (IMyBorderSkinInfoProvider) this.OwnerEdit);
  }

  static RepositoryItemMyDateEdit() => RepositoryItemMyDateEdit.Register();

  public static void Register()
  {
    EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("MyDateEdit", typeof (MyDateEdit), typeof (RepositoryItemMyDateEdit), typeof (DateEditViewInfo), (BaseEditPainter) new ButtonEditPainter(), true, (Image) null));
  }

  public override string EditorTypeName => "MyDateEdit";

  /// <summary>
  /// This makes the editor's mask managers come from the shared MyMaskProperties factory.
  /// </summary>
  protected override MaskProperties CreateMaskProperties() => (MaskProperties) new MyMaskProperties();
}
