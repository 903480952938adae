/*
 * Grid control that takes its font and colors from the skin manager's current skin when
 * constructed, and uses the view created under the name "MyGridView" as its default view.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public class MyGridControl : GridControl
{
  public MyGridControl ()
  {
    Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    // The skin is read once, so colors set here do not follow later skin changes.
    ProducerSingleSkinInfoBase t = ProducerSkinManager.Instance.CurrentSkin;
    ForeColor = t.DialogElementAppearanceInfos.DialogElementTextColor;
    BackColor = t.DialogElementAppearanceInfos.DialogBackgroundColor;
  }

  protected override BaseView CreateDefaultView ()
  {
    return CreateView ("MyGridView");
  }

  protected override Padding DefaultMargin
  {
    // 8 pixels of right margin and 7 of bottom margin, with none on the left or top.
    get { return new Padding (0, 0, 8, 7); }
  }

  protected override void RegisterAvailableViewsCore (InfoCollection collection)
  {
    base.RegisterAvailableViewsCore (collection);
    // Added after the base registrations, so the built-in views stay available alongside the
    // custom one.
    collection.Add (new MyGridInfoRegistrator());
  }
}
