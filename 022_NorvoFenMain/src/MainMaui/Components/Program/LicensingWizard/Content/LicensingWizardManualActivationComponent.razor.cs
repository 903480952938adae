/*
 * Renders the manual e-mail activation step. It shows the installation ID read-only with a copy
 * button, and a link that opens the mail client with a request already filled in. A text box bound
 * to Model.ActivationCode takes the code the user receives. When parameters are set, the component
 * hooks the model's code-changed callback, so each accepted edit notifies the parent and
 * re-renders. UpdateManualActivationPage, called with a license manager, sets the validity flag
 * and status text that drive the icon and status line. Clipboard and mail work run on the host's
 * idle queue.
 */
using DevExpress.Blazor;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Diagnostics;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.MainMaui.Components.Program.LicensingWizard.Content;

public sealed class LicensingWizardManualActivationComponent : RalvenorComponentBase
{
	[Parameter]
	public LicensingWizardComponentModel Model { get; set; } = null!;

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	private void updateUi()
	{
		_ = NeedUpdateUi.InvokeAsync();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (Model != null)
		{
			// Replaces any earlier handler on each parameter update, so only this instance is
			// notified. The model raises the callback only when the code actually changes.
			Model.OnActivationCodeChanged = EventCallback.Factory.Create(this, _ =>
			{
				updateUi();
				_ = InvokeAsync(StateHasChanged);
			});
		}
	}

	/// <summary>
	/// Sets a three-state result. An activated key gives true plus the valid text. A blank code
	/// gives null, which clears the icon and the status. Anything else gives false plus the invalid
	/// text. For example, a null lm with code "ABC" yields false. A null model changes nothing.
	/// </summary>
	public void UpdateManualActivationPage(LicenseManager? lm)
	{
		if (lm?.IsLicenseKeyActivated == true)
		{
			if (Model != null)
			{
				Model.ActivationCodeValid = true;
				Model.ActivationCodeStatus = Resources.ActivationCodeValid;
			}
		}
		else if (string.IsNullOrWhiteSpace(Model?.ActivationCode))
		{
			if (Model != null)
			{
				Model.ActivationCodeValid = null;
				Model.ActivationCodeStatus = null;
			}
		}
		else
		{
			if (Model != null)
			{
				Model.ActivationCodeValid = false;
				Model.ActivationCodeStatus = Resources.ActivationCodeInvalid;
			}
		}
	}

	private void SendEMailNow()
	{
		MainHost.Instance.IdleQueueProcessor.Add("E-Mail senden.", () =>
		{
			// The subject and body get the application title substituted and blanks escaped for
			// the mailto URL. The installation ID is appended to the body after an encoded space
			// and is taken from LicenseManager.Instance, not from a parameter.
			string url = $"mailto:support@software-vendor.example?subject={ProducerUrlHelper.EscapeBlanks(RuntimeBaseConfiguration.ReplaceApplicationTitle(Resources.ActivationRequestSubject))}&body={ProducerUrlHelper.EscapeBlanks(RuntimeBaseConfiguration.ReplaceApplicationTitle(Resources.ActivationRequestBody))}%20{LicenseManager.Instance.CurrentInstallationID}";
#pragma warning disable CA1416 // Validate platform compatibility
			// UseShellExecute lets the operating system hand the mailto URL to the default mail
			// handler.
			Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
#pragma warning restore CA1416 // Validate platform compatibility
		});
	}

