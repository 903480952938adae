/*
 * View info for MyDateEdit that insets the text area. Outside design mode it uses the skinned
 * button painter, and it uses the skinned border painter when a provider with non-empty border
 * skin info is present.
 */
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit;

public class MyDateEditViewInfo : DateEditViewInfo
{
  private readonly IMyBorderSkinInfoProvider _skinInfoProvider;
  internal const int MyTextSideIndent = 4;
  internal const int MyTextSideIndentTop = 3;

  public MyDateEditViewInfo(RepositoryItem item, IMyBorderSkinInfoProvider skinInfoProvider)
    : base(item)
  {
    this._skinInfoProvider = skinInfoProvider;
  }

  public MyDateEditViewInfo(RepositoryItem item)
    : base(item)
  {
  }

  /// <summary>
  /// Shifts the content 4 pixels right and 3 down and shrinks it by 3 in width and 2 in height, so
  /// bounds (0, 0, 100, 24) become (4, 3, 97, 22).
  /// </summary>
  protected override void CalcContentRect(Rectangle bounds)
  {
    bounds.Location = new Point(bounds.Location.X + 4, bounds.Location.Y + 3);
    bounds.Width -= 3;
    bounds.Height -= 2;
    base.CalcContentRect(bounds);
  }

  protected override EditorButtonPainter CreateButtonPainter()
  {
    return DesignModeHelper.IsDesignMode ? base.CreateButtonPainter() : (EditorButtonPainter) new MyButtonEditSkinEditorButtonPainter(this.LookAndFeel.ActiveLookAndFeel, false);
  }

  /// <summary>
  /// The single-argument constructor leaves the provider null, which also falls back to the default
  /// border painter.
  /// </summary>
  protected override BorderPainter GetDefaultSkinBorderPainter(ISkinProvider provider)
  {
    return DesignModeHelper.IsDesignMode || this._skinInfoProvider == null || this._skinInfoProvider.BorderSkinInfo.IsEmpty() ? base.GetDefaultSkinBorderPainter(provider) : (BorderPainter) new MySkinTextBorderPainter(provider, this._skinInfoProvider);
  }
}
