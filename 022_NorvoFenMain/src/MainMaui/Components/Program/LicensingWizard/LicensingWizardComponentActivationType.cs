/*
 * How license activation runs: automatically, or manually by e-mail.
 */
namespace NorvoFen.Main.Program.LicensingWizard;

public enum LicensingWizardComponentActivationType
{
    Automatic,
    ManualByEMail
}
