/*
 * Shows a uni-colour header panel for the layout designer, whose background is always the skin's
 * variant-area colour and whose text is cleared.
 */
using System.ComponentModel;
using System.Drawing;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner
{
    public class LayoutDesignerHeaderPanel : CustomUniColorPanel
    {
        public LayoutDesignerHeaderPanel()
        {
            // In design mode the skin is not read.
            if (!DesignModeHelper.IsDesignMode) {
                BackColor = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.VariantsAreaBackgroundColor;
            }
            Text = string.Empty;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            // Both accessors ignore any assigned colour, so the panel always follows the current
            // skin.
            get => ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.VariantsAreaBackgroundColor;
            set => base.BackColor = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.VariantsAreaBackgroundColor;
        }
    }
}
