/*
 * Holds the mutable state the wizard's pages share: the state-machine position, how the wizard was
 * entered, the license key, the activation choice and code, the error details and the result. The
 * LicenseKey and ActivationCode setters raise a callback only when the value changes, so pages can
 * react without polling.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.MainMaui.Components.Program.LicensingWizard;

public sealed class LicensingWizardComponentModel
{
	public LicensingWizardComponentStateMachineState CurrentState { get; set; } = LicensingWizardComponentStateMachineState.Initialize;

	public bool ExitControlAtParent { get; set; }

	public LicensingWizardComponentEntryPointType EntryPoint { get; set; } = LicensingWizardComponentEntryPointType.NormalEntryPoint;

	public bool Automatic { get; set; }

	public LicenseActivationFailedException.LicenseActivationFailedErrorCode LastErrorCode { get; set; } = LicenseActivationFailedException.LicenseActivationFailedErrorCode.NoError;

	public LicenseManager? TemporaryLicenseManager { get; set; }

	public VersionTypes LicenseBefore { get; set; }

	public bool FreewareBefore { get; set; }

	public EventCallback OnLicenseKeyChanged { get; set; }

	private string? fieldLicenseKey;

	/// <summary>
	/// The callback is raised without awaiting. Assigning the same value again raises nothing.
	/// </summary>
	public string? LicenseKey
	{
		get => fieldLicenseKey;
		set
		{
			if (fieldLicenseKey != value)
			{
				fieldLicenseKey = value;
				_ = OnLicenseKeyChanged.InvokeAsync();
			}
		}
	}

	/// <summary>
	/// The getter returns the key with whitespace removed, or else the tag. If both are empty, the
	/// getter stores the freeware license in LicenseKeyTag and returns it, so reading this property
	/// can change the model. The setter clears both on blank input. It routes a freeware value to
	/// the tag and anything else to the key. For example, "AB CD" sets LicenseKey to "ABCD" and
	/// LicenseKeyTag to null.
	/// </summary>
	public string? TextEditLicenseKeyValue
	{
		get
		{
			string keyNoBlank = LicenseKey.RemoveWhitespace();
			string tagNoBlank = (LicenseKeyTag ?? string.Empty).RemoveWhitespace();
			if (string.IsNullOrEmpty(keyNoBlank) && string.IsNullOrEmpty(tagNoBlank))
			{
				tagNoBlank = LicenseKeyTag = LicenseManager.GetFreewareLicense();
			}

			return !string.IsNullOrEmpty(keyNoBlank) ? keyNoBlank : tagNoBlank;
		}
		set
		{
			if (string.IsNullOrWhiteSpace(value))
			{
				LicenseKey = null;
				LicenseKeyTag = null;
				return;
			}

			value = value.RemoveWhitespace();

			if (LicenseManager.IsFreewareLicense(value ?? string.Empty))
			{
				LicenseKey = null;
				LicenseKeyTag = value;
			}
			else
			{
				LicenseKey = value;
				LicenseKeyTag = null;
			}
		}
	}

	public string? LicenseKeyTag { get; set; }

	public bool? LicenseKeyValid { get; set; }

	public string? LicenseKeyUserReadableName { get; set; }

	public bool ShowPurchaseLicenseLink { get; set; }

	public LicensingWizardComponentActivationType ActivationType { get; set; } = LicensingWizardComponentActivationType.Automatic;

	public EventCallback OnActivationCodeChanged { get; set; }

	private string? fieldActivationCode;

	/// <summary>
	/// Same change-only notification as LicenseKey. The manual activation page subscribes here to
	/// re-render.
	/// </summary>
	public string? ActivationCode
	{
		get => fieldActivationCode;
		set
		{
			if (fieldActivationCode != value)
			{
				fieldActivationCode = value;
				_ = OnActivationCodeChanged.InvokeAsync();
			}
		}
	}

	public bool? ActivationCodeValid { get; set; }

	public bool ActivationError { get; set; }

	public string? ActivationErrorTitle { get; set; }

	public string? ActivationErrorText { get; set; }

	public Exception? ActivationErrorException { get; set; }

	public string? ActivationCodeStatus { get; set; }

	public bool ActivationTypeChooserCanEMail { get; set; }

	public bool ActivationTypeChooserWantEMailRadioButton { get; set; }

	/// <summary>
	/// Created once per model and never replaced.
	/// </summary>
	public LicensingWizardComponentResult Result { get; } = new();
}
