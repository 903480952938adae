/*
 * Renders the wizard step where the user picks how to activate: automatically online or manually
 * by e-mail. It also offers a button that opens a proxy-server dialog. Each time parameters
 * arrive, it reads two flags from the shared model. The first decides whether both radio options
 * are shown or hidden, and may reset ActivationType to Automatic. The second then sets
 * ActivationType again, because setWantEMail runs after setEnableDisable. The radio group writes
 * the user's later choice straight back into Model.ActivationType. The proxy dialog is a Windows
 * Forms dialog run from the host's idle queue.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.WebAccess;

namespace NorvoFen.Main.MainMaui.Components.Program.LicensingWizard.Content;

public sealed class LicensingWizardActivationTypeComponent : RalvenorComponentBase
{
	[Parameter]
	public LicensingWizardComponentModel Model { get; set; } = null!;

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Read only by BuildRenderTree. setEnableDisable always assigns all three flags the same
	/// value, so the enabled flag currently equals the visible flags.
	/// </summary>
	private bool checkEditActivateEmailTelephoneEnabled;
	private bool checkEditActivateOnlineVisible;
	private bool checkEditActivateEmailTelephoneVisible;

	/// <summary>
	/// Raises the parent's NeedUpdateUi callback and discards the returned task instead of awaiting
	/// it.
	/// </summary>
	private void updateUi()
	{
		_ = NeedUpdateUi.InvokeAsync();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// With no model, canEMail is false, so both radio options are hidden.
		setEnableDisable(Model?.ActivationTypeChooserCanEMail ?? false);
		// The flag is only null when Model is null, and then ActivationType is left as it is. With
		// a model present, this call always overwrites ActivationType, even right after
		// setEnableDisable forced Automatic. For example, canEMail false with the flag true ends
		// as ManualByEMail.
		setWantEMail(Model?.ActivationTypeChooserWantEMailRadioButton);
	}

	private void ConfigureProxyServer()
	{
		// Queues the dialog on the host's idle queue instead of showing it inside the Blazor click
		// handler. The dialog's outcome is not reported back to this component.
		MainHost.Instance.IdleQueueProcessor.Add("ProxyServerConfiguration", () =>
		{
			using ConfigureWebServiceProxyServerForm form = new();
			form.IsStandalone = true;
			// Pre-fills the dialog with the proxy currently used by the web service manager.
			form.SetProxySettings(WebServiceManager.Current.WebProxy);
			form.CanCenterToParent = true;

			// The main form owns the dialog. Only OK replaces the proxy settings; any other result
			// leaves them untouched.
			if (form.ShowDialog(Context.MainForm) == System.Windows.Forms.DialogResult.OK)
			{
				WebServiceManager.Current.SetProxySettings(form.GetWebProxy());
			}
		});
	}

	private void setEnableDisable(bool canEMail)
	{
		if (canEMail)
		{
			checkEditActivateEmailTelephoneEnabled = true;
			checkEditActivateOnlineVisible = true;
			checkEditActivateEmailTelephoneVisible = true;
		}
		else
		{
			if (Model != null)
			{
				// The e-mail option will not be rendered, so ActivationType is forced to the only
				// choice the user could still see.
				Model.ActivationType = LicensingWizardComponentActivationType.Automatic;
			}
			checkEditActivateEmailTelephoneEnabled = false;
			checkEditActivateOnlineVisible = false;
			checkEditActivateEmailTelephoneVisible = false;
		}

		// InvokeAsync schedules the re-render on the renderer's dispatcher. The task is not
		// awaited, so the caller continues at once.
		_ = InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// A null value leaves ActivationType unchanged and skips the re-render. True selects
	/// ManualByEMail and false selects Automatic.
	/// </summary>
	private void setWantEMail(bool? wantEMailRadioButton)
	{
		if (wantEMailRadioButton.HasValue)
		{
			if (wantEMailRadioButton.Value)
			{
				if (Model != null)
				{
					Model.ActivationType = LicensingWizardComponentActivationType.ManualByEMail;
				}
			}
			else
			{
				if (Model != null)
				{
					Model.ActivationType = LicensingWizardComponentActivationType.Automatic;
				}
			}

			_ = InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Model is dereferenced without a null check here, so it must be set before the first render.
	/// Sequence numbers must stay fixed per frame so Blazor can diff renders.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<div class=\"pb-3\"><h3>Aktivieren</h3></div>\n\n");

		builder.OpenComponent<InputRadioGroup<LicensingWizardComponentActivationType>>(1);
		// Value, ValueChanged and ValueExpression together form a two-way binding to
		// Model.ActivationType. The expression identifies the bound field to the input component.
		builder.AddComponentParameter(2, "Value", Model.ActivationType);
		builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<LicensingWizardComponentActivationType>(this, value =>
		{
			Model.ActivationType = value;
		}));
		builder.AddComponentParameter(4, "ValueExpression", (Expression<Func<LicensingWizardComponentActivationType>>)(() => Model.ActivationType));
		builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(groupBuilder =>
		{
			// When canEMail was false, both blocks are skipped and the group renders with no radio
			// buttons.
			if (checkEditActivateOnlineVisible)
			{
				groupBuilder.OpenElement(6, "div");
				groupBuilder.AddAttribute(7, "class", "pb-3");
				groupBuilder.OpenComponent<InputRadio<LicensingWizardComponentActivationType>>(8);
				// The input is styled btn-check and hidden behind the label that follows. The
				// label's for attribute must match this id so that clicking the button-styled
				// label selects the radio.
				groupBuilder.AddAttribute(9, "class", "btn-check");
				groupBuilder.AddAttribute(10, "id", "zp-publish-1");
				groupBuilder.AddComponentParameter(11, "Value", LicensingWizardComponentActivationType.Automatic);
				groupBuilder.AddAttribute(12, "autocomplete", "off");
				groupBuilder.AddComponentParameter(13, "ChildContent", (RenderFragment)(textBuilder =>
				{
					textBuilder.AddMarkupContent(14, "\n\t\t\t\tAutomatisch online aktivieren\n\t\t\t");
				}));
				groupBuilder.CloseComponent();
				groupBuilder.AddMarkupContent(15, "\n\t\t\t");
				groupBuilder.AddMarkupContent(16, "<label class=\"btn btn-sm btn-outline-secondary\" for=\"zp-publish-1\">\n\t\t\t\tAutomatisch online aktivieren\n\t\t\t</label>");
				groupBuilder.CloseElement();
			}

			if (checkEditActivateEmailTelephoneVisible)
			{
				groupBuilder.OpenElement(17, "div");
				groupBuilder.AddAttribute(18, "class", "pb-3");
				groupBuilder.OpenComponent<InputRadio<LicensingWizardComponentActivationType>>(19);
				groupBuilder.AddAttribute(20, "class", "btn-check");
				// Blazor omits a boolean attribute whose value is false. Because the enabled flag
				// equals the visible flag, this option is never disabled whenever it is rendered.
				groupBuilder.AddAttribute(21, "disabled", (object)!checkEditActivateEmailTelephoneEnabled);
				groupBuilder.AddAttribute(22, "id", "zp-publish-2");
				groupBuilder.AddComponentParameter(23, "Value", LicensingWizardComponentActivationType.ManualByEMail);
				groupBuilder.AddAttribute(24, "autocomplete", "off");
				groupBuilder.AddComponentParameter(25, "ChildContent", (RenderFragment)(textBuilder =>
				{
					textBuilder.AddMarkupContent(26, "\n\t\t\t\tPer E-Mail aktivieren (ohne Internetverbindung)\n\t\t\t");
				}));
				groupBuilder.CloseComponent();
				groupBuilder.AddMarkupContent(27, "\n\t\t\t");
				groupBuilder.AddMarkupContent(28, "<label class=\"btn btn-sm btn-outline-secondary\" for=\"zp-publish-2\">\n\t\t\t\tPer E-Mail aktivieren (ohne Internetverbindung)\n\t\t\t</label>");
				groupBuilder.CloseElement();
			}
		}));
		builder.CloseComponent();

		builder.AddMarkupContent(29, "\n\n");

		builder.OpenElement(30, "div");
		builder.AddAttribute(31, "class", "pb-3");
		builder.OpenElement(32, "button");
		builder.AddAttribute(33, "class", "btn btn-primary");
		// The click only queues the dialog; ConfigureProxyServer returns before the dialog
		// appears.
		builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ConfigureProxyServer));
		builder.AddContent(35, "Proxy-Server");
		builder.CloseElement();
		builder.CloseElement();
	}
}
