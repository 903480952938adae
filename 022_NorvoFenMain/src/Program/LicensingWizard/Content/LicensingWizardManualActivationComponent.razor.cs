/*
 * Drives the manual activation page. It hooks the model's activation-code change callback so that
 * edits refresh both this component and the parent. UpdateManualActivationPage turns a license
 * manager's activation state into the model's validity flag and status text. Sending the request
 * e-mail and copying the installation ID are both queued on the host's idle queue rather than run
 * inside the click handler.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Program.LicensingWizard.Content
{
	public sealed partial class LicensingWizardManualActivationComponent : RalvenorComponentBase
	{
		[Inject]
		MainFormContext Context { get; set; }

		[Parameter]
		public LicensingWizardComponentModel Model
		{
			get;
			set;
		}

		[Parameter]
		public EventCallback NeedUpdateUi { get; set; }

		private void updateUi()
		{
			NeedUpdateUi.InvokeAsync();
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			// The callback is replaced on every parameter set, so it always targets this instance.
			// Model must be non-null here, or this line throws.
			Model.OnActivationCodeChanged = EventCallback.Factory.Create(this, (object _) =>
			{
				updateUi();
				InvokeAsync(StateHasChanged);
			});
		}

		/// <summary>
		/// An activated manager marks the code valid. Otherwise, an empty or whitespace code resets
		/// validity and status to null, meaning no verdict yet, and any other code is marked
		/// invalid. A null manager falls through to the code checks.
		/// </summary>
		public void UpdateManualActivationPage(LicenseManager? lm)
		{
			if (lm?.IsLicenseKeyActivated == true)
			{
				if (Model is not null)
				{
					Model.ActivationCodeValid = true;
					Model.ActivationCodeStatus = Resources.ActivationCodeValid;
				}
			}
			else if (string.IsNullOrWhiteSpace(Model?.ActivationCode))
			{
				if (Model is not null)
				{
					Model.ActivationCodeValid = null;
					Model.ActivationCodeStatus = null;
				}
			}
			else
			{
				if (Model is not null)
				{
					Model.ActivationCodeValid = false;
					Model.ActivationCodeStatus = Resources.ActivationCodeInvalid;
				}
			}
		}

		private void SendEMailNow()
		{
			MainHost
				.Instance
				.IdleQueueProcessor
				.Add("E-Mail senden.",
				     () =>
				     {
					     // Subject and body have their blanks escaped for the mailto URI, and the
					     // current installation ID is appended to the body after an encoded space.
					     string mailto =
						     $"mailto:support@software-vendor.example?subject={RuntimeBaseConfiguration.ReplaceApplicationTitle(Resources.ActivationRequestSubject).EscapeBlanks()}&body={
							     RuntimeBaseConfiguration.ReplaceApplicationTitle(Resources.ActivationRequestBody).EscapeBlanks()
						     }%20{LicenseManager.Instance!.CurrentInstallationID}";

					     // UseShellExecute lets the operating system hand the mailto URI to the
					     // default mail handler.
					     System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(mailto)
					     {
						     UseShellExecute = true
					     });
				     });
		}

		private void CopyInstallationId(MouseEventArgs obj)
		{
			MainHost
				.Instance
				.IdleQueueProcessor
				.Add("Installation-ID kopieren.",
				     () =>
				     {
					     // The installation ID goes to the Windows Forms clipboard, and a success
					     // toast follows.
					     System.Windows.Forms.Clipboard.SetText(LicenseManager.Instance.CurrentInstallationID);
					     Toast.ShowSuccess("Installation-ID in Zwischenablage kopiert.", _ => { });
				     });
		}
	}
}
