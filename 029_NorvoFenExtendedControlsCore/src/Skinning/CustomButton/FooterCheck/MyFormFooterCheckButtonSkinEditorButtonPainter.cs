/*
 * Paints the footer check button and owns the footer text color mapping, DoGetForeColor, which the
 * footer simple button painter also calls. Outside design mode it draws with
 * MyCustomButtonSkinElementPainter, uses the "ButtonZetaFooter" skin element and takes its color
 * from the owner's view state. Focus rectangles are skipped. The glyph is drawn with Disabled and
 * Selected masked out of the state, and those flags are restored afterwards.
 */
using System.Diagnostics;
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

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck
{
  /// <summary>
  /// My Footer - SkinEditorButtonPainter Implementation
  /// </summary>
  public class MyFormFooterCheckButtonSkinEditorButtonPainter : SkinEditorButtonPainter
  {
    private readonly MyFormFooterCheckButton _owner;

    public MyFormFooterCheckButtonSkinEditorButtonPainter(ISkinProvider provider, MyFormFooterCheckButton owner) : base(provider)
    {
      _owner = owner;
      // The painter is created after _owner is set, so it is bound to the owner.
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

    internal static Color DoGetForeColor(ObjectState state)
    {
      Color color;
      var footerColorSet = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.FooterButtonColors;

      // Disabled takes precedence over every other flag. For example, Disabled|Hot gives Disabled,
      // Hot|Pressed gives HoverSelected, Pressed alone gives Selected, and a state with none of
      // these flags gives Normal.
      if ((state & ObjectState.Disabled) == ObjectState.Disabled)
      {
        color = footerColorSet.Disabled;
      }
      else if ((state & ObjectState.Hot) == ObjectState.Hot)
      {
        if ((state & ObjectState.Pressed) == ObjectState.Pressed)
        {
          color = footerColorSet.HoverSelected;
        }
        else
        {
          color = footerColorSet.Hover;
        }
      }
      else if ((state & ObjectState.Pressed) == ObjectState.Pressed)
      {
        color = footerColorSet.Selected;
      }
      else
      {
        color = footerColorSet.Normal;
      }

      if (!DesignModeHelper.IsDesignMode)
      {
        // Outside design mode, each lookup writes the state and the chosen color to the trace
        // listeners.
        Trace.TraceInformation($"[MyformFooterCheckButton] state = '{state}', color = '{color}'.");
      }

      return color;
    }

    protected override Color GetForeColor(EditorButtonObjectInfoArgs e)
    {
      // Base implementation is showing OwnerButton Appearance but I want to overwrite it
      ObjectState userControlState = _owner.GetViewInfo().State;

      // The owner's view state is passed in, not e.State.
      return DoGetForeColor(userControlState);
    }

    protected override SkinElement GetSkinElement(EditorButtonObjectInfoArgs e, ButtonPredefines kind)
    {
      if (DesignModeHelper.IsDesignMode)
      {
        return base.GetSkinElement(e, kind);
      }
      else
      {
        var skin = CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel);
        // The element is chosen by name from the active skin.
        return skin["ButtonZetaFooter"];
      }
    }
    
    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
      // do not paint focus rectangle (it could cause incorrect layout)
    }

    protected override void DrawKindImage(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
      // fIsItemLinesChecked records a removed Disabled flag, and fIsItemLinesHot records a removed
      // Selected flag.
      bool fIsItemLinesChecked = false;
      bool fIsItemLinesHot = false;

      {
        // For example, if e.State is Disabled|Hot, the base sees Hot and draws the glyph as
        // enabled.
        var flag1 = (e.State & ObjectState.Disabled) == ObjectState.Disabled;

        if (flag1)
        {
          fIsItemLinesChecked = true;
          e.State &= ~ObjectState.Disabled;
        }

        var flag2 = (e.State & ObjectState.Selected) == ObjectState.Selected;
        if (flag2)
        {
          fIsItemLinesHot = true;
          e.State &= ~ObjectState.Selected;
        }
      }

      // The base draws with the masked state, so the glyph looks enabled and unselected.
      base.DrawKindImage(e, rect);

      // Only the flags that were actually removed are added back, leaving e.State as it was before
      // the call.
      if (fIsItemLinesHot)
      {
        e.State |= ObjectState.Selected;
      }

      if (fIsItemLinesChecked)
      {
        e.State |= ObjectState.Disabled;
      }
    }
  }
}
