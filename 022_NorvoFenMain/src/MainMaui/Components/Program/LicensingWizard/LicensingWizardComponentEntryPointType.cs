/*
 * Entry point of the licensing wizard: Licensing or Activation.
 */
namespace NorvoFen.Main.Program.LicensingWizard;

public enum LicensingWizardComponentEntryPointType
{
    Licensing,
    Activation
}
