/*
 * Services an edit control's owner provides: the used-colors scheme, adding a color given
 * maxColors, a ModificationController, and ensuring that an editable variant working copy exists
 * and is selected.
 */
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;

public interface ISimpleEditControlOwner
{
    IColorScheme GetUsedColors();
    void AddColorToUsedColors(System.Drawing.Color color, int maxColors);
    ModificationController ModificationController { get; }
    void EnsureEditableVariantWorkingCopyAndSelected();
}
