/*
 * Link label that takes its font from the shared skin configuration at construction, except in the
 * designer, where the default font stays.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit
{
    public class MyTransparentHyperLinkEdit : HitTestTransparentLinkLabel
    {
        #region CONSTRUCTOR
        public MyTransparentHyperLinkEdit()
        {
            if(DesignModeHelper.IsDesignMode == false)
            {
                Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            }
        }
        #endregion
    }
}
