using System.Drawing;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.TextTabs.Button;

public class TextTabButtonSkinEditorPainter : SkinEditorButtonPainter
{
    private readonly TextTabButton _owner;

    /// <summary>
    ///    Initializes a new instance of the <see cref="TextTabButtonSkinEditorPainter" /> class.
    /// </summary>
    /// <param name="provider">The provider.</param>
    /// <param name="owner"></param>
    public TextTabButtonSkinEditorPainter(ISkinProvider provider, TextTabButton owner)
        : base(provider)
    {
        _owner = owner;
    }

    /// <summary>
    ///    Gets the color of the fore.
    /// </summary>
    /// <param name="e">The <see cref="EditorButtonObjectInfoArgs" /> instance containing the event data.</param>
    /// <returns></returns>
    protected override Color GetForeColor(EditorButtonObjectInfoArgs e)
    {
        // Without an owning tab control, the normal dialog button text colour from the skin is
        // used.
        if (_owner?.Owner == null)
        {
            return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos
                .DialogButtonTextColor;
        }

        var state = _owner.GetViewInfo().State;
        if (_owner.Checked)
        {
            return state.HasFlag(ObjectState.Hot) ? _owner.Owner.Dimensions.SelectedHoverTextColor : _owner.Owner.Dimensions.SelectedNormalTextColor;
        }

        return state.HasFlag(ObjectState.Hot)
                   ? _owner.Owner.Dimensions.UnselectedHoverTextColor
                   : _owner.Owner.Dimensions.UnselectedNormalTextColor;
    }

    /// <summary>
    ///    Calculates the image index.
    /// </summary>
    /// <param name="state">The state.</param>
    /// <returns>The index.</returns>
    protected override int CalcImageIndexCore(ObjectState state)
    {
        if (_owner?.Owner == null)
        {
            return 0;
        }

        if (_owner.Owner.Dimensions.AllowMoreHoverStyles)
        {
            return base.CalcImageIndexCore(state);
        }

        // Without extended hover styles, the image index is 1 for checked, 2 for hot and
        // unchecked, and 0 otherwise; checked wins over hot.
        return _owner.Checked ? 1 : (state.HasFlag(ObjectState.Hot) ? 2 : 0);
    }

    /// <summary>
    ///    Return the skin element for the current state.
    /// </summary>
    /// <param name="e">The <see cref="EditorButtonObjectInfoArgs" /> instance containing the event data.</param>
    /// <param name="kind">The kind.</param>
    /// <returns></returns>
    protected override SkinElement GetSkinElement(
        EditorButtonObjectInfoArgs e,
        ButtonPredefines kind)
    {
        if (DesignModeHelper.IsDesignMode ||
            _owner?.Owner == null)
        {
            return base.GetSkinElement(e, kind);
        }

        // The element named by the dimensions is looked up in the active skin; an unknown name is
        // not guarded here.
        return CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel)[_owner.Owner.Dimensions.SkinElementName];
    }

    /// <summary>
    ///    Draws the focus rectangle around the button.
    /// </summary>
    /// <param name="e">The <see cref="EditorButtonObjectInfoArgs" /> instance containing the event data.</param>
    /// <param name="rect">
    ///    The Rectangle structure that specifies the bounds of the rectangle to draw.
    /// </param>
    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
        // do nothing
    }
}
