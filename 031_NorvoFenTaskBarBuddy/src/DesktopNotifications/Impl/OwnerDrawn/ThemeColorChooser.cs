using System.Drawing;
using Microsoft.Win32;

namespace NorvoFen.TaskBarBuddy.DesktopNotifications.Impl.OwnerDrawn {
    /// <summary>
    /// The colours of the notifications: light when Windows is set to its light theme, else dark (the
    /// designer's background).
    /// </summary>
    internal static class ThemeColorChooser {
        private sealed class DarkColors : IThemeColors {
            public Color FormBorderColor => Color.FromArgb(80, 82, 86);
            public Color FormBgColor => Color.FromArgb(60, 62, 66);
            public Color CaptionColor => Color.FromArgb(180, 180, 180);
            public Color TitleColor => Color.White;
            public Color BodyColor => Color.FromArgb(230, 230, 230);
            public Color FooterColor => Color.FromArgb(160, 160, 160);
            public Image CloseHover => OwnerDrawnResourcesHolder.DarkCloseHover;
            public Image CloseNormal => OwnerDrawnResourcesHolder.DarkCloseNormal;
        }

        private sealed class LightColors : IThemeColors {
            public Color FormBorderColor => Color.FromArgb(200, 200, 200);
            public Color FormBgColor => Color.FromArgb(242, 242, 242);
            public Color CaptionColor => Color.FromArgb(90, 90, 90);
            public Color TitleColor => Color.Black;
            public Color BodyColor => Color.FromArgb(30, 30, 30);
            public Color FooterColor => Color.FromArgb(110, 110, 110);
            public Image CloseHover => OwnerDrawnResourcesHolder.LightCloseHover;
            public Image CloseNormal => OwnerDrawnResourcesHolder.LightCloseNormal;
        }

        public static IThemeColors GetColors() {
            try {
                using var key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize");
                if (key?.GetValue("SystemUsesLightTheme") is int light && light != 0) {
                    return new LightColors();
                }
            } catch (System.Exception) {
                // No registry (or no access): dark.
            }
            return new DarkColors();
        }
    }
}
