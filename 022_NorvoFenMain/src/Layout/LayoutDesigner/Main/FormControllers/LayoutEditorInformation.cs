/*
 * Collects the shared state of one layout editing session: the web project and its original, the
 * editing context with working copies of the layout and variant, the cooperating controllers, the
 * GUI references and a closing check. It exposes the current project, layout and variant through
 * IColorSchemeEnvironment, reading them from the editing context so they always reflect the
 * current working copies.
 */
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.ColorSelection.Environment;
using NorvoFen.Main.ColorSelection.PresetsSync;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormPreviewBrowser;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;
using NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;

internal sealed class LayoutEditorInformation : IColorSchemeEnvironment
{
    public WebProject WebProject { get; set; } = null!;
    public WebProject WebProjectOriginal { get; set; } = null!;

    public bool InitiallyExpandLayoutSelection { get; set; }

    public LayoutEditingTemporaryContext EditingContext { get; set; } = null!;
    public ModificationController ModificationController { get; set; } = null!;
    public EventsPausingController EventsPausingController { get; set; } = null!;
    public LayoutDesignerPreviewController PreviewController { get; set; } = null!;
    public LayoutDesignerEditorController EditorController { get; set; } = null!;
    public LayoutDesignerLayoutAndVariantSelectController SelectController { get; set; } = null!;
    public LayoutFileChangesNotificationController ChangesNotificationController { get; set; } = null!;

    public StateMachineController StateMachine { get; set; } = null!;

    public LayoutEditorGuiInformation GuiInfo { get; set; } = null!;
    /// <summary>
    /// When null, the preview controller treats the editor as not closing.
    /// </summary>
    public Func<bool>? IsClosing { get; set; }
    public IPersistentPairStorage WebFontUsageStorage { get; set; } = null!;

    WebProject? IColorSchemeEnvironment.WebProject => WebProject;
    /// <summary>
    /// Returns null if the editing context or its layout working copy is not set.
    /// </summary>
    NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout? IColorSchemeEnvironment.Layout => EditingContext?.WorkingCopyOfLayout?.Value;
    LayoutVariant? IColorSchemeEnvironment.Variant => EditingContext?.WorkingCopyOfVariant?.Value;
    /// <summary>
    /// Forwards to the editing context; the null-forgiving operator hides that this returns null
    /// when no context is set.
    /// </summary>
    public ScopedTemplateContentReadController ReadController => EditingContext?.ReadController!;
}
