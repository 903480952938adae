/*
 * Chooses the skin element for a text edit border from the element names and state switches of an
 * IMyBorderSkinInfoProvider. CreateInfo checks the disabled state first, then focused, then hover.
 * It uses the normal element when no state applies, when that state's name is empty, or when the
 * provider turned that state off.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

public class MySkinTextBorderPainter : SkinTextBorderPainter
{
    private readonly IMyBorderSkinInfoProvider? _skinInfoProvider;
    private readonly MyBorderSkinInfo _skinInfo;

    public MySkinTextBorderPainter(ISkinProvider provider, IMyBorderSkinInfoProvider skinInfoProvider)
        : base(provider)
    {
        _skinInfoProvider = skinInfoProvider;
        // With a null provider the info is a fresh empty one and every Want check is false, so
        // only the normal name, null here, is looked up.
        _skinInfo = _skinInfoProvider?.BorderSkinInfo ?? new MyBorderSkinInfo();
    }

    protected override SkinElementInfo CreateInfo(ObjectInfoArgs e)
    {
        // Disabled takes priority: for State Disabled|Hot with all switches on, this branch wins.
        // Because focus and hover also exclude Disabled, a disabled edit whose disabled switch is
        // off falls through to the normal element.
        if (isDisabled(e) && !string.IsNullOrEmpty(_skinInfo.SkinElementNameDisabled))
        {
            return new SkinElementInfo(CommonSkins.GetSkin(Provider)[_skinInfo.SkinElementNameDisabled]);
        }

        if (isFocused(e) && !string.IsNullOrEmpty(_skinInfo.SkinElementNameFocused))
        {
            return new SkinElementInfo(CommonSkins.GetSkin(Provider)[_skinInfo.SkinElementNameFocused]);
        }

        if (isHover(e) && !string.IsNullOrEmpty(_skinInfo.SkinElementNameHover))
        {
            return new SkinElementInfo(CommonSkins.GetSkin(Provider)[_skinInfo.SkinElementNameHover]);
        }

        return new SkinElementInfo(CommonSkins.GetSkin(Provider)[_skinInfo.SkinElementNameNormal]);
    }

    private bool isDisabled(ObjectInfoArgs e)
    {
        return e.State.HasFlag(ObjectState.Disabled)
            && _skinInfoProvider?.WantDisabledBorder == true;
    }

    private bool isFocused(ObjectInfoArgs e)
    {
        // The Selected flag is what counts as focus here.
        return e.State.HasFlag(ObjectState.Selected)
            && !e.State.HasFlag(ObjectState.Disabled)
            && _skinInfoProvider?.WantFocusBorder == true;
    }

    private bool isHover(ObjectInfoArgs e)
    {
        return e.State.HasFlag(ObjectState.Hot)
            && !e.State.HasFlag(ObjectState.Disabled)
            && _skinInfoProvider?.WantHoverBorder == true;
    }
}
