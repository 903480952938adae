/*
 * Image list view user control whose back colour, outside the designer, is the skin's thin border
 * colour. Its one-pixel padding lets that colour show as a frame around the list.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomImageList;

public partial class MyImageListViewControl : DevExpressXtraUserControlBase
{
    public MyImageListViewControl()
    {
        InitializeComponent();

        if (!DesignModeHelper.IsDesignMode)
        {
            BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormElementThinBorderColor;
        }
    }
}
