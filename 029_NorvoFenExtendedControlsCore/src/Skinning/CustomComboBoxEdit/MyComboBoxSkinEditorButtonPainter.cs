using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

/// <summary>
/// Button painter of the skinned drop-down editors: glyph colours per state from the skin. The
/// state-to-colour mapping is shared with the dialog buttons.
/// </summary>
public class MyComboBoxSkinEditorButtonPainter : SkinEditorButtonPainter
{
    public MyComboBoxSkinEditorButtonPainter(ISkinProvider provider)
        : base(provider)
    {
    }

    protected override Color GetForeColor(EditorButtonObjectInfoArgs e)
    {
        return DesignModeHelper.IsDesignMode ? base.GetForeColor(e) : GetForeColor(e.State);
    }

    /// <summary>
    /// Glyph colour of a dialog editor button in this state, from the in-dialog button colours.
    /// </summary>
    public static Color GetForeColor(ObjectState state)
    {
        return GetForeColor(state, ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos?.InDialogButtonTextColors);
    }

    /// <summary>
    /// Picks the colour of the set for the state: disabled wins, then pressed or selected (with
    /// hover: HoverSelected), then hover, else normal. No set gives Color.Empty.
    /// </summary>
    public static Color GetForeColor(ObjectState state, ColorSet colors)
    {
        if (colors == null)
        {
            return Color.Empty;
        }

        if (state.HasFlag(ObjectState.Disabled))
        {
            return colors.Disabled;
        }

        var selected = state.HasFlag(ObjectState.Selected) || state.HasFlag(ObjectState.Pressed);
        var hot = state.HasFlag(ObjectState.Hot);
        if (selected)
        {
            return hot ? colors.HoverSelected : colors.Selected;
        }

        return hot ? colors.Hover : colors.Normal;
    }
}
