/*
 * Concrete layout-editor state machine that keeps the editor information passed to Initialize,
 * alongside the inherited state and events.
 */
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine;

internal sealed class StateMachineController:StateMachineControllerBase
{
    private LayoutEditorInformation? _information;

    public void Initialize(LayoutEditorInformation information)
    {
        _information=information;
    }
}
