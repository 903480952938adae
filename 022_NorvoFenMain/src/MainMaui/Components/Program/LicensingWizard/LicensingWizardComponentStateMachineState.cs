/*
 * States of the licensing wizard state machine, from WelcomePage through the activation steps to
 * success, error or user cancel.
 */
namespace NorvoFen.Main.Program.LicensingWizard;

public enum LicensingWizardComponentStateMachineState
{
    WelcomePage,
    ProcessingActivation,
    ActivationTypeChooser,
    ManualActivation,
    FinishedSuccess,
    FinishedError,
    UserCancelled
}
