/*
 * Supplies the main form's light-theme graphics from the generated MainFormResources class by
 * overriding the members of MainFormResourcesHolderBase. Each SVG property converts its resource
 * to SvgImage on first read and keeps the result in its backing field, so later reads return that
 * cached object. The CSS string is not cached and is read from the resource class on each access.
 */
using System.Diagnostics.CodeAnalysis;
using DevExpress.Utils.Svg;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders
{
    public sealed class MainFormResourcesHolder : MainFormResourcesHolderBase
    {
        [AllowNull, MaybeNull] private SvgImage _switchOffSvg;
        /// <summary>
        /// If the conversion yields null, the field stays null and the next read tries again.
        /// </summary>
        public override SvgImage SwitchOffSvg => _switchOffSvg ??= (SvgImage)MainFormResources.switch_off;

        [AllowNull, MaybeNull] private SvgImage _switchOnSvg;
        public override SvgImage SwitchOnSvg => _switchOnSvg ??= (SvgImage)MainFormResources.switch_on;

        [AllowNull, MaybeNull] private SvgImage _popupMenuSubmenuArrowRight;
        public override SvgImage PopupMenuSubmenuArrowRight => _popupMenuSubmenuArrowRight ??= (SvgImage)MainFormResources.small_right;

        [AllowNull, MaybeNull] private SvgImage _headlineGearNone;
        public override SvgImage HeadlineGearNone => _headlineGearNone ??= (SvgImage)MainFormResources.headline_gear_none;

        [AllowNull, MaybeNull] private SvgImage _headlineGearDown;
        public override SvgImage HeadlineGearDown => _headlineGearDown ??= (SvgImage)MainFormResources.headline_gear_down;

        [AllowNull, MaybeNull] private SvgImage _localToolbarDropDownButtonArrow;
        public override SvgImage LocalToolbarDropDownButtonArrow => _localToolbarDropDownButtonArrow ??= (SvgImage)MainFormResources.small_down;

        public override string InternalPreviewStylesCss => MainFormResources.InternalPreviewStylesCss;
    }
}
