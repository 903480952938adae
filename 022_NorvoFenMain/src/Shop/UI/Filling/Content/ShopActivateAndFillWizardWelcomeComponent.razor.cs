/*
 * Renders the wizard's welcome page, where the user enters the e-mail address stored in the model.
 * Text box edits flow through the emailAddress property into Model.EMailAddress, and each change
 * notifies the parent through NeedUpdateUi. CheckIsValid is the page's validity check: it trims
 * and tests the address and, given a message store, records or clears the message shown under the
 * field. Pressing Enter in the box copies the current text, validates it without a store and asks
 * the parent to advance.
 */
using System.Linq.Expressions;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Shop.UI.Filling.Content
{
	/// <summary>
	/// Welcome page for the shop activate and fill wizard.
	/// </summary>
	public sealed class ShopActivateAndFillWizardWelcomeComponent : NorvoFen.Main.UI.Base.RalvenorComponentBase
	{
		/// <summary>
		/// Blocks re-entrant NeedUpdateUi calls while one is being started from the property
		/// setter.
		/// </summary>
		private bool _insideUpdateUi;
		private DevExpress.Blazor.DxTextBox
												emailTextBox;

		/// <summary>
		/// Controller reference.
		/// </summary>
		[Inject]
		private Shell.MainWindow.Context.MainFormContext Context
														{ get; set; }

		/// <summary>
		/// Model reference.
		/// </summary>
		[Parameter]
		public ShopActivateAndFillWizardComponentModel Model
														{ get; set; }

		/// <summary>
		/// NeedUpdateUi callback.
		/// </summary>
		[Parameter]
		public EventCallback NeedUpdateUi
														{ get; set; }

		/// <summary>
		/// WantGotoNext callback.
		/// </summary>
		[Parameter]
		public EventCallback WantGotoNext
														{ get; set; }

		/// <summary>
		/// Bridges the text box and the model. Reads yield an empty string without a Model, and
		/// writes are dropped in that case.
		/// </summary>
		private string emailAddress
														{
														get { return Model?.EMailAddress ?? string.Empty; }
														set
															{
															if (Model == null)
															{
																return;
															}

															Model.EMailAddress = value;

															// Every accepted edit notifies the parent, so it can
															// re-evaluate its navigation state while the user
															// types.
															updateUi();
															}
														} ////	Property

		/// <summary>
		/// Dialog specific check of whether the data would be valid to move into the next page.
		/// </summary>
		public bool CheckIsValid(Microsoft.AspNetCore.Components.Forms.ValidationMessageStore messageStore)
		{
			if (Model == null)
			{
				return false;
			}

			// Trims surrounding spaces before testing, so an address with trailing blanks still
			// passes.
			if (!StringHelper.IsValidEMailAddress(Model.EMailAddress.Trim()))
			{
				// The message is keyed to the Model.EMailAddress field, the same expression the
				// ValidationMessage below uses, so it appears under the input.
				messageStore?.Add(() => Model.EMailAddress, "Bitte geben Sie eine gültige E-Mail-Adresse ein.");
				return false;
			}

			messageStore?.Clear(() => Model.EMailAddress);

			return true;
		} ////	Method

		/// <summary>
		/// Calls the UI update during the rendering cycle.
		/// </summary>
		private void updateUi()
		{
			// The flag guards only the synchronous start of the callback, because the returned
			// task is not awaited here.
			if (_insideUpdateUi)
			{
				return;
			}

			_insideUpdateUi = true;

			try
			{
				NeedUpdateUi.InvokeAsync();
			}
			finally
			{
				_insideUpdateUi = false;
			}
		} ////	Method

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (!firstRender)
			{
				return;
			}

			// The reference is captured during rendering, so it is normally set by the first
			// after-render pass. The null check covers the case where it is not.
			if (emailTextBox != null)
			{
				await emailTextBox.FocusAsync();
			}

			if (NeedUpdateUi.HasDelegate)
			{
				await NeedUpdateUi.InvokeAsync();
			}
		} ////	Method

		private async Task OnEmailKeyDown(KeyboardEventArgs e)
		{
			if (e.Key != "Enter")
			{
				return;
			}

			// Copies the box's current text into the model before validating, so the check sees
			// exactly what is displayed.
			string currentText = emailTextBox?.Text;

			if (currentText != null)
			{
				emailAddress = currentText;
			}

			// Passing null validates without adding or clearing any message. An invalid address
			// just keeps the page.
			if (!CheckIsValid(null))
			{
				return;
			}

			if (WantGotoNext.HasDelegate)
			{
				await WantGotoNext.InvokeAsync();
			}
		} ////	Method

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "shop-activate-welcome h-100");

			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "shop-activate-welcome__content");
			builder.AddMarkupContent(4, "<p>Dieser Assistent fügt in Ihre bestehende Website einen Shop ein.</p>");

			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "shop-activate-welcome__field");
			builder.AddAttribute(7, "data-testid", "zp-dialog-shop-activate-email-field");

			builder.OpenElement(8, "div");
			builder.AddAttribute(9, "class", "zp-form-control");

			builder.OpenComponent<DxTextBox>(10);
			builder.AddComponentParameter(11, "InputId", "ShopActivateEmailInput");
			// OnInput binding updates emailAddress on every keystroke rather than only when focus
			// leaves.
			builder.AddComponentParameter(12, "BindValueMode", BindValueMode.OnInput);
			builder.AddComponentParameter(13, "CssClass", "w-100 focus-me-on-load");
			builder.AddComponentParameter(14, "NullText", "Für Empfang und Versand von Bestellungen");
			builder.AddComponentParameter(15, "type", "email");
			builder.AddComponentParameter(16, "inputmode", "email");
			builder.AddComponentParameter(17, "autocomplete", "email");
			builder.AddComponentParameter(18, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnEmailKeyDown));
			builder.AddComponentParameter(19, "Text", emailAddress);
			builder.AddComponentParameter(20, "TextChanged", EventCallback.Factory.Create<string>(this, value => emailAddress = value));
			// TextExpression identifies the bound field for form validation integration.
			builder.AddComponentParameter(21, "TextExpression", (Expression<Func<string>>)(() => emailAddress));
			builder.AddComponentReferenceCapture(22, value => emailTextBox = (DxTextBox)value);
			builder.CloseComponent();

			builder.AddMarkupContent(23, "<label>Ihre E-Mail-Adresse</label>");
			builder.CloseElement();

			// Skipped without a Model, because the For expression dereferences Model.
			if (Model != null)
			{
				builder.OpenComponent<ValidationMessage<string>>(24);
				builder.AddComponentParameter(25, "For", (Expression<Func<string>>)(() => Model.EMailAddress));
				builder.CloseComponent();
			}

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		} ////	Method
	} ////	Class
}
