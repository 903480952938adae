/*
 * Gives a DevExpress panel a zero default margin and, once the control is created, sets the skin
 * manager's dialog font on its view info appearance.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListView;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using DevExpress.XtraEditors;
using DevExpress.Utils.Layout;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

/// <summary>
/// A predefined DevExpress control which customizes the panel.
/// </summary>
public class MyPanelControl : PanelControl
{

    /// <summary>
    /// With a zero margin the panel sits flush against its neighbours in a layout unless a margin
    /// is set explicitly.
    /// </summary>
    protected override Padding DefaultMargin
    {
        get
        {
            return new Padding(0, 0, 0, 0);
        }
    }

    /// <inheritdoc />
    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        this.ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }
}
