/*
 * Result type that holds no data; each wizard model creates one instance.
 */
namespace NorvoFen.Main.MainMaui.Components.Program.LicensingWizard;

public sealed class LicensingWizardComponentResult
{
}
