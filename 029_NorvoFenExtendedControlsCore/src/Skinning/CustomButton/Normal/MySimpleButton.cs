using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;

/// <summary>
/// The dialog push button: skin dialog button font, upper-case caption by default, image and
/// caption offsets and its own focus rectangle (drawn by <see cref="MySimpleButtonSkinEditorPainter"/>).
/// </summary>
[Designer(typeof(MyButtonCustomerDesigner))]
public class MySimpleButton : SimpleButton, IMyButtonOffsetsProvider
{
    /// <summary>
    /// Margin shared by all skinned buttons, so buttons of every kind line up in a layout.
    /// </summary>
    public static Padding ButtonDefaultMargin => new Padding(3);

    /// <summary>
    /// Upper-cases a caption in the current culture; null and blank captions come back unchanged.
    /// </summary>
    public static string MakeUpperIntelligent(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return text;
        }

        return text.ToUpper(CultureInfo.CurrentCulture);
    }

    protected override Padding DefaultMargin => ButtonDefaultMargin;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Point InternalImageOffset { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Point InternalCaptionOffset { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool WantDrawFocusRectangle { get; set; }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UpperCase { get; set; } = true;

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        WantDrawFocusRectangle = true;
        Appearance.Font = ProducerSkinManager.Instance.Common.DialogButtonFont;
    }

    protected override BaseStyleControlViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode)
            return base.CreateViewInfo();
        return new MySimpleButtonViewInfo(this);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text
    {
        // Reads are upper-cased while UpperCase is on; the stored text keeps its casing.
        get => !UpperCase ? base.Text : MakeUpperIntelligent(base.Text);
        set => base.Text = value;
    }
}
