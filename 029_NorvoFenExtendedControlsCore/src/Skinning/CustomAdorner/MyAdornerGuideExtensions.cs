/*
 * Copies the current skin's adorner colors onto DevExpress adorner objects; MyAdornerUIManager
 * calls both overloads while building its guides.
 */
using System;
using DevExpress.Utils.VisualEffects;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomAdorner
{
    public static class MyAdornerGuideExtensions
    {
        public static void SetColorsAndStuff(this Guide guide)
        {
            if (guide == null)
            {
                throw new ArgumentNullException(nameof(guide));
            }

            // The color is read at call time, so guides configured earlier keep the color they got
            // then.
            MyAdornerAppearanceInfos infos = ProducerSkinManager.Instance.CurrentSkin.AdornerAppearanceInfos;
            guide.Properties.FlyoutBorderColor = infos.FlyoutBorderColor;
        }

        public static void SetColorsAndStuff(this AdornerUIManager mgr)
        {
        }
    }
}
