/*
 * Provides paired pause and unpause calls, each returning without any effect.
 */
namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;

public sealed class EventsPausingController
{
    public void PauseEvents()
    {

    }

    public void UnpauseEvents()
    {

    }
}
