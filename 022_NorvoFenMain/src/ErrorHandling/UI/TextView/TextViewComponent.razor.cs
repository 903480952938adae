/*
 * Shows a block of text in a resizable modal popup with buttons to copy it, close the dialog and,
 * optionally, quit the application. TextViewComponent builds its markup by hand in BuildRenderTree
 * and closes through the cascading Blazored modal instance. TextViewComponentHelper opens it
 * through IModalService under ModalRefCountGuard. From WinForms code the request is forwarded to
 * the main shell form's web view, falls back to a plain message box when there is no main form, or
 * can be queued on the idle queue to run later.
 */
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.UserInformation;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.ErrorHandling.UI.TextView
{
	public sealed class TextViewComponent : RalvenorComponentBase
	{
		/// <summary>
		/// Set before the Close button closes the modal, so that the popup's Closed event does not
		/// close the modal a second time.
		/// </summary>
		private bool didClose;

		[Parameter]
		public string Text { get; set; }

		[Parameter]
		public bool CanQuit { get; set; }

		[Parameter]
		public int ZoomPercentage { get; set; }

		[Parameter]
		public string Title { get; set; } = "Text";

		[Parameter]
		public FormSizeType WindowFormSize { get; set; } = FormSizeType.Middle;

		[Parameter]
		public bool MonoFont { get; set; }

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; }

		/// <summary>
		/// Any positive zoom forces the large size; zero or a negative value uses WindowFormSize.
		/// </summary>
		private FormSizeType effectiveSize => this.ZoomPercentage > 0 ? FormSizeType.Large : this.WindowFormSize;

		/// <summary>
		/// Sizes in pixels: Large is 860×680, Small is 560×420 (equal to the popup's minimum), and
		/// any other value is 680×520. Height below uses the same cases.
		/// </summary>
		private string Width => effectiveSize switch { FormSizeType.Large => "860px", FormSizeType.Small => "560px", _ => "680px" };

		private string Height => effectiveSize switch { FormSizeType.Large => "680px", FormSizeType.Small => "420px", _ => "520px" };

		private async Task CopyToClipboardAsync()
		{
			// A null Text copies an empty string; the toast falls back to "Text" when Title is
			// blank.
			await this.Clipboard.WriteTextAsync(this.Text ?? string.Empty);
			Toast.ShowSuccess($"{(string.IsNullOrWhiteSpace(this.Title) ? "Text" : this.Title)} erfolgreich in Zwischenablage kopiert.");
		}

		private static void QuitApplication()
		{
			// Quits at once through ImmediateQuitter, passing the main form, which can be null.
			ImmediateQuitter.DoQuit(MainHost.Instance.ApplicationContext?.MainForm);
		}

		private async Task CloseAsync()
		{
			this.didClose = true;
			await this.BlazoredModal.CloseAsync(ModalResult.Ok());
		}

		/// <summary>
		/// Runs when the popup closes by some route other than CloseAsync, such as the header close
		/// button, and then closes the modal so that its Result completes.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!this.didClose)
			{
				await this.CloseAsync();
			}
		}

		/// <summary>
		/// Sequence numbers are fixed literals so that Blazor's diffing can match frames between
		/// renders; keep each one unique and constant when adding elements.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddComponentParameter(1, "AllowResize", true);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "ShowHeader", true);
			builder.AddComponentParameter(4, "ShowFooter", true);
			builder.AddComponentParameter(5, "ShowCloseButton", true);
			builder.AddComponentParameter(6, "MinWidth", "560px");
			builder.AddComponentParameter(7, "MinHeight", "420px");
			builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
			builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
			builder.AddComponentParameter(10, "Width", this.Width);
			builder.AddComponentParameter(11, "Height", this.Height);
			builder.AddComponentParameter(12, "AllowDrag", true);
			builder.AddComponentParameter(13, "Scrollable", false);
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-form");
			builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, this.OnPopupClosed));

			builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
			{
				header.AddContent(18, this.Title);
			}));

			builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
			{
				body.OpenElement(20, "div");
				body.AddAttribute(21, "class", "zp-text-view h-100 p-4");
				body.OpenElement(23, "textarea");
				body.AddAttribute(24, "class", "form-control zp-text-view__text zp-scrollbar" + (this.MonoFont ? " font-monospace" : string.Empty));
				// readonly is added without a value, which makes it a boolean attribute. value is
				// a one-way binding, so the textarea always shows Text.
				body.AddAttribute(25, "readonly");
				body.AddAttribute(26, "spellcheck", "false");
				body.AddAttribute(27, "value", this.Text);
				body.CloseElement();
				body.CloseElement();
			}));

			builder.AddAttribute(29, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
			{
				footer.OpenElement(30, "button");
				footer.AddAttribute(31, "type", "button");
				footer.AddAttribute(32, "class", "btn btn-secondary");
				// The copy button is disabled when Text is null or empty.
				footer.AddAttribute(33, "disabled", string.IsNullOrEmpty(this.Text));
				footer.AddAttribute(34, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, this.CopyToClipboardAsync));
				footer.AddContent(36, "Kopieren");
				footer.CloseElement();

				// The Beenden button is rendered only when CanQuit is true.
				if (this.CanQuit)
				{
					footer.OpenElement(37, "button");
					footer.AddAttribute(38, "type", "button");
					footer.AddAttribute(39, "class", "btn btn-outline-danger");
					footer.AddAttribute(40, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, QuitApplication));
					footer.AddContent(42, "Beenden");
					footer.CloseElement();
				}

				footer.OpenElement(43, "button");
				footer.AddAttribute(44, "type", "button");
				footer.AddAttribute(45, "class", "btn btn-primary");
				footer.AddAttribute(46, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, this.CloseAsync));
				footer.AddContent(48, "Schließen");
				footer.CloseElement();
			}));

			builder.CloseComponent();
		}
	}

	public static class TextViewComponentHelper
	{
		/// <summary>
		/// Parameter names must match the component's property names. Null text becomes empty and a
		/// blank title becomes "Text". The returned task completes with the modal's result once the
		/// dialog closes.
		/// </summary>
		public static Task ShowTextViewComponent(this IModalService modal, string text, string title = null, int zoomPercentage = 0, bool canQuit = false, FormSizeType windowFormSize = FormSizeType.Middle, bool monoFont = false) => ModalRefCountGuard.GuardCallAsync<ModalResult>(async () =>
		{
			ModalOptions options = new ModalOptions { UseCustomLayout = true };
			ModalParameters parameters = new ModalParameters();
			parameters.Add("Text", text ?? string.Empty);
			parameters.Add("Title", string.IsNullOrWhiteSpace(title) ? "Text" : title);
			parameters.Add("ZoomPercentage", zoomPercentage);
			parameters.Add("CanQuit", canQuit);
			parameters.Add("WindowFormSize", windowFormSize);
			parameters.Add("MonoFont", monoFont);

			IModalReference dlg = modal.Show<TextViewComponent>(string.Empty, parameters, options);
			ModalResult result = await dlg.Result;
			return result;
		});

		/// <summary>
		/// Without a main form the text goes to a message box instead. Otherwise the request
		/// travels to the web view as an action run with MainIndex. windowFormSize and monoFont are
		/// not forwarded there, so their defaults apply.
		/// </summary>
		public static async Task ShowTextViewComponentFromWinFormsIntelli(string text, string title = null, int zoomPercentage = 0, bool canQuit = false, string description = "Text anzeigen.")
		{
			MainShellForm mainForm = MainHost.Instance.ApplicationContext?.MainForm;
			if (mainForm == null)
			{
				MainHost.Instance.MessageBoxShow(
					MainHost.GetIntelligentActiveForm(),
					text ?? string.Empty,
					string.IsNullOrWhiteSpace(title) ? "Text" : title,
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				return;
			}

			await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel
			{
				Description = description,
				Action = async (MainIndex main) => await main.Modal.ShowTextViewComponent(text, title, zoomPercentage, canQuit)
			});
		}

		public static void QueueShowTextViewComponentFromWinForms(string text, string title = null, int zoomPercentage = 0, bool canQuit = false, string description = "Text anzeigen.")
		{
			// Defers the display to the idle queue under the given description, then follows the
			// same path as ShowTextViewComponentFromWinFormsIntelli.
			MainHost.Instance.IdleQueueProcessor.AddAsync(description, async () =>
			{
				await ShowTextViewComponentFromWinFormsIntelli(text, title, zoomPercentage, canQuit, description);
			});
		}
	}
}
