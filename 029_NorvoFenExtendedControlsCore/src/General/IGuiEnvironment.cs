/*
 * Supplies the icon for dialogs and a way to hide the splash screen.
 */
namespace NorvoFen.ExtendedControls.Core.General;

public interface IGuiEnvironment
{
    Icon GetIconForDialogs();

    void HideSplash();
}
