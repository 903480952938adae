/*
 * Caches the popup's image resources: the logo, and dark and light close buttons in normal and
 * hover states.
 */
using System.Drawing;

namespace NorvoFen.TaskBarBuddy.DesktopNotifications.Impl.OwnerDrawn {
    internal static class OwnerDrawnResourcesHolder {
        /// <summary>
        /// Each field is filled from OwnerDrawnResources on first access and reused after that.
        /// </summary>
        private static Image _i1, _i2, _i3, _i4, _i5;

        public static Image InformationNorvoFenLogoImage => _i1 ??= OwnerDrawnResources.norvofen_icon_32;
        public static Image DarkCloseHover => _i2 ??= OwnerDrawnResources.dark_x_hover;
        public static Image DarkCloseNormal => _i3 ??= OwnerDrawnResources.dark_x_normal;
        public static Image LightCloseHover => _i4 ??= OwnerDrawnResources.light_x_hover;
        public static Image LightCloseNormal => _i5 ??= OwnerDrawnResources.light_x_normal;
    }
}
