using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

/// <summary>
/// Hyperlink editor that sizes its width to its text (and image), so links sit tight beside
/// other controls; derived links reserve extra room through <see cref="GetAddToWidth"/>.
/// </summary>
public class AutoWidthHyperLinkEdit : HyperLinkEdit
{
    static AutoWidthHyperLinkEdit()
    {
        RepositoryItemAutoWidthHyperLinkEdit.Register();
    }

    public override string EditorTypeName => RepositoryItemAutoWidthHyperLinkEdit.EditorName;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemAutoWidthHyperLinkEdit Properties => (RepositoryItemAutoWidthHyperLinkEdit)base.Properties;

    /// <summary>
    /// While true, every change of text, font or size fits the width to the content again.
    /// </summary>
    [DefaultValue(true)]
    public bool AllowAutoWidth
    {
        get => _allowAutoWidth;
        set
        {
            _allowAutoWidth = value;
            updateWidth();
        }
    }

    /// <summary>
    /// Extra width beyond text and image; the base reserves nothing.
    /// </summary>
    protected virtual int GetAddToWidth(int currentWidth)
    {
        return 0;
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        updateWidth();
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        updateWidth();
    }

    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        updateWidth();
    }

    private void updateWidth()
    {
        if (!_allowAutoWidth || _isUpdatingWidth)
        {
            return;
        }

        _isUpdatingWidth = true;
        try
        {
            var font = Properties.Appearance.Options.UseFont ? Properties.Appearance.Font : Font;
            var textWidth = TextRenderer.MeasureText(Text ?? string.Empty, font ?? Font).Width;
            var image = Properties.Image;
            var imageWidth = image != null ? image.Width + ImageIndent : 0;
            var width = textWidth + imageWidth + Padding.Horizontal + 2 * AutoWidthHyperLinkEditViewInfo.MyTextSideIndent;
            Width = width + GetAddToWidth(width);
        }
        finally
        {
            _isUpdatingWidth = false;
        }
    }

    /// <summary>Gap between image and text, as AutoWidthHyperLinkEditViewInfo.HorzImageIndent.</summary>
    private const int ImageIndent = 4;

    private bool _allowAutoWidth = true;
    private bool _isUpdatingWidth;
}
