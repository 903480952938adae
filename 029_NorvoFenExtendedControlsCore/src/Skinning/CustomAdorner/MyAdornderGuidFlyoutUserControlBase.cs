/*
 * Base for flyout content; MyAdornerUIManager sets Manager each time it hands the control out, so
 * the content can navigate the guides.
 */
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomAdorner
{
    public class MyAdornderGuidFlyoutUserControlBase : DevExpressXtraUserControlBase
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyAdornerUIManager Manager { get; internal set; }
    }
}
