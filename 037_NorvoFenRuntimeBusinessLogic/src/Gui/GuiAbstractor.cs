using NorvoFen.CommonInterfaces;

namespace NorvoFen.RuntimeBusinessLogic.Gui;

/// <summary>
/// The hook through which the core reaches the user interface of the program that runs it: the
/// program sets the services and the log target for a run and clears them after it (null while
/// none is set).
/// </summary>
public sealed class GuiAbstractor
{
    public static GuiAbstractor Current { get; } = new GuiAbstractor();

    private GuiAbstractor()
    {
    }

    public IGuiServices? Services { get; set; }

    public ILogTarget? LogTarget { get; set; }
}