	private void CopyInstallationId(MouseEventArgs obj)
	{
		MainHost.Instance.IdleQueueProcessor.Add("Installation-ID kopieren.", () =>
		{
			// Copies the ID exactly as returned, while the text box shows it upper-cased. The
			// success toast follows the copy in the same queued item.
			System.Windows.Forms.Clipboard.SetText(LicenseManager.Instance.CurrentInstallationID);
			Toast.ShowSuccess("Installation-ID in Zwischenablage kopiert.");
		});
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<div class=\"pb-3\"><h3>Per E-Mail aktivieren</h3></div>\n\n");
		builder.AddMarkupContent(1, "<div class=\"pb-3\">\n\tSenden Sie uns eine E-Mail mit folgender ID und Sie erhalten Ihren Aktivierungscode.\n</div>\n\n");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "pb-3");
		builder.AddMarkupContent(4, "<label>Installations-ID</label>\n\t");
		builder.OpenComponent<DxTextBox>(5);
		// The ID is displayed upper-cased and read-only; its only action is the copy button below.
		builder.AddComponentParameter(6, "Text", LicenseManager.Instance.CurrentInstallationID.ToUpperInvariant());
		builder.AddComponentParameter(7, "ReadOnly", true);
		builder.AddComponentParameter(8, "Buttons", (RenderFragment)(buttonsBuilder =>
		{
			buttonsBuilder.OpenComponent<DxEditorButton>(9);
			buttonsBuilder.AddComponentParameter(10, "IconCssClass", "bi bi-clipboard");
			buttonsBuilder.AddComponentParameter(11, "Tooltip", "In Zwischenablage kopieren");
			buttonsBuilder.AddComponentParameter(12, "Position", EditorButtonPosition.Right);
			buttonsBuilder.AddComponentParameter(13, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, CopyInstallationId));
			buttonsBuilder.CloseComponent();
		}));
		builder.CloseComponent();
		builder.CloseElement();

		builder.AddMarkupContent(14, "\n\n");

		builder.OpenElement(15, "div");
		builder.AddAttribute(16, "class", "pb-3");
		builder.OpenElement(17, "a");
		builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SendEMailNow));
		builder.AddContent(19, "Jetzt E-Mail senden!");
		builder.CloseElement();
		builder.CloseElement();

		builder.AddMarkupContent(20, "\n\n");
		builder.AddMarkupContent(21, "<div class=\"pb-3\">\n\tGeben Sie anschließend hier den von uns erhaltenen Code ein.\n</div>\n\n");

		builder.OpenElement(22, "div");
		builder.AddAttribute(23, "class", "pb-3");
		builder.OpenElement(24, "div");
		builder.AddAttribute(25, "class", "zp-form-control");
		builder.OpenComponent<DxTextBox>(26);
		builder.AddComponentParameter(27, "NullText", "");
		// OnDelayedInput updates the bound text after typing pauses rather than on every
		// keystroke. This limits how often the model's change callback and re-render fire.
		builder.AddComponentParameter(28, "BindValueMode", BindValueMode.OnDelayedInput);
		builder.AddComponentParameter(29, "CssClass", "flex-grow-1 w-50");
		builder.AddComponentParameter(30, "Text", Model.ActivationCode);
		builder.AddComponentParameter(31, "TextChanged", EventCallback.Factory.Create<string>(this, value =>
		{
			Model.ActivationCode = value;
		}));
		builder.AddComponentParameter(32, "TextExpression", (Expression<Func<string?>>)(() => Model.ActivationCode));
		builder.CloseComponent();
		builder.AddMarkupContent(33, "\n         ");
		builder.AddMarkupContent(34, "<label>Aktivierungscode</label>\n\n        ");

		builder.OpenElement(35, "div");
		builder.AddAttribute(36, "class", "zp-license-key-icon");
		// Null renders an invisible placeholder icon, which keeps the layout stable before any
		// check. True shows a green check and false a red cross.
		if (Model?.ActivationCodeValid == null)
		{
			builder.AddMarkupContent(37, "<i class=\"bi bi-question-circle opacity-0\"></i>");
		}
		else if (Model.ActivationCodeValid.Value)
		{
			builder.AddMarkupContent(38, "<i class=\"bi bi-check text-success\" title=\"Aktivierungscode ist gültig\"></i>");
		}
		else
		{
			builder.AddMarkupContent(39, "<i class=\"bi bi-x text-danger\" title=\"Aktivierungscode ist ungültig\"></i>");
		}
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		builder.AddMarkupContent(40, "\n\n");

		builder.OpenElement(41, "div");
		builder.AddAttribute(42, "class", "pb-3");
		builder.OpenElement(43, "span");
		builder.AddAttribute(44, "class", "opacity-50");
		// A null status renders an empty span.
		builder.AddContent(45, Model?.ActivationCodeStatus);
		builder.CloseElement();
		builder.CloseElement();
	}
}
