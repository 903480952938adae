/*
 * Lets the user enter proxy credentials in a modal popup and applies them to the shared web
 * service manager. On the first parameter set, the form model is filled from the NetworkCredential
 * of the manager's current proxy. On OK, GetWebProxy takes the system proxy, attaches the trimmed
 * credentials when a user name is given, and SaveAsync passes the result to
 * WebServiceManager.Current.SetProxySettings before closing the modal as confirmed. The
 * didOkOrCancel flag is shared by save, cancel, popup close and disposal, so the last two cancel
 * the modal only if neither OK nor Cancel has run. The static helper shows the dialog through the
 * modal service, either directly or from WinForms via the main window's action queue, and returns
 * data only for a confirmed close.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.WebAccess;

namespace NorvoFen.Main.Program.ProgramOptions.ProxyServer;

/// <summary>
/// Rückgabedaten für die Blazor-Proxy-Server-Dialogkomponente.
/// </summary>
public sealed class ConfigureWebServiceProxyServerComponentResult
{
	/// <summary>
	/// Wert, der anzeigt, ob die Proxy-Server-Einstellungen gespeichert wurden.
	/// </summary>
	public bool Saved { get; init; }
}

/// <summary>
/// Formularmodell für einen auswählbaren HTTP-Proxy-Server.
/// </summary>
public sealed class ConfigureWebServiceProxyServerComponentModel
{
	/// <summary>
	/// Der Benutzername.
	/// </summary>
	public string UserName { get; set; } = string.Empty;

	/// <summary>
	/// Das Kennwort.
	/// </summary>
	public string Password { get; set; } = string.Empty;

	/// <summary>
	/// Die Domäne.
	/// </summary>
	public string DomainName { get; set; } = string.Empty;
}

/// <summary>
/// Blazor-Dialog zum Einstellen eines HTTP-Proxy-Servers.
/// </summary>
public sealed class ConfigureWebServiceProxyServerComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Das bearbeitbare Formularmodell.
	/// </summary>
	private ConfigureWebServiceProxyServerComponentModel Model { get; } = new();

	/// <summary>
	/// Der aktuelle Blazor-Modaldialog.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	/// <summary>
	/// Wert, der anzeigt, ob der Dialog geschlossen wurde.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// Wert, der anzeigt, ob die aktuellen Werte bereits initial eingetragen wurden.
	/// </summary>
	private bool initiallyFilled;

	/// <summary>
	/// Die CSS-ID des Formulars.
	/// </summary>
	private const string formId = "ConfigureWebServiceProxyServerBlazorForm";

	/// <summary>
	/// Aktualisiert die Komponente bei geänderten Parametern.
	/// </summary>
	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		// OnParametersSet runs again whenever the parent re-renders or a cascading value changes.
		// Without this flag, those later calls would overwrite whatever the user has typed with
		// the stored credentials.
		if (initiallyFilled)
		{
			return;
		}

		initiallyFilled = true;
		SetProxySettings(WebServiceManager.Current.WebProxy);
	}

	/// <summary>
	/// Übernimmt bereits gesetzte Proxy-Einstellungen in das Formularmodell.
	/// </summary>
	/// <param name="webProxy">Der aktuell bekannte Proxy.</param>
	private void SetProxySettings(IWebProxy? webProxy)
	{
		// Only a NetworkCredential exposes user, password and domain. A null proxy, null
		// credentials or any other ICredentials type leaves the model at its empty-string
		// defaults.
		if (webProxy?.Credentials is not NetworkCredential networkCredential)
		{
			return;
		}

		Model.UserName = networkCredential.UserName;
		Model.Password = networkCredential.Password;
		Model.DomainName = networkCredential.Domain;
	}

	/// <summary>
	/// Liefert den Proxy aus den benutzerdefinierten Einstellungen und den Windows-Standardeinstellungen.
	/// </summary>
	/// <returns>Der zu verwendende HTTP-Proxy.</returns>
	private IWebProxy? GetWebProxy()
	{
		// The proxy is taken from the system settings through WebProxyHelper, not from the
		// manager's current proxy. The typed credentials therefore reach the saved proxy only
		// through the branch below.
		IWebProxy? webProxy = RuntimeBase.Http.WebProxyHelper.SafeGetSystemWebProxy();

		// A blank or whitespace-only user name means no credentials: the system proxy is returned
		// as obtained, and password and domain are ignored even if filled. Example: "  " trims to
		// length 0, so this branch returns.
		if (Model.UserName.Trim().Length <= 0)
		{
			return webProxy;
		}

		// With no system proxy, the credentials have nowhere to go and null is returned. SaveAsync
		// hands that null on to SetProxySettings unchanged.
		if (webProxy is not null)
		{
			// All three parts are trimmed, so spaces at the ends of the password are dropped as
			// well; " secret " is stored as "secret". An empty domain becomes an empty string.
			webProxy.Credentials = new NetworkCredential(
				Model.UserName.Trim(),
				Model.Password.Trim(),
				Model.DomainName.Trim());
		}

		return webProxy;
	}

	/// <summary>
	/// Übernimmt die Eingaben als Proxy-Einstellungen und schließt den Dialog.
	/// </summary>
	private async Task SaveAsync()
	{
		// The proxy is applied first. The flag is set before CloseAsync so that OnPopupClosed and
		// DisposeAsync, if they run during or after closing, see true and do not also cancel a
		// modal already closed with OK.
		WebServiceManager.Current.SetProxySettings(GetWebProxy());
		didOkOrCancel = true;
		// Saved = true is the only data the helper reads back through GetData when the result is
		// confirmed.
		await BlazoredModal.CloseAsync(ModalResult.Ok(new ConfigureWebServiceProxyServerComponentResult { Saved = true }));
	}

	/// <summary>
	/// Öffnet die erweiterten Windows-Internetoptionen.
	/// </summary>
	private static void OpenWindowsInternetOptions()
	{
		// With UseShellExecute, the .cpl file is opened through the Windows shell by its file
		// association rather than started directly as a program. The arguments string is passed on
		// as given.
		ProcessStartInfo startInfo = new()
		{
			FileName = "inetcpl.cpl",
			Arguments = ",4",
			UseShellExecute = true
		};

		// The returned process object is discarded. The dialog stays open while the settings
		// window is in use.
		Process.Start(startInfo);
	}

	/// <summary>
	/// Schließt den Dialog ohne Änderung.
	/// </summary>
	private async Task HidePopupCancel()
	{
		// The flag is set before cancelling so that a Closed event or DisposeAsync following this
		// cancel does not start a second one.
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Reagiert auf das Schließen des Dialogs per X-Button, Overlay-Klick oder Escape.
	/// </summary>
	private async Task OnPopupClosed()
	{
		// The popup's own close paths end up here; an outside click is not among them because
		// CloseOnOutsideClick is false. If OK or Cancel already closed the modal, nothing more is
		// done. Otherwise the modal is cancelled, so the awaiting helper receives a non-confirmed
		// result.
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Stellt sicher, dass der zugrunde liegende Modal-Dialog sicher geschlossen wird.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		// Handles teardown when no close path has run: the modal is cancelled here, so the
		// helper's awaited result ends as cancelled rather than confirmed.
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Zeichnet den Proxy-Server-Dialog.
	/// </summary>
	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		#nullable disable
		// Visible is the constant true, so this component never hides the popup itself; it ends
		// only by closing or cancelling the modal. Height is pinned to 380px by equal minimum,
		// maximum and height, and Scrollable lets the body scroll when the content is taller.
		__builder.OpenComponent<NorvoFen.Main.UI.Base.RalvenorDxPopup>(0);
		__builder.AddComponentParameter(1, "AllowResize", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
		__builder.AddComponentParameter(2, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
		__builder.AddComponentParameter(3, "ShowHeader", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
		__builder.AddComponentParameter(4, "ShowFooter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
		__builder.AddComponentParameter(5, "ShowCloseButton", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
		__builder.AddComponentParameter(6, "MinWidth", "520px");
		__builder.AddComponentParameter(7, "MinHeight", "380px");
		__builder.AddComponentParameter(8, "MaxWidth", "560px");
		__builder.AddComponentParameter(9, "MaxHeight", "380px");
		__builder.AddComponentParameter(10, "Width", "520px");
		__builder.AddComponentParameter(11, "Height", "380px");
		__builder.AddComponentParameter(12, "AllowDrag", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
		__builder.AddComponentParameter(13, "Scrollable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
		// Outside clicks do not close the popup, so a stray click cannot discard what has been
		// typed.
		__builder.AddComponentParameter(14, "CloseOnOutsideClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
		__builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body p-4");
		// Closed is wired to OnPopupClosed, the path by which a close from the popup itself
		// cancels the modal unless OK or Cancel has already run.
		__builder.AddComponentParameter(16, "Closed", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<DevExpress.Blazor.PopupClosedEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.PopupClosedEventArgs>(this, OnPopupClosed)));
		__builder.AddAttribute(17, "HeaderContentTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
			__builder2.AddMarkupContent(18, "\r\n\t\tHTTP-Proxy-Server\r\n\t");
		}));
		__builder.AddAttribute(19, "BodyContentTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
			// The footer's OK button lies outside this form and has type button, so it calls
			// SaveAsync directly. A submit of the form reaches the same method through OnSubmit.
			__builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.EditForm>(20);
			__builder2.AddComponentParameter(21, "id", formId);
			__builder2.AddComponentParameter(22, "Model", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Object>(Model));
			__builder2.AddComponentParameter(23, "OnSubmit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Forms.EditContext>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.EditContext>(this, (System.Func<System.Threading.Tasks.Task>)(SaveAsync))));
			__builder2.AddAttribute(24, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((proxyServerFormContext) => (__builder3) => {
				__builder3.AddMarkupContent(25, "<div class=\"zp-proxy-server-intro\" b-ht59g44di3>\r\n\t\t\t\tWenn Sie einen Proxy-Server nutzen, tragen Sie hier Ihre Zugangsdaten ein.\r\n\t\t\t</div>\r\n\r\n\t\t\t");
				__builder3.OpenElement(26, "div");
				__builder3.AddAttribute(27, "class", "zp-form-control mb-3");
				__builder3.AddAttribute(28, "b-ht59g44di3");
				__builder3.OpenComponent<DevExpress.Blazor.DxTextBox>(29);
				// OnInput binding writes every keystroke into the model at once. A click on OK
				// straight after typing therefore already sees the latest text, without waiting
				// for the field to lose focus.
				__builder3.AddComponentParameter(30, "BindValueMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.BindValueMode>(DevExpress.Blazor.BindValueMode.OnInput));
				__builder3.AddComponentParameter(31, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Model.UserName));
				__builder3.AddComponentParameter(32, "TextChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.String>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Model.UserName = __value, Model.UserName))));
				__builder3.AddComponentParameter(33, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => Model.UserName));
				__builder3.CloseComponent();
				__builder3.AddMarkupContent(34, "\r\n\t\t\t\t");
				__builder3.AddMarkupContent(35, "<label b-ht59g44di3>Benutzer</label>");
				__builder3.CloseElement();
				__builder3.AddMarkupContent(36, "\r\n\r\n\t\t\t");
				__builder3.OpenElement(37, "div");
				__builder3.AddAttribute(38, "class", "zp-form-control mb-3");
				__builder3.AddAttribute(39, "b-ht59g44di3");
				__builder3.OpenComponent<DevExpress.Blazor.DxTextBox>(40);
				// Password mode only masks the characters in the field; the value is kept in
				// Model.Password like the other fields.
				__builder3.AddComponentParameter(41, "Password", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
				__builder3.AddComponentParameter(42, "BindValueMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.BindValueMode>(DevExpress.Blazor.BindValueMode.OnInput));
				__builder3.AddComponentParameter(43, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Model.Password));
				__builder3.AddComponentParameter(44, "TextChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.String>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Model.Password = __value, Model.Password))));
				__builder3.AddComponentParameter(45, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => Model.Password));
				__builder3.CloseComponent();
				__builder3.AddMarkupContent(46, "\r\n\t\t\t\t");
				__builder3.AddMarkupContent(47, "<label b-ht59g44di3>Kennwort</label>");
				__builder3.CloseElement();
				__builder3.AddMarkupContent(48, "\r\n\r\n\t\t\t");
				__builder3.OpenElement(49, "div");
				__builder3.AddAttribute(50, "class", "zp-form-control");
				__builder3.AddAttribute(51, "b-ht59g44di3");
				__builder3.OpenComponent<DevExpress.Blazor.DxTextBox>(52);
				__builder3.AddComponentParameter(53, "BindValueMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.BindValueMode>(DevExpress.Blazor.BindValueMode.OnInput));
				__builder3.AddComponentParameter(54, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Model.DomainName));
				__builder3.AddComponentParameter(55, "TextChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.String>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Model.DomainName = __value, Model.DomainName))));
				__builder3.AddComponentParameter(56, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => Model.DomainName));
				__builder3.CloseComponent();
				__builder3.AddMarkupContent(57, "\r\n\t\t\t\t");
				__builder3.AddMarkupContent(58, "<label b-ht59g44di3>Domäne (optional)</label>");
				__builder3.CloseElement();
			}));
			__builder2.CloseComponent();
		}));
		__builder.AddAttribute(59, "FooterContentTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
			__builder2.OpenElement(60, "div");
			__builder2.AddAttribute(61, "class", "d-flex flex-grow-1 justify-content-between");
			__builder2.AddAttribute(62, "b-ht59g44di3");
			__builder2.OpenElement(63, "button");
			__builder2.AddAttribute(64, "class", "btn btn-primary zp-proxy-server-options-button");
			__builder2.AddAttribute(65, "type", "button");
			__builder2.AddAttribute(66, "style", "min-width: 0;");
			// Opens the Windows settings window for adjusting the system proxy that GetWebProxy
			// reads on OK; this does not close the dialog.
			__builder2.AddAttribute(67, "title", "Windows-Interneteinstellungen öffnen");
			__builder2.AddAttribute(68, "aria-label", "Windows-Interneteinstellungen öffnen");
			// The Action overload is used because OpenWindowsInternetOptions is static,
			// synchronous and takes no arguments.
			__builder2.AddAttribute(69, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Action)OpenWindowsInternetOptions));
			__builder2.AddAttribute(70, "b-ht59g44di3");
			__builder2.AddMarkupContent(71, "<i class=\"zp-btn-only-icon bi bi-gear\" aria-hidden=\"true\" b-ht59g44di3></i>");
			__builder2.CloseElement();
			__builder2.AddMarkupContent(72, "\r\n\r\n\t\t\t");
			__builder2.OpenElement(73, "div");
			__builder2.AddAttribute(74, "b-ht59g44di3");
			__builder2.OpenElement(75, "button");
			__builder2.AddAttribute(76, "type", "button");
			__builder2.AddAttribute(77, "class", "btn btn-primary");
			// Same method as the form's OnSubmit: applies the proxy and closes the modal as
			// confirmed.
			__builder2.AddAttribute(78, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SaveAsync));
			__builder2.AddAttribute(79, "b-ht59g44di3");
			__builder2.AddContent(80, "OK");
			__builder2.CloseElement();
			__builder2.AddMarkupContent(81, "\r\n\t\t\t\t");
			__builder2.OpenElement(82, "button");
			__builder2.AddAttribute(83, "type", "button");
			__builder2.AddAttribute(84, "class", "btn btn-secondary");
			// Sets the flag and cancels, so the helper returns null.
			__builder2.AddAttribute(85, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HidePopupCancel));
			__builder2.AddAttribute(86, "b-ht59g44di3");
			__builder2.AddContent(87, "Abbrechen");
			__builder2.CloseElement();
			__builder2.CloseElement();
			__builder2.CloseElement();
		}));
		__builder.CloseComponent();
		#nullable restore
	}
}

/// <summary>
/// Hilfsmethoden zum Anzeigen des Blazor-Proxy-Server-Dialogs.
/// </summary>
public static class ConfigureWebServiceProxyServerComponentHelper
{
	/// <summary>
	/// Zeigt den Proxy-Server-Dialog als Blazor-Komponente an.
	/// </summary>
	/// <param name="modal">Der aktuell verwendete Blazor-Modaldialog-Dienst.</param>
	/// <returns>Die bearbeiteten Proxy-Server-Daten oder <see langword="null"/>.</returns>
	public static async Task<ConfigureWebServiceProxyServerComponentResult?> ShowConfigureWebServiceProxyServerComponent(this IModalService modal)
	{
		// Showing the dialog and awaiting its result both happen inside the guarded call. Only a
		// confirmed result yields data; Cancel, a popup close and disposal all end as cancelled
		// and give null.
		ModalResult result = await ModalRefCountGuard.GuardCallAsync(
			async () =>
			{
				// UseCustomLayout is set because the component draws its own popup, including
				// header and footer; the title passed below is empty for the same reason.
				ModalOptions options = new()
				{
					UseCustomLayout = true
				};

				IModalReference modalReference = modal.Show<ConfigureWebServiceProxyServerComponent>(string.Empty, options);
				// Suspends until SaveAsync closes the modal with Ok, or one of the cancel paths
				// ends it.
				ModalResult modalResult = await modalReference.Result;
				return modalResult;
			});

		// Wird mit Abbruch geschlossen?
		return result.Confirmed ? result.GetData<ConfigureWebServiceProxyServerComponentResult>() : null;
	}

	/// <summary>
	/// Zeigt den Proxy-Server-Dialog aus WinForms heraus über die gemeinsame
	/// Main-Window-Queue an.
	/// </summary>
	/// <param name="description">Beschreibung, die in der Main-Window-Queue gezeigt wird.</param>
	/// <returns>Die bearbeiteten Proxy-Server-Daten oder <see langword="null"/>.</returns>
	public static async Task<ConfigureWebServiceProxyServerComponentResult?> ShowConfigureWebServiceProxyServerComponentFromWinFormsIntelli(
		string description = "HTTP-Proxy-Server konfigurieren.")
	{
		// Without an application context or main form, nothing is shown and null is returned. This
		// is the same value as a cancelled dialog, so callers cannot tell the two apart.
		MainShellForm? mainForm = MainHost.Instance.ApplicationContext?.MainForm;

		if (mainForm is null)
		{
			return null;
		}

		// Captured by the queued action and assigned when the dialog ends. It holds the dialog's
		// result only if InvokeAsync completes after the action has finished; otherwise null is
		// returned.
		ConfigureWebServiceProxyServerComponentResult? result = null;

		await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel
		{
			Description = description,
			Action = async main =>
			{
				// Runs with the main window's own modal service, so the dialog opens there through
				// the same helper as the Blazor path.
				result = await main.Modal.ShowConfigureWebServiceProxyServerComponent();
			}
		});

		return result;
	}
}
