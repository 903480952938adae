/*
 * Wraps the designer-built wizard footer, which holds Previous, Next, Finish and Cancel buttons in
 * a table panel, and exposes those buttons to the hosting wizard. Its height is pinned by
 * overriding MinimumSize and MaximumSize to the same DPI-scaled value taken from the current skin,
 * so layout cannot stretch or shrink it vertically. Whether the Finish button's column is shown
 * depends on WantShowFinishButton, whose setter reapplies that column's visibility each time it is
 * assigned.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;

public partial class MyWizardFooterPanelControl : MyUserControl
{
public MyWizardFooterPanelControl()
    {
        InitializeComponent();

        // Outside design mode, assigning the property to itself runs its setter, so the Finish
        // column is hidden to match the field's default of false before any caller sets it.
        if (!DesignModeHelper.IsDesignMode)
        {
            WantShowFinishButton = WantShowFinishButton;
        }
    }


    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        // Both getters ignore the stored base value and return desiredHeight, so minimum and
        // maximum height are always equal, and width may range from 0 to 16384.
        get => new(0, desiredHeight);
        set => base.MinimumSize = value;
    }
        
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        get => new(16384, desiredHeight);
        set => base.MaximumSize = value;
    }

    // New Enhancement, wenn man nicht möchte, dass man eine Finish Methode gibt,
    // wenn der Next Button der letzte ist.
    private bool _wantShowFinishButton;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool WantShowFinishButton
    {
        get => _wantShowFinishButton;
        set
        {
            // The field is stored before repositionButtons reads it, and assigning the same value
            // again still reapplies the visibility.
            _wantShowFinishButton = value;
            repositionButtons();
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MyWizardFooterPanelSimpleButton PreviousButton => buttonPrevious;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MyWizardFooterPanelSimpleButton NextButton => buttonNext;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MyWizardFooterPanelSimpleButton FinishButton => buttonFinish;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MyWizardFooterPanelSimpleButton CancelButton => buttonCancel;

    private void repositionButtons()
    {
        FinishButton.SetParentTablePanelColumnVisibility(_wantShowFinishButton, true);
    }

    #region HighDPI 

    private const int addForHighDpiOnly = 5;

    /// <summary>
    /// This is recomputed on every read from the current skin's X01 height and scaled for this
    /// control's DPI, with addForHighDpiOnly passed as the helper's third argument.
    /// </summary>
    private int desiredHeight => HighDpiFormCalculationHelper.CalculateDpiAwareSize(this,
        ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X01.Height,
        addForHighDpiOnly);

    #endregion
}
