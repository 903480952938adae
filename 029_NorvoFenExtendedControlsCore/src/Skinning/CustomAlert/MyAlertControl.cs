/*
 * Alert control whose caption, text and link appearances come from the current skin. The
 * constructor applies the non-hot-tracked setup. ConfigureForHotTracked reapplies that setup, then
 * switches on hot tracking with link-colored body text. Popups are created as MyAlertForm at full
 * opacity, and skin lookups are skipped in design mode.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Alerter;
using System.Drawing;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomAlert
{
    // ReSharper disable once InconsistentNaming
    public class MyAlertControl : AlertControl
    {
        public MyAlertControl()
        {
            ConfigureForNonHotTracked();
        }

        public void ConfigureForNonHotTracked()
        {
            // Hot tracking is turned off even in design mode; only the skin-dependent appearance
            // is guarded.
            AllowHotTrack = false;
            if (!DesignModeHelper.IsDesignMode)
            {
                AppearanceHotTrackedText.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AlertWindowLinkColor;
                // The underlined font is built once from the dialog font and cached, so repeated
                // configuring reuses the same Font object.
                AppearanceHotTrackedText.Font = underlineFont;
                AppearanceHotTrackedText.Options.UseForeColor = true;
                AppearanceHotTrackedText.Options.UseFont = true;
                AppearanceCaption.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
                AppearanceCaption.Font = ProducerSkinManager.Instance.Common.DialogNormalControlBoldFont;
                AppearanceCaption.Options.UseForeColor = true;
                AppearanceCaption.Options.UseFont = true;
                AppearanceText.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
                AppearanceText.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
                AppearanceText.Options.UseForeColor = true;
                AppearanceText.Options.UseFont = true;
            }
        }

        public void ConfigureForHotTracked()
        {
            // Running the non-hot-tracked setup first resets AppearanceText, so switching back and
            // forth between the two methods starts from the same baseline each time.
            ConfigureForNonHotTracked();
            AllowHotTrack = true;
            if (!DesignModeHelper.IsDesignMode)
            {
                AppearanceText.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AlertWindowLinkColor;
            }
        }

        private Font _underlineFont;
        private Font underlineFont => _underlineFont ?? (_underlineFont = new Font(ProducerSkinManager.Instance.Common.DialogNormalControlFont, FontStyle.Underline));

        protected override AlertForm CreateAlertForm(Point location, AlertControl control, AlertInfo info)
        {
            return new MyAlertForm(location, control, info) { OpacityLevel = 1f };
        }
    }
}
