/*
 * Makes the website variant selection strip paint with the layout designer's variant-area
 * background from the current skin.
 */
using System.ComponentModel;
using System.Drawing;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.VariantSelectionBase;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner
{
    public class LayoutDesignerVariantHorizontalSelectionControl : NewWebsiteVariantHorizontalSelectionControl
    {
        /// <summary>
        /// The base class reads this when it paints. Because the value is read on each access, it
        /// follows the current skin.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override Color MyBackgroundColor => ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.VariantsAreaBackgroundColor;
    }
}
