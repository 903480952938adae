namespace NorvoFen.Main.MainMaui.Components.Program.LicensingWizard;

/// <summary>
/// How the licence gets activated.
/// </summary>
public enum LicensingWizardComponentActivationType
{
    Automatic,
    ManualByEMail
}
