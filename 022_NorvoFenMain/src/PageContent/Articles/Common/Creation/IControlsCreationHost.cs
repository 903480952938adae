/*
 * Host services for creating article controls: whether labels are hidden, remembering non-visual
 * articles, showing info text with a nullable color mode, and the drop-down button.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.Main.PageContent.Articles.NonVisuals;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation;

public interface IControlsCreationHost
{
    bool WantHideLabels { get; }

    void RememberNonVisualArticle(NonVisualArticleBase item);

    void ShowInfoText(string infoText);
    MySimpleSvgPictureColorMode? InfoTextColorMode { get; }

    MyDropDownButton DropDownButton { get; }
}
