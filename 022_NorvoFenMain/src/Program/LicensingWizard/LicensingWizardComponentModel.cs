/*
 * Holds the state shared by all licensing wizard pages: the current step, the license key input,
 * the activation choice, the activation code and its validation, and error details. LicenseKey and
 * ActivationCode raise change callbacks when their values differ, and pages subscribe to these to
 * refresh. TextEditLicenseKeyValue is the single edit view that splits input between LicenseKey
 * and LicenseKeyTag.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Program.LicensingWizard
{
	public sealed class LicensingWizardComponentModel
	{
		public LicensingWizardComponentStateMachineState CurrentState
		{
			get;
			set;
		}

		public bool ExitControlAtParent
		{
			get;
			set;
		}

		public LicensingWizardComponentEntryPointType EntryPoint
		{
			get;
			set;
		}

		public bool Automatic
		{
			get;
			set;
		}

		/// <summary>
		/// No error (None) until an activation fails.
		/// </summary>
		public LicenseActivationFailedException.LicenseActivationFailedErrorCode LastErrorCode
		{
			get;
			set;
		} = LicenseActivationFailedException.LicenseActivationFailedErrorCode.None;

		public LicenseManager? TemporaryLicenseManager
		{
			get;
			set;
		}

		public VersionTypes LicenseBefore
		{
			get;
			set;
		}

		public bool FreewareBefore
		{
			get;
			set;
		}

		public EventCallback OnLicenseKeyChanged { get; set; }

		private string? licenseKey;

		// string because of bind form control
		public string? LicenseKey
		{
			get => licenseKey;
			set
			{
				// Assigning the same value raises no callback.
				if (licenseKey != value)
				{
					licenseKey = value;
					OnLicenseKeyChanged.InvokeAsync(); // fire and forget
				}
			}
		}

		/// <summary>
		/// Returns the whitespace-free key if there is one, otherwise the tag. For example, a
		/// LicenseKey of " AB C " reads as "ABC".
		/// </summary>
		public string? TextEditLicenseKeyValue
		{
			get
			{
				string? llk = LicenseKey?.RemoveWhitespace(); // trim license key whitespace

				string? llt = LicenseKeyTag?.RemoveWhitespace() ?? string.Empty; // trim license key whitespace

				if (string.IsNullOrEmpty(llk) && string.IsNullOrEmpty(llt))
				{
					// strange state but avoid empty line

					LicenseKeyTag = llt = LicenseManager.GetFreewareLicense();
				}

				if (!string.IsNullOrEmpty(llk))
				{
					return llk;
				}

				return llt;
			}
			set
			{
				// Whitespace-only input clears both values. Otherwise the cleaned value goes to
				// exactly one of LicenseKey or LicenseKeyTag, so after a set at most one of them
				// is non-null.
				if (string.IsNullOrWhiteSpace(value))
				{
					// Clearing LicenseKey still raises OnLicenseKeyChanged if it held a value.
					LicenseKey = null;
					LicenseKeyTag = null;
				}
				else
				{
					// trim license key whitespace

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
		}

		public string? LicenseKeyTag
		{
			get;
			set;
		}

		public bool? LicenseKeyValid
		{
			get;
			set;
		}

		public string? LicenseKeyUserReadableName
		{
			get;
			set;
		}

		public bool ShowPurchaseLicenseLink
		{
			get;
			set;
		}

		public LicensingWizardComponentActivationType ActivationType
		{
			get;
			set;
		}

		public EventCallback OnActivationCodeChanged { get; set; }

		private string? activationCode;

		public string? ActivationCode
		{
			get => activationCode;
			set
			{
				// Follows the same pattern as LicenseKey: the callback fires only when the value
				// actually differs.
				if (activationCode != value)
				{
					activationCode = value;
					OnActivationCodeChanged.InvokeAsync(); // fire and forget		
				}
			}
		}

		public bool? ActivationCodeValid
		{
			get;
			set;
		}

		public bool ActivationError
		{
			get;
			set;
		}

		public string? ActivationErrorTitle
		{
			get;
			set;
		}

		public string? ActivationErrorText
		{
			get;
			set;
		}

		public Exception? ActivationErrorException
		{
			get;
			set;
		}

		public string? ActivationCodeStatus
		{
			get;
			set;
		}

		/// <summary>
		/// Read-only, so every page shares this one instance.
		/// </summary>
		public LicensingWizardComponentResult Result { get; } = new LicensingWizardComponentResult();

		/// <summary>
		/// When this is false, the activation type page forces ActivationType to Automatic and
		/// hides both options.
		/// </summary>
		public bool ActivationTypeChooserCanEMail
		{
			get;
			set;
		}

		public bool ActivationTypeChooserWantEMailRadioButton
		{
			get;
			set;
		}
	}
}
