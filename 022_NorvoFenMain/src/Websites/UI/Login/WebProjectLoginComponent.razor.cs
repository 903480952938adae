/*
 * Shows a login dialog for a web project and reports which user signed in. On first parameter set
 * it restores the last user name and a history of up to ten names from the project's dynamic
 * settings. The form is built as a DevExpress popup around an EditForm. On submit it looks up an
 * active user by the entered name and checks the password; on success it stores the name history,
 * flushes the settings and closes the modal with the user's SAM name, otherwise it shows a warning
 * box. The static helper opens the dialog through the modal service and returns the result only
 * when it was confirmed, else null.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Websites.UI.Login
{
	public sealed class WebProjectLoginComponent : RalvenorComponentBase, IAsyncDisposable
	{
		[Parameter]
		public WebProject Project { get; set; } = null!;

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = null!;

		private const string UserNameControlName = "userNameTextBox";
		private const string UserNameHistoryKey = "ComboBoxHistory.userNameTextBox";

		/// <summary>
		/// Set once the modal has been closed by OK or by cancel. The Closed handler and
		/// DisposeAsync read it so they don't cancel a modal that is already closed, and SaveAsync
		/// reads it to leave IsBusy set after a successful close.
		/// </summary>
		private bool didOkOrCancel;
		/// <summary>
		/// OnParametersSet runs on every parameter update, so this flag makes the restore run only
		/// once and later updates don't overwrite what the user typed.
		/// </summary>
		private bool initiallyFilled;

		private string DialogTitle => this.Project.SettingsGeneral.Title + " – Anmeldung";

		/// <summary>
		/// The footer OK button reads this on each render, so it turns on as soon as the name box
		/// holds a non-blank value.
		/// </summary>
		private bool CanSubmit
			=> !Model.IsBusy
			&& !string.IsNullOrWhiteSpace(Model.UserName);

		private const string formId = "WebProjectLoginBlazorForm";

		protected override void OnParametersSet()
		{
			base.OnParametersSet();

			if (initiallyFilled)
				return;

			initiallyFilled = true;

			loadUserNameHistory();

			// A missing or non-string stored value becomes an empty name rather than null.
			Model.UserName = (
				PersistanceHelper.RestoreValue(this.Project.SettingsDynamic, UserNameControlName, null) as string ??
				string.Empty
				)
				.Trim();
		}

		private async Task SaveAsync()
		{
			// Guards against a submit from Enter in the form while busy or with a blank name,
			// because the disabled OK button can't block that.
			if (!CanSubmit)
				return;

			// While busy, both inputs and both footer buttons render disabled.
			Model.IsBusy = true;

			try
			{
				string userName = Model.UserName.Trim();
				string password = Model.Password.Trim();

				string hint = string.Empty;

				var user = Project.UserManager.GetUserBySamName(userName, UserRetrieveActiveMode.OnlyActive);
				// CanLogin may fill hint through the ref argument, and that hint is passed to the
				// failure message.
				if (!user.IsNullOrEmpty() && user != null && user.CanLogin(password, ref hint))
				{
					saveUserNameHistory(userName);
					// Flush writes both saved values to the project's dynamic settings before the
					// modal closes.
					Project.SettingsDynamic.Flush();

					// Set before CloseAsync so the Closed callback and DisposeAsync that follow
					// the close don't also cancel the modal.
					didOkOrCancel = true;
					await BlazoredModal.CloseAsync(ModalResult.Ok(new WebProjectLoginComponentResult
					{
						UserSamName = user.SamName ?? string.Empty
					}));
				}
				else
				{
					await showLoginFailedAsync(hint);
				}
			}
			finally
			{
				// After a failed login the form is enabled again for another try. After a
				// successful close it stays busy.
				if (!didOkOrCancel)
					Model.IsBusy = false;
			}
		}

		private async Task showLoginFailedAsync(string additionalHint)
		{
			string caption = RuntimeBaseConfiguration.ApplicationTitle;
			// A blank hint gives the plain wrong-login text. Otherwise the trimmed hint is put
			// into the longer format string.
			string hintText =
				string.IsNullOrWhiteSpace(additionalHint)
				? Resources.Str_WebProjectLoginForm_WrongLoginData
				: string.Format(Resources.Str_WebProjectLoginForm_WrongLoginDataAdditionalHint, additionalHint.Trim());

			await MessageBoxComponentHelper.ShowMessageBox(this.Modal, this.Swal, new MessageBoxComponentInformation
			{
				Caption = caption,
				Text = hintText,
				Buttons = MessageBoxButtons.OK,
				Icon = MessageBoxIcon.Warning,
				DefaultButton = MessageBoxDefaultButton.Button1
			});
		}

		private void loadUserNameHistory()
		{
			// Cleared first so a second load doesn't duplicate entries in the list that the combo
			// box shows.
			userNameHistoryItems.Clear();

			string[]? history = StringHelper.DeserializeFromString<string[]>(
				PersistanceHelper.RestoreValue(this.Project.SettingsDynamic, UserNameHistoryKey, null) as string,
				useBase64: true);

			if (history == null)
				return;

			// Blank entries are dropped and the others are trimmed.
			foreach (string item in history.Where(item => !string.IsNullOrWhiteSpace(item)))
				userNameHistoryItems.Add(item.Trim());
		}

		private void saveUserNameHistory(string userName)
		{
			// The name that just logged in moves to the front, and any other casing of it is
			// removed. Example: history [alice, Bob, carol] and login "bob" gives [bob, alice,
			// carol]. At most ten names are kept.
			string[] history = userNameHistoryItems
				.Where(item => !string.IsNullOrWhiteSpace(item))
				.Where(item => !string.Equals(item, userName, StringComparison.OrdinalIgnoreCase))
				.Prepend(userName)
				.Take(10)
				.ToArray();

			PersistanceHelper.SaveValue(
				this.Project.SettingsDynamic,
				UserNameHistoryKey,
				history.Length == 0 ? string.Empty : StringHelper.SerializeToString(history));

			// Stored under the control key, which OnParametersSet reads to prefill the name next
			// time.
			PersistanceHelper.SaveValue(
				this.Project.SettingsDynamic,
				UserNameControlName,
				userName);
		}

		private async Task HidePopupCancel()
		{
			didOkOrCancel = true;

			await BlazoredModal.SafeCancelAsync();
		}

		/// <summary>
		/// Handles the popup closing by its close button. Without this the modal's result would
		/// never be set.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel)
				await HidePopupCancel();
		}

		/// <summary>
		/// If the component is torn down before OK or cancel, the modal is still cancelled so that
		/// whoever awaits the result gets an answer.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!didOkOrCancel)
				await HidePopupCancel();
		}

		/// <summary>
		/// The render tree is written by hand. Sequence numbers are fixed constants, so changing
		/// the structure means keeping them unique and in order.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddComponentParameter(1, "AllowResize", false);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "ShowHeader", true);
			builder.AddComponentParameter(4, "ShowFooter", true);
			builder.AddComponentParameter(5, "ShowCloseButton", true);
			builder.AddComponentParameter(6, "MinWidth", "420px");
			builder.AddComponentParameter(7, "MinHeight", "260px");
			builder.AddComponentParameter(8, "MaxWidth", "460px");
			builder.AddComponentParameter(9, "MaxHeight", "300px");
			builder.AddComponentParameter(10, "Width", "420px");
			builder.AddComponentParameter(11, "Height", "260px");
			builder.AddComponentParameter(12, "AllowDrag", true);
			builder.AddComponentParameter(13, "Scrollable", true);
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body p-4");
			builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

			builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
			{
				header.AddContent(18, DialogTitle);
			}));

			builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
			{
				body.OpenComponent<EditForm>(20);
				body.AddComponentParameter(21, "id", formId);
				body.AddComponentParameter(22, "Model", Model);
				// Uses OnSubmit, so the form runs no validation step and SaveAsync makes all the
				// checks itself.
				body.AddComponentParameter(23, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, SaveAsync));
				body.AddAttribute(24, "ChildContent", (RenderFragment<EditContext>)(loginFormContext => form =>
				{
					form.OpenElement(25, "div");
					form.AddAttribute(26, "class", "zp-form-control pb-3");
					form.OpenComponent<DxComboBox<string, string>>(27);
					// The combo box gets the live history list, which loadUserNameHistory fills in
					// place.
					form.AddComponentParameter(28, "Data", (IEnumerable<string>)userNameHistoryItems);
					form.AddComponentParameter(29, "InputId", "WebProjectLoginUserNameInput");
					form.AddComponentParameter(30, "AllowUserInput", true);
					form.AddComponentParameter(31, "SearchMode", ListSearchMode.AutoSearch);
					form.AddComponentParameter(32, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Auto);
					form.AddComponentParameter(33, "CssClass", "w-100");
					form.AddComponentParameter(34, "Enabled", !Model.IsBusy);
					form.AddComponentParameter(35, "Text", Model.UserName);
					// Each text change updates the model, so the next render recomputes CanSubmit
					// and the OK button state.
					form.AddComponentParameter(36, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.UserName = value));
					form.AddComponentParameter(37, "TextExpression", (Expression<Func<string>>)(() => Model.UserName));
					form.CloseComponent();
					form.AddMarkupContent(39, "<label for=\"WebProjectLoginUserNameInput\">Benutzername</label>");
					form.CloseElement();

					form.OpenElement(41, "div");
					form.AddAttribute(42, "class", "zp-form-control");
					form.OpenComponent<DxTextBox>(43);
					form.AddComponentParameter(44, "InputId", "WebProjectLoginPasswordInput");
					form.AddComponentParameter(45, "Password", true);
					form.AddComponentParameter(46, "Enabled", !Model.IsBusy);
					// OnInput pushes the password into the model on each keystroke rather than on
					// blur, so the value is current when Enter submits.
					form.AddComponentParameter(47, "BindValueMode", BindValueMode.OnInput);
					form.AddComponentParameter(48, "Text", Model.Password);
					form.AddComponentParameter(49, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.Password = value));
					form.AddComponentParameter(50, "TextExpression", (Expression<Func<string>>)(() => Model.Password));
					form.CloseComponent();
					form.AddMarkupContent(52, "<label for=\"WebProjectLoginPasswordInput\">Kennwort</label>");
					form.CloseElement();
				}));
				body.CloseComponent();
			}));

			builder.AddAttribute(53, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
			{
				footer.OpenElement(54, "button");
				// This button sits in the footer, outside the EditForm, so the form attribute that
				// matches formId ties it to that form's submit.
				footer.AddAttribute(55, "type", "submit");
				footer.AddAttribute(56, "form", formId);
				footer.AddAttribute(57, "class", "btn btn-primary");
				footer.AddAttribute(58, "disabled", !CanSubmit);
				footer.AddContent(59, "OK");
				footer.CloseElement();

				footer.OpenElement(61, "button");
				footer.AddAttribute(62, "type", "button");
				footer.AddAttribute(63, "class", "btn btn-secondary");
				footer.AddAttribute(64, "disabled", Model.IsBusy);
				footer.AddAttribute(65, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HidePopupCancel));
				footer.AddContent(66, "Abbrechen");
				footer.CloseElement();
			}));

			builder.CloseComponent();
		}

		/// <summary>
		/// One model instance lives as long as the component. The render, SaveAsync and CanSubmit
		/// all share it.
		/// </summary>
		private LoginModel Model { get; } = new();
		private readonly List<string> userNameHistoryItems = [];

		private sealed class LoginModel
		{
			public string UserName { get; set; } = string.Empty;
			public string Password { get; set; } = string.Empty;
			public bool IsBusy { get; set; }
		}
	}

	public static class WebProjectLoginComponentHelper
	{
		public static async Task<WebProjectLoginComponentResult?> ShowWebProjectLoginComponent(this IModalService modal, WebProject project)
		{
			var result =
				await ModalRefCountGuard.GuardCallAsync(
					async () =>
					{
						var modalOptions = new ModalOptions
						{
							UseCustomLayout = true
						};

						ModalParameters parameters = new ModalParameters();
						// The key must match the Project parameter's name for the modal to assign
						// it.
						parameters.Add("Project", project);

						var moda = modal.Show<WebProjectLoginComponent>(string.Empty, parameters, modalOptions);
						var modalResult = await moda.Result;

						return modalResult;
					});

			// A cancelled or dismissed dialog gives null here. Only a confirmed result carries the
			// user's SAM name.
			if (result.Confirmed)
				return result.GetData<WebProjectLoginComponentResult>();

			return null;
		}
	}

	public sealed class WebProjectLoginComponentResult
	{
		public string UserSamName { get; init; } = string.Empty;
	}
}
