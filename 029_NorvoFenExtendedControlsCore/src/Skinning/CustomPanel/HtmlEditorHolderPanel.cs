/*
 * Hosts an HTML editor designer in a panel whose colors come from the current skin. The
 * constructor and OnCreateControl push the skin colors and font into the base control, and the
 * hidden BackColor and ForeColor properties replace any assigned value with the skin color.
 * ShowBorder turns a one-pixel padding on or off. After creation a FocusAndHoverBorderEnabler is
 * attached, and ISetBackColor.DoSetBackColor writes a caller-supplied color straight to the base,
 * but only while the border is shown.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

/// <summary>
/// A consistent panel for holding the designer of an HTML editor.
/// </summary>
public class HtmlEditorHolderPanel : Panel, ISupportInitialize, ISetBackColor
{

    #region Public Members

    protected override Padding DefaultMargin
    {
        get
        {
            return new Padding(0, 0, 0, 0);
        }
    }

    protected override Padding DefaultPadding
    {
        get
        {
            return new Padding(0, 0, 0, 0);
        }
    }
    /// <summary>
    /// Creates a new instance.
    /// </summary>
    public HtmlEditorHolderPanel()
    {
        // In the designer the skin manager is not consulted, so the base keeps its default colors.
        if (DesignModeHelper.IsDesignMode == false)
        {
            base.ForeColor = HtmlEditorHolderPanel.myForeColor;
            base.BackColor = HtmlEditorHolderPanel.myBackColor;
        }
    }

    /// <summary>
    /// Read from the skin on every access rather than cached, so a later skin switch shows up the
    /// next time a color is assigned.
    /// </summary>
    private static Color myForeColor
    {
        get
        {
            return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.GrayedTextColor;
        }
    }

    private static Color myBackColor
    {
        get
        {
            return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogInputElementBackgroundColor;
        }
    }

    /// <summary>
    /// Returns or defines whether the border should be painted.
    /// </summary>
    [DefaultValue(true)]
    public bool ShowBorder
    {
        get
        {
            return this._showBorder;
        }
        set
        {
            this._showBorder = value;
            // Padding of 1 insets children by one pixel on each side, while Padding.Empty lets
            // them reach the edge.
            this.Padding = (value ? new Padding(1) : Padding.Empty);
        }
    }

    /// <summary>
    /// Hides the border.
    /// </summary>
    public void HideBorder()
    {
        this.ShowBorder = false;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Color BackColor
    {
        get
        {
            return HtmlEditorHolderPanel.myBackColor;
        }
        // The assigned value is discarded and the skin color is written instead. Because this
        // hides the base property rather than overriding it, code holding a Control reference
        // still reaches the base setter.
        set
        {
            base.BackColor = HtmlEditorHolderPanel.myBackColor;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Color ForeColor
    {
        get
        {
            return HtmlEditorHolderPanel.myForeColor;
        }
        set
        {
            base.ForeColor = HtmlEditorHolderPanel.myForeColor;
        }
    }

    /// <inheritdoc />
    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        this.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        this.BackColor = HtmlEditorHolderPanel.myBackColor;
        // Re-running the setter brings Padding in line with the field. The field starts true, but
        // Padding starts at the zero DefaultPadding until the setter first runs.
        this.ShowBorder = this._showBorder;

        this._enabler.Attach(this, true, false);
    }

    /// <summary>
    /// Returns or defines whether this window control is the form's main content pane.
    /// This affects the background color.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsFormMainWindow { get; set; }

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

    /// <summary>
    /// Explicit implementation, so it can only be called through an ISetBackColor reference. It
    /// bypasses the hiding BackColor and is ignored while ShowBorder is false.
    /// </summary>
    void ISetBackColor.DoSetBackColor(Color c)
    {
        if (this._showBorder)
        {
            base.BackColor = c;
        }
    }

    #region Private Fields

    private bool _showBorder = true;
    private readonly FocusAndHoverBorderEnabler _enabler = new FocusAndHoverBorderEnabler();

    #endregion
}
