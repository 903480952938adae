/*
 * Holds the web project, layout, variant and a flag for expanding the layout selection as plain
 * settable properties, with no logic of its own.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Form;

public sealed class LayoutDesignerMainFormInformation
{
    public WebProject WebProject { get; set; }

    public RuntimeBusinessLogic.Layouts.Core.Layout Layout { get; set; }

    public LayoutVariant Variant { get; set; }

    public bool InitiallyExpandLayoutSelection { get; set; }
}
