using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.TaskBarBuddy.DesktopNotifications.Impl.OwnerDrawn {
    /// <summary>
    /// Sizes, distances and fonts of an owner-drawn notification, scaled to the DPI of the form they are
    /// made for (96 DPI = factor 1).
    /// </summary>
    internal sealed class Dimensions {
        private readonly float m_Factor;

        public Dimensions(Control form) {
            using var g = form.CreateGraphics();
            m_Factor = g.DpiX > 0 ? g.DpiX / 96f : 1f;

            MainPadding = scale(new Padding(16, 12, 16, 12));
            ClosePadding = scale(new Padding(0, 10, 10, 0));
            FormOuterPadding = scale(new Padding(0, 8, 12, 12));

            CaptionFont = new Font(SystemFonts.MessageBoxFont.FontFamily, 8.25f, FontStyle.Regular);
            TitleFont = new Font(SystemFonts.MessageBoxFont.FontFamily, 11f, FontStyle.Bold);
            TitleFontUnderline = new Font(TitleFont, FontStyle.Bold | FontStyle.Underline);
            BodyFont = new Font(SystemFonts.MessageBoxFont.FontFamily, 9f, FontStyle.Regular);
            BodyFontUnderline = new Font(BodyFont, FontStyle.Underline);
            FooterFont = new Font(SystemFonts.MessageBoxFont.FontFamily, 8.25f, FontStyle.Regular);
        }

        public int ScaleIt(int value) => (int)Math.Round(value * m_Factor);

        private Padding scale(Padding p) => new(ScaleIt(p.Left), ScaleIt(p.Top), ScaleIt(p.Right), ScaleIt(p.Bottom));

        public Padding MainPadding { get; }
        public Padding ClosePadding { get; }
        public Padding FormOuterPadding { get; }

        public int FormBorderWidth => Math.Max(1, ScaleIt(1));
        public int CloseHitTestDeltaAdd => ScaleIt(4);
        public int LogoImageWidth => ScaleIt(16);
        public int AdditionalDistanceTopYCaptionText => ScaleIt(1);
        public int DistanceXLogoImageToCaptionText => ScaleIt(8);
        public int DistanceXCaptionTextToCloseButton => ScaleIt(8);
        public int DistanceYAfterCaption => ScaleIt(10);
        public int DistanceYAfterImage => ScaleIt(8);
        public int DistanceYAfterTitle => ScaleIt(4);
        public int DistanceYAfterBodyText => ScaleIt(8);

        /// <summary>
        /// The caption beside the logo: the program's title.
        /// </summary>
        public string NorvoFenCaptionText => NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle;

        public Font CaptionFont { get; }
        public Font TitleFont { get; }
        public Font TitleFontUnderline { get; }
        public Font BodyFont { get; }
        public Font BodyFontUnderline { get; }
        public Font FooterFont { get; }
    }
}
