/*
 * Lets the user choose how activation happens and keeps the shared wizard model's ActivationType
 * in step with that choice. Each time parameters are set, it first derives the enable and
 * visibility flags from the model's e-mail capability, then applies the radio-button choice to
 * ActivationType. Both steps queue a rerender.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Program.ProgramOptions.ProxyServer;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Program.LicensingWizard.Content
{
	public sealed partial class LicensingWizardActivationTypeComponent : RalvenorComponentBase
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

		bool checkEditActivateEmailTelephoneEnabled = default;

		bool checkEditActivateOnlineVisible = default;
		bool checkEditActivateEmailTelephoneVisible = default;

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			// A null model counts as unable to e-mail, so both options are hidden and disabled.
			setEnableDisable(Model?.ActivationTypeChooserCanEMail ?? false);

			// This runs after setEnableDisable, so a non-null model's radio-button value decides
			// the final ActivationType. A null model passes null, which changes nothing.
			setWantEMail(Model?.ActivationTypeChooserWantEMailRadioButton);
		}

		private async Task ConfigureProxyServer()
		{
			await Modal.ShowConfigureWebServiceProxyServerComponent();
		}

		private void setEnableDisable(bool canEMail)
		{
			// All three flags always take the same value. Only the false branch also resets the
			// model to Automatic.
			if (canEMail)
			{
				checkEditActivateEmailTelephoneEnabled = true;
				checkEditActivateOnlineVisible = true;
				checkEditActivateEmailTelephoneVisible = true;
			}
			else
			{
				if (Model is not null) Model.ActivationType = LicensingWizardComponentActivationType.Automatic;
				checkEditActivateEmailTelephoneEnabled = false;
				checkEditActivateOnlineVisible = false;
				checkEditActivateEmailTelephoneVisible = false;
			}

			InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Null means no choice was made, so both the assignment and the rerender are skipped. True
		/// selects ManualByEMail and false selects Automatic.
		/// </summary>
		private void setWantEMail(bool? wantEMailRadioButton)
		{
			if (wantEMailRadioButton.HasValue)
			{
				if (wantEMailRadioButton.Value)
				{
					if (Model is not null) Model.ActivationType = LicensingWizardComponentActivationType.ManualByEMail;
				}
				else
				{
					if (Model is not null) Model.ActivationType = LicensingWizardComponentActivationType.Automatic;
				}

				InvokeAsync(StateHasChanged);
			}
		}
	}
}
