/*
 * Provides a skin-aware label whose font and text color come from the current skin. Its disabled
 * or grayed text color is chosen at paint time. Outside design mode, CreateViewInfo returns
 * MyLabelControlViewInfo, which swaps a MyLabelControlObjectPainter into the base view info
 * through reflection once the base has set up its painters. That painter checks its owner's
 * Enabled state and, for IMyLabelControl owners, IsGrayed just before each draw, so toggling
 * either only needs a repaint to show.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit
{
  public class MyLabelControl : LabelControl, IMyLabelControl
  {
    public MyLabelControl()
    {
    }

    /// <summary>
    /// Default spacing is 3 above and below, 8 to the right and none on the left.
    /// </summary>
    protected override Padding DefaultMargin => new Padding(0, 3, 8, 3);

    /// <summary>
    /// Read by MyLabelControlObjectPainter at paint time; it has a visible effect only while the
    /// control is enabled, because the disabled color takes precedence.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] public bool IsGrayed { get; set; }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      // Runs on every control creation, so a font assigned before the handle exists is replaced by
      // the skin's dialog font.
      Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
      base.ForeColor = MyForeColor;
    }

    protected override BaseStyleControlViewInfo CreateViewInfo()
    {
      // In the designer the stock view info is kept, so the custom painter is never swapped in
      // there.
      if (DesignModeHelper.IsDesignMode)
      {
        return base.CreateViewInfo();
      }
      
      return new MyLabelControlViewInfo(this, this);
    }

    /// <summary>
    /// Taken from the current skin when the label is constructed, and applied to ForeColor in
    /// OnCreateControl.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color MyForeColor { get; set; } = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos
      .DialogElementTextColor;
  }

  public class MyLabelControlObjectPainter : LabelControlSkinObjectPainter
  {
    private readonly Control _ownerControl;

    public MyLabelControlObjectPainter(ISkinProvider skinProvider, Control ownerControl) : base(skinProvider)
    {
      _ownerControl = ownerControl;
    }

    protected override void DrawSimpleString(LabelInfoArgs le)
    {
      var texts = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
      // Disabled wins over grayed; when neither applies, the colors the base set are left
      // unchanged. Both the paint appearance and the view info's appearance receive the color.
      if (!_ownerControl.Enabled)
      {
        le.PaintAppearance.ForeColor = texts.DisabledTextColor;
        le.ViewInfo.Appearance.ForeColor = texts.DisabledTextColor;
      }
      else
      {
        var mylabel = _ownerControl as IMyLabelControl;
        if (mylabel != null && mylabel.IsGrayed)
        {
          le.PaintAppearance.ForeColor = texts.GrayedTextColor;
          le.ViewInfo.Appearance.ForeColor = texts.GrayedTextColor;
        }
      }

      base.DrawSimpleString(le);
    }

    protected override void DrawHtmlString(LabelInfoArgs le)
    {
      var texts = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
      if (!_ownerControl.Enabled)
      {
        le.PaintAppearance.ForeColor = texts.DisabledTextColor;
        le.ViewInfo.Appearance.ForeColor = texts.DisabledTextColor;
      }
      else
      {
        var mylabel = _ownerControl as IMyLabelControl;
        if (mylabel != null && mylabel.IsGrayed)
        {
          le.PaintAppearance.ForeColor = texts.GrayedTextColor;
          le.ViewInfo.Appearance.ForeColor = texts.GrayedTextColor;
        }
      }

      base.DrawHtmlString(le);
    }
  }

  public class MyLabelControlViewInfo : LabelControlViewInfo
  {
    private readonly Control _ownerControl;

    public MyLabelControlViewInfo(BaseStyleControl obj, Control ownerControl) : base(obj)
    {
      _ownerControl = ownerControl;
    }

    protected override void UpdatePainters()
    {
      // Must run before the field is replaced, since base.UpdatePainters assigns its own painter
      // to labelPainter.
      base.UpdatePainters();
      // reset the objectpainter
      ReflectionHelpers.SetField<LabelControlObjectPainter>(this, "labelPainter", new MyLabelControlObjectPainter(LookAndFeel.ActiveLookAndFeel, _ownerControl));
    }
  }
}
