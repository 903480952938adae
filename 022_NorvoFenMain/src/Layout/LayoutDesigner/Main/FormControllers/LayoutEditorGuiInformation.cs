/*
 * Holds references to the layout designer form and the controls it contains, so that controllers
 * such as the preview controller can reach the progress overlay and the preview browser without
 * knowing the form's layout. Every property starts as null-forgiven null and must be set before
 * use.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Frontend;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormPreviewBrowser;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;

internal sealed class LayoutEditorGuiInformation
{
    public LayoutDesignerMainForm OwningForm { get; set; } = null!;

    public LayoutConfigurationInformation ConfigurationInformation { get; set; } = null!;

    public MySimpleSplitContainerControl PreviewSplitContainer { get; set; } = null!;
    /// <summary>
    /// The same editor, once as its concrete type and once through its interface.
    /// </summary>
    public FullEditor FullEditorTyped { get; set; } = null!;
    public ILayoutEditor FullEditor { get; set; } = null!;

    public LayoutDesignerHeaderExpandCollapseWithVariantsPanel VariantsAndExpandCollapsePanel { get; set; } = null!;
    public CombinedLargeLayoutSelectionControl LayoutSelectControl { get; set; } = null!;
    public LayoutDesignerVariantHorizontalSelectionControl VariantSelectControl { get; set; } = null!;
    public MyPopupMenu VariantsRightClickPopupMenu { get; set; } = null!;
    public LayoutExpandCollapseHyperLink ExpandCollapseHyperLink { get; set; } = null!;
    public LayoutShowHideOldLayoutsHyperLink ShowHideOldLayoutsHyperLink { get; set; } = null!;

    /// <summary>
    /// The preview controller moves this control onto the form and shows or hides it over the
    /// browser.
    /// </summary>
    public Control ProgressControl { get; set; } = null!;
    public PreviewBrowserInstanceInformation BrowserInfo { get; set; } = null!;
}
