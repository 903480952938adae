namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

/// <summary>
/// An editor that names the skin elements of its border (normal, hover, focused, disabled); its
/// view info hands them to <see cref="MySkinTextBorderPainter"/>.
/// </summary>
public interface IMyBorderSkinInfoProvider
{
    MyBorderSkinInfo BorderSkinInfo { get; }

    /// <summary>Whether the hover element is drawn while the mouse is over the editor.</summary>
    bool WantHoverBorder { get; }

    /// <summary>Whether the focused element is drawn while the editor has the focus.</summary>
    bool WantFocusBorder { get; }

    /// <summary>Whether the disabled element is drawn while the editor is disabled.</summary>
    bool WantDisabledBorder { get; }
}
