/*
 * A plain WinForms panel that takes the skin's dialog background color in its constructor and,
 * when created, drops its border and takes the skin's dialog font. BeginInit and EndInit do
 * nothing.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using System.ComponentModel;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

/// <summary>
/// Custom borderless panel with automatic appearance adjustment to the dialog.
/// </summary>
public class MyPureBorderlessPanelControl : Panel, ISupportInitialize
{

    #region Public Members
    /// <summary>
    /// Creates a new instance.
    /// </summary>
    public MyPureBorderlessPanelControl()
    {
        // There is no design-mode check here, so the skin manager is read even in the designer.
        this.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
    }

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
        // Border and font are set after base creation, which replaces values assigned earlier,
        // such as in InitializeComponent.
        base.OnCreateControl();

        // border style:
        this.BorderStyle = BorderStyle.None;

        // font:
        this.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }

    #endregion

    #region ISupportInitialize Members

    /// <inheritdoc />
    public void BeginInit()
    {
    }

    /// <inheritdoc />
    public void EndInit()
    {
    }

    #endregion
}
