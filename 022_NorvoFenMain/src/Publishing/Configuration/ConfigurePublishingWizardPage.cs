namespace NorvoFen.Main.Publishing.Configuration;

/// <summary>
/// The pages of the publishing configuration wizard, in their order (ChooseProtocol is the markup's name of the protocol selection).
/// </summary>
public enum ConfigurePublishingWizardPage
{
	ProtocolSelection,
	ChooseProtocol = ProtocolSelection,
	BasicConfiguration,
	AdvancedConfiguration,
	Testing,
	FinishedSuccess,
	FinishedError
}
