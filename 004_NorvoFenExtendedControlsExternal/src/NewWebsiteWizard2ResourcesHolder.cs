/*
 * Provides the second website wizard's light-theme art to NewWebsiteWizard2ResourcesHolderBase,
 * mixing SvgImage icons with bitmap Images from NewWebsiteWizard2Resources. The Image properties
 * cache the finished object in an annotated field on first read. The SvgImage properties cache
 * only the raw bytes in _s1 to _s5 and apply the SvgImage conversion on every read, so the cost
 * and result of that conversion recur each time a caller asks.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using DevExpress.Utils.Svg;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders
{
    public sealed class NewWebsiteWizard2ResourcesHolder : NewWebsiteWizard2ResourcesHolderBase
    {
        /// <summary>
        /// These are byte caches for the SVG icons, paired out of declaration order: _s1
        /// ArrowClosed, _s2 ArrowOpen, _s3 ButtonEye, _s4 InfoIcon, _s5 FilterGlass.
        /// </summary>
        private byte[] _s1;
        private byte[] _s2;
        private byte[] _s3;
        private byte[] _s4;
        private byte[] _s5;

        public override SvgImage ArrowClosed => (SvgImage)(_s1 ??= NewWebsiteWizard2Resources.svg_newwebsitewizard_arrow_closed);
        
        public override SvgImage ArrowOpen => (SvgImage)(_s2 ??= NewWebsiteWizard2Resources.svg_newwebsitewizard_arrow_open);

        public override SvgImage InfoIcon => (SvgImage)(_s4 ??= NewWebsiteWizard2Resources.svg_icon_info);

        [AllowNull, MaybeNull]
        private Image _shadowAroundScreenshot;
        public override Image ShadowAroundScreenshot => _shadowAroundScreenshot ??= NewWebsiteWizard2Resources.layout_browser;

        [AllowNull, MaybeNull]
        private Image _selectionFrame;
        public override Image SelectionFrame => _selectionFrame ??= NewWebsiteWizard2Resources.layout_selected;

        [AllowNull, MaybeNull]
        private Image _badgeExpress;
        public override Image BadgeExpress => _badgeExpress ??= NewWebsiteWizard2Resources.layout_badge_express;

        [AllowNull, MaybeNull]
        private Image _badgeBusiness;
        public override Image BadgeBusiness => _badgeBusiness ??= NewWebsiteWizard2Resources.layout_badge;

        [AllowNull, MaybeNull]
        private Image _layoutOverlay;
        public override Image LayoutOverlay => _layoutOverlay ??= NewWebsiteWizard2Resources.layout_overlay;

        /// <summary>
        /// This uses _s3 although it is declared after InfoIcon, which uses _s4.
        /// </summary>
        public override SvgImage ButtonEye => (SvgImage)(_s3 ??= NewWebsiteWizard2Resources.svg_eye);

        [AllowNull, MaybeNull]
        private Image _genericButton;
        public override Image GenericButton => _genericButton ??= NewWebsiteWizard2Resources.generic_button;

        public override SvgImage FilterGlass => (SvgImage)(_s5 ??= NewWebsiteWizard2Resources.svg_filterglass);
    }
}
