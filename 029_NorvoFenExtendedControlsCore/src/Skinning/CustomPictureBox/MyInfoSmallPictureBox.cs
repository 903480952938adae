/*
 * Shows a small icon from the current skin with a hand cursor. At runtime the icon takes the
 * skin's icon color. Once the control is created, it can get its own tooltip.
 */
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

public class MyInfoSmallPictureBox : MySkinnedPictureBox
{
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool EnableOwnToolTip { get; set; }

    private MyToolTipController _toolTipController;

    public MyInfoSmallPictureBox()
    {
        SizeMode = PictureBoxSizeMode.AutoSize;
        Cursor = Cursors.Hand;
        
        // The skin icon color is applied only at runtime. The image itself comes from the current
        // skin in both modes.
        if (!DesignModeHelper.IsDesignMode)
            ImageColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.IconNormalColor;
        
        Image = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X05;
        EnableOwnToolTip = true;
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        // ToolTipText is read only here, so changing it after creation leaves the tooltip as it
        // is. A null or empty value falls back to a fixed default text.
        if (!DesignModeHelper.IsDesignMode && EnableOwnToolTip)
        {
            _toolTipController = new();
            _toolTipController.SetToolTip(this, string.IsNullOrEmpty(ToolTipText) ? "Ausführliche Informationen anzeigen" : ToolTipText);
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ToolTipText { get; set; }
}
