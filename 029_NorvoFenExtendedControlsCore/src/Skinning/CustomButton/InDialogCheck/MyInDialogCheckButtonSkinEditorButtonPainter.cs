/*
 * Paints the in-dialog check button. Each override falls back to the base behavior when _owner is
 * null. Text color follows the owner's view state through the InDialogButtonTextColors mapping.
 * The skin element is "ButtonZetaInDialog" outside design mode. A focus rectangle is drawn only
 * when the owner asks for one, and the glyph is drawn as if enabled.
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
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck
{
  public class MyInDialogCheckButtonSkinEditorButtonPainter : SkinEditorButtonPainter
  {
    private readonly MyInDialogCheckButton _owner;

    public MyInDialogCheckButtonSkinEditorButtonPainter(ISkinProvider provider, MyInDialogCheckButton owner) : base(provider)
    {
      _owner = owner;
    }

    protected override Color GetForeColor(EditorButtonObjectInfoArgs e)
    {
      if (_owner == null)
      {
        // With no owner there is no control state to read, so the base appearance color is used.
        return base.GetForeColor(e);
      }
      else
      {
        ObjectState userControlState = _owner.GetViewInfo().State;

        var colorSet = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.InDialogButtonTextColors;

        return Skinning.CustomComboBoxEdit.MyComboBoxSkinEditorButtonPainter.GetForeColor(userControlState, colorSet);
      }
    }

    protected override SkinElement GetSkinElement(EditorButtonObjectInfoArgs e, ButtonPredefines kind)
    {
      // Either design mode or a missing owner selects the base element.
      if (DesignModeHelper.IsDesignMode || _owner == null)
      {
        return base.GetSkinElement(e, kind);
      }
      else
      {
        return CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel)["ButtonZetaInDialog"];
      }
    }

    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
      MyInDialogCheckButton owner = _owner;
      // The focus rectangle is drawn only when the owner sets WantDrawFocusRectangle, and its
      // color comes from the current skin.
      if (owner != null && owner.WantDrawFocusRectangle)
      {
        Color focusRectangleColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.ButtonFocusRectangleColor;
        
        // The scope returned by SafeForcedXPaintDpiChange.Create is disposed right after the draw
        // call.
        using (SafeForcedXPaintDpiChange.Create(e.Cache))
        {
          e.Paint.DrawFocusRectangle(e.Graphics, rect, focusRectangleColor, Color.Empty);
        }
      }
    }

    protected override void DrawKindImage(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
      bool fIsItemLinesChecked = false;
      
      {
        // For example, if e.State is Disabled|Pressed, the base draws with Pressed, and Disabled
        // is added back afterwards.
        var flag = ((e.State & ObjectState.Disabled) == ObjectState.Disabled);

        if (flag)
        {
          fIsItemLinesChecked = true;
          e.State &= ~ObjectState.Disabled;
        }
      }

      base.DrawKindImage(e, rect);
      
      if (fIsItemLinesChecked)
      {
        // The flag is restored only if it was removed, so e.State ends as it started.
        e.State |= ObjectState.Disabled;
      }
    }
  }
}
