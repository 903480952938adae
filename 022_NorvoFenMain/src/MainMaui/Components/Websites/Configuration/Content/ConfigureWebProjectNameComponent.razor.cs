using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Rendering.Texturizing;
using NorvoFen.LicensingV17;

using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.MainMaui.Components.Websites.Configuration.Content;

public sealed class ConfigureWebProjectNameComponent : RalvenorComponentBase
{
	[Inject]
	MainFormContext Context { get; set; }

	[Parameter]
	public ConfigureWebProjectComponentModel Model { get; set; }

	/// <summary>
	/// StoreModel calls this without a null check whenever an attribute changes, so it must be
	/// supplied before StoreModel runs.
	/// </summary>
	[Parameter]
	public ConfigureWebProjectComponentResult ModalResults { get; set; }

	/// <summary>
	/// Decides whether the texturize switch is rendered at all; refreshed by updateUi.
	/// </summary>
	private bool canTexturize = false;
	/// <summary>
	/// False only when a current license version exists and is not of the standard type; then the
	/// footer-link switch is disabled and forced on during the fill.
	/// </summary>
	private bool canChangeNorvoFenFooterLink = false;
	/// <summary>
	/// Makes the fill from project data happen once per component instance, so later parameter
	/// updates do not overwrite the user's edits in the Model.
	/// </summary>
	private bool _modelFilled = false;

	/// <summary>
	/// Refreshes the flags that the fill and the rendering depend on. A null CurrentVersion counts
	/// as changeable because of the ?? true fallback.
	/// </summary>
	private void updateUi()
	{
		// Can we texturize?
		this.canTexturize = TexturizerHelper.IsEnabled;

		// Can we change it?
		this.canChangeNorvoFenFooterLink = LicenseManager.Instance.CurrentVersion?.IsTypeStandard ?? true;
	}

	protected override async Task OnInitializedAsync()
	{
		// The flags are set before the first render, so the conditional footer icon and texturize
		// block start in the right state.
		this.updateUi();
		await base.OnInitializedAsync();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		// The fill runs here rather than in initialization because Model is a parameter and may
		// arrive null first and be supplied on a later parameter set.
		this.checkFillModel();
	}

	private void checkFillModel()
	{
		// A null Model returns without setting the flag, so a later non-null Model is still
		// filled.
		if (this._modelFilled || this.Model == null)
		{
			return;
		}
		this._modelFilled = true;

		WebProject project = MainHost.Instance.Project;
		WebAttributeManager attributeManager = project.AttributeManager;

		// Update UI.
		this.updateUi();

		// Get data
		if (this.Model != null)
		{
			// Example: with canChangeNorvoFenFooterLink false the result is true whatever the
			// project setting says; with it true the stored project setting is used as is.
			this.Model.ShowNorvoFenFooterLink = !this.canChangeNorvoFenFooterLink || project.SettingsGeneral.NorvoFenFooterLinkVisible;
			// A missing attribute yields the supplied empty default rather than null.
			this.Model.WebsiteName = attributeManager.GetGlobalAttribute("web_name", "");
			this.Model.WebsiteSlogan = attributeManager.GetGlobalAttribute("web_name_slogan", "");
			// The flags are stored as strings, which ConvertHelper.ToBoolean turns back into
			// bools; StoreModel writes them as lowercase "true" or "false".
			this.Model.ShowLogo = ConvertHelper.ToBoolean(attributeManager.GetGlobalAttribute("show_web_logo", ""));
			this.Model.ShowWebsiteName = ConvertHelper.ToBoolean(attributeManager.GetGlobalAttribute("show_web_name", ""));
			this.Model.ShowSearchBox = ConvertHelper.ToBoolean(attributeManager.GetGlobalAttribute("search_field_visible", ""));
			this.Model.ShowCopyright = ConvertHelper.ToBoolean(attributeManager.GetGlobalAttribute("show_copyright", ""));
			this.Model.AutoDarkMode = ConvertHelper.ToBoolean(attributeManager.GetGlobalAttribute("autodarkmode", ""));

			// Get texturizing
			TexturizerValuesModel m = new TexturizerHelper(project).GetValues();
			this.Model.Texturize = m.WantApply;
		}
	}

	/// <summary>
	/// Each attribute is written with SetGlobalAttributeIfModified. When that call returns true, a
	/// German reason text is added to ModalResults so the dialog knows a rebuild is needed.
	/// Unchanged values add nothing.
	/// </summary>
	public void StoreModel()
	{
		WebProject project = MainHost.Instance.Project;
		WebAttributeManager attributeManager = project.AttributeManager;

		// Update attributes.
		if (this.Model != null)
		{
			// The name and slogan are trimmed before comparison, so whitespace-only edits at
			// either end do not trigger a rebuild. A null value is passed through as null.
			if (attributeManager.SetGlobalAttributeIfModified("web_name", this.Model.WebsiteName?.Trim()))
			{
				this.ModalResults.MarkAsNeedsRebuild("Website-Name wurde geändert.");
			}
			if (attributeManager.SetGlobalAttributeIfModified("web_name_slogan", this.Model.WebsiteSlogan?.Trim()))
			{
				this.ModalResults.MarkAsNeedsRebuild("Website-Slogan wurde geändert.");
			}
			// bool.ToString gives "True" or "False"; lowercasing gives "true" or "false", the same
			// spelling used for every flag below.
			if (attributeManager.SetGlobalAttributeIfModified("show_web_logo", this.Model.ShowLogo.ToString(System.Globalization.CultureInfo.InvariantCulture).ToLowerInvariant()))
			{
				this.ModalResults.MarkAsNeedsRebuild("Logo-Sichtbarkeit wurde geändert.");
			}
			if (attributeManager.SetGlobalAttributeIfModified("show_web_name", this.Model.ShowWebsiteName.ToString(System.Globalization.CultureInfo.InvariantCulture).ToLowerInvariant()))
			{
				this.ModalResults.MarkAsNeedsRebuild("Website-Name-Sichtbarkeit wurde geändert.");
			}
			if (attributeManager.SetGlobalAttributeIfModified("search_field_visible", this.Model.ShowSearchBox.ToString(System.Globalization.CultureInfo.InvariantCulture).ToLowerInvariant()))
			{
				this.ModalResults.MarkAsNeedsRebuild("Suchfeld-Sichtbarkeit wurde geändert.");
			}
			if (attributeManager.SetGlobalAttributeIfModified("autodarkmode", this.Model.AutoDarkMode.ToString(System.Globalization.CultureInfo.InvariantCulture).ToLowerInvariant()))
			{
				this.ModalResults.MarkAsNeedsRebuild("Auto-Dark-Mode wurde geändert.");
			}
			if (attributeManager.SetGlobalAttributeIfModified("show_copyright", this.Model.ShowCopyright.ToString(System.Globalization.CultureInfo.InvariantCulture).ToLowerInvariant()))
			{
				this.ModalResults.MarkAsNeedsRebuild("Copyright wurde geändert.");
			}

			// Written on every store without any rebuild mark, unlike the attributes above.
			project.SettingsGeneral.NorvoFenFooterLinkVisible = this.Model.ShowNorvoFenFooterLink;

			// Texturizing
			// Hint: We always store it as we can't know what to store here.
			new TexturizerHelper(project).SetValues(new TexturizerValuesModel()
			{
				WantApply = this.Model.Texturize,
			});
		}
	}

	/// <summary>
	/// Adds no messages, so this section never makes the dialog invalid.
	/// </summary>
	public void CheckIsValid(ValidationMessageStore validationMessageStore)
	{
		// Nothing to check
	}

	/// <summary>
	/// Does nothing; the data is written in StoreModel.
	/// </summary>
	public void SaveChanges()
	{
		// Ok... but actually we haven't changed something.
	}

	/// <summary>
	/// The dialog is queued on the idle queue under a descriptive key rather than opened inside the
	/// click handler. It is shown modally over the main window and disposed by the using block when
	/// it closes.
	/// </summary>
	private void ShowFurtherNorvoFenFooterLinkInformation()
	{
		MainHost.Instance.IdleQueueProcessor.Add("LicenseLimitExeededMessageBoxForm.", () =>
		{
			using (LicenseLimitExeededMessageBoxForm form = new LicenseLimitExeededMessageBoxForm())
			{
				form.ShowDialog(this.Context.MainForm);
			}
		});
	}

	/// <summary>
	/// Queues the online command with a null argument; it runs when the idle queue processes it.
	/// </summary>
	private void ShowFurtherAutoDarkModeInformation()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Auto-Dark-Mode'.", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand("Auto-Dark-Mode", null);
		});
	}

	/// <summary>
	/// Same pattern as the dark-mode info: an online command with a null argument, queued on the
	/// idle queue.
	/// </summary>
	private void ShowTexturizeInformation()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Texturize-Project'.", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand("Texturize-Project", null);
		});
	}

	/// <summary>
	/// Renders nothing until a Model exists. Sequence numbers are fixed per position, and the
	/// conditional blocks use their own ranges, so the renderer's diff stays stable when those
	/// blocks appear or disappear.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (this.Model == null)
		{
			return;
		}

		// Show logo.
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-2");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "form-check form-switch");
		builder.OpenElement(4, "label");
		builder.AddAttribute(5, "class", "form-check-label");
		builder.AddAttribute(6, "for", "ShowLogo");
		builder.OpenComponent<InputCheckbox>(7);
		builder.AddComponentParameter(8, "class", "form-check-input");
		builder.AddComponentParameter(9, "type", "checkbox");
		builder.AddComponentParameter(10, "role", "switch");
		builder.AddComponentParameter(11, "id", "ShowLogo");
		builder.AddComponentParameter(12, "Value", this.Model.ShowLogo);
		builder.AddComponentParameter(13, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => this.Model.ShowLogo = value));
		// InputCheckbox derives from InputBase, which requires ValueExpression to identify the
		// bound field.
		builder.AddComponentParameter(14, "ValueExpression", (Expression<Func<bool>>)(() => this.Model.ShowLogo));
		builder.CloseComponent();
		builder.AddMarkupContent(15, "\n\t\t\t\tLogo anzeigen\n\t\t\t");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		// Show website name.
		builder.OpenElement(16, "div");
		builder.AddAttribute(17, "class", "pb-2");
		builder.OpenElement(18, "div");
		builder.AddAttribute(19, "class", "form-check form-switch");
		builder.OpenElement(20, "label");
		builder.AddAttribute(21, "class", "form-check-label");
		builder.AddAttribute(22, "for", "ShowWebsiteName");
		builder.OpenComponent<InputCheckbox>(23);
		builder.AddComponentParameter(24, "class", "form-check-input");
		builder.AddComponentParameter(25, "type", "checkbox");
		builder.AddComponentParameter(26, "role", "switch");
		builder.AddComponentParameter(27, "id", "ShowWebsiteName");
		builder.AddComponentParameter(28, "Value", this.Model.ShowWebsiteName);
		builder.AddComponentParameter(29, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => this.Model.ShowWebsiteName = value));
		builder.AddComponentParameter(30, "ValueExpression", (Expression<Func<bool>>)(() => this.Model.ShowWebsiteName));
		builder.CloseComponent();
		builder.AddMarkupContent(31, "\n\t\t\t\tWebsite-Name anzeigen\n\t\t\t");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(32, "\n    ");

		// Website name.
		builder.OpenElement(33, "div");
		builder.AddAttribute(34, "class", "pb-2");
		builder.OpenElement(35, "div");
		builder.AddAttribute(36, "class", "zp-form-control");
		builder.OpenComponent<DxTextBox>(37);
		// While the website name is hidden, the name box is read-only but keeps its value, and
		// StoreModel still saves that value.
		builder.AddComponentParameter(38, "ReadOnly", !this.Model.ShowWebsiteName);
		builder.AddComponentParameter(39, "CssClass", "w-100");
		builder.AddComponentParameter(40, "Text", this.Model.WebsiteName);
		builder.AddComponentParameter(41, "TextChanged", EventCallback.Factory.Create<string>(this, value => this.Model.WebsiteName = value));
		builder.AddComponentParameter(42, "TextExpression", (Expression<Func<string>>)(() => this.Model.WebsiteName));
		builder.CloseComponent();
		builder.AddMarkupContent(43, "\n            ");
		builder.AddMarkupContent(44, "<label>Name</label>");
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(45, "\n    ");

		// Website slogan.
		builder.OpenElement(46, "div");
		builder.AddAttribute(47, "class", "pb-3");
		builder.OpenElement(48, "div");
		builder.AddAttribute(49, "class", "zp-form-control");
		builder.OpenComponent<DxTextBox>(50);
		// The slogan also depends on ShowWebsiteName, not on a switch of its own.
		builder.AddComponentParameter(51, "ReadOnly", !this.Model.ShowWebsiteName);
		builder.AddComponentParameter(52, "CssClass", "w-100");
		builder.AddComponentParameter(53, "Text", this.Model.WebsiteSlogan);
		builder.AddComponentParameter(54, "TextChanged", EventCallback.Factory.Create<string>(this, value => this.Model.WebsiteSlogan = value));
		builder.AddComponentParameter(55, "TextExpression", (Expression<Func<string>>)(() => this.Model.WebsiteSlogan));
		builder.CloseComponent();
		builder.AddMarkupContent(56, "\n            ");
		builder.AddMarkupContent(57, "<label>Slogan</label>");
		builder.CloseElement();
		builder.CloseElement();

		// Show search box.
		builder.OpenElement(58, "div");
		builder.AddAttribute(59, "class", "pb-2");
		builder.OpenElement(60, "div");
		builder.AddAttribute(61, "class", "form-check form-switch");
		builder.OpenElement(62, "label");
		builder.AddAttribute(63, "class", "form-check-label");
		builder.AddAttribute(64, "for", "ShowSearchBox");
		builder.OpenComponent<InputCheckbox>(65);
		builder.AddComponentParameter(66, "class", "form-check-input");
		builder.AddComponentParameter(67, "type", "checkbox");
		builder.AddComponentParameter(68, "role", "switch");
		builder.AddComponentParameter(69, "id", "ShowSearchBox");
		builder.AddComponentParameter(70, "Value", this.Model.ShowSearchBox);
		builder.AddComponentParameter(71, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => this.Model.ShowSearchBox = value));
		builder.AddComponentParameter(72, "ValueExpression", (Expression<Func<bool>>)(() => this.Model.ShowSearchBox));
		builder.CloseComponent();
		builder.AddMarkupContent(73, "\n\t\t\t\tSuchfeld anzeigen\n\t\t\t");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		// Automatic dark mode.
		builder.OpenElement(74, "div");
		builder.AddAttribute(75, "class", "pb-2");
		builder.OpenElement(76, "div");
		builder.AddAttribute(77, "class", "form-check form-switch");
		builder.OpenElement(78, "label");
		builder.AddAttribute(79, "class", "form-check-label");
		builder.AddAttribute(80, "for", "AutoDarkMode");
		builder.OpenComponent<InputCheckbox>(81);
		builder.AddComponentParameter(82, "class", "form-check-input");
		builder.AddComponentParameter(83, "type", "checkbox");
		builder.AddComponentParameter(84, "role", "switch");
		builder.AddComponentParameter(85, "id", "AutoDarkMode");
		builder.AddComponentParameter(86, "Value", this.Model.AutoDarkMode);
		builder.AddComponentParameter(87, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => this.Model.AutoDarkMode = value));
		builder.AddComponentParameter(88, "ValueExpression", (Expression<Func<bool>>)(() => this.Model.AutoDarkMode));
		builder.CloseComponent();
		builder.AddMarkupContent(89, "\n\t\t\t\tAutomatischer Dunkelmodus für veröffentlichte Website\n\t\t\t");
		builder.CloseElement();
		builder.AddMarkupContent(90, "\n\t\t\t");
		builder.OpenElement(91, "i");
		builder.AddAttribute(92, "class", "ps-2 text-info bi bi-info-circle");
		builder.AddAttribute(93, "title", "Weitere Informationen");
		// The callback is created with this component as receiver, so the component re-renders
		// after the click; the actual work is queued.
		builder.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.ShowFurtherAutoDarkModeInformation));
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		// Show copyright.
		builder.OpenElement(95, "div");
		builder.AddAttribute(96, "class", "pb-2");
		builder.OpenElement(97, "div");
		builder.AddAttribute(98, "class", "form-check form-switch");
		builder.OpenElement(99, "label");
		builder.AddAttribute(100, "class", "form-check-label");
		builder.AddAttribute(101, "for", "ShowCopyright");
		builder.OpenComponent<InputCheckbox>(102);
		builder.AddComponentParameter(103, "class", "form-check-input");
		builder.AddComponentParameter(104, "type", "checkbox");
		builder.AddComponentParameter(105, "role", "switch");
		builder.AddComponentParameter(106, "id", "ShowCopyright");
		builder.AddComponentParameter(107, "Value", this.Model.ShowCopyright);
		builder.AddComponentParameter(108, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => this.Model.ShowCopyright = value));
		builder.AddComponentParameter(109, "ValueExpression", (Expression<Func<bool>>)(() => this.Model.ShowCopyright));
		builder.CloseComponent();
		builder.AddMarkupContent(110, "\n\t\t\t\tCopyright anzeigen\n\t\t\t");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		// Footer link.
		builder.OpenElement(111, "div");
		builder.AddAttribute(112, "class", "pb-2");
		builder.OpenElement(113, "div");
		builder.AddAttribute(114, "class", "form-check form-switch");
		builder.OpenElement(115, "label");
		builder.AddAttribute(116, "class", "form-check-label");
		builder.AddAttribute(117, "for", "ShowNorvoFenFooterLink");
		builder.OpenComponent<InputCheckbox>(118);
		builder.AddComponentParameter(119, "class", "form-check-input");
		// Together with the forced value from the fill, a locked license shows the link as on and
		// does not let it be switched off.
		builder.AddComponentParameter(120, "disabled", !this.canChangeNorvoFenFooterLink);
		builder.AddComponentParameter(121, "type", "checkbox");
		builder.AddComponentParameter(122, "role", "switch");
		builder.AddComponentParameter(123, "id", "ShowNorvoFenFooterLink");
		builder.AddComponentParameter(124, "Value", this.Model.ShowNorvoFenFooterLink);
		builder.AddComponentParameter(125, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => this.Model.ShowNorvoFenFooterLink = value));
		builder.AddComponentParameter(126, "ValueExpression", (Expression<Func<bool>>)(() => this.Model.ShowNorvoFenFooterLink));
		builder.CloseComponent();
		builder.AddMarkupContent(127, "\n\t\t        „Erstellt mit NorvoFen“ anzeigen\n\t        ");
		builder.CloseElement();
		// The info icon appears only when the switch is locked and leads to the license dialog.
		if (!this.canChangeNorvoFenFooterLink)
		{
			builder.OpenElement(128, "i");
			builder.AddAttribute(129, "class", "ps-2 text-info bi bi-info-circle");
			builder.AddAttribute(130, "title", "Weitere Informationen");
			builder.AddAttribute(131, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.ShowFurtherNorvoFenFooterLinkInformation));
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();

		// Texturizing.
		if (this.canTexturize)
		{
			builder.OpenElement(132, "div");
			builder.AddAttribute(133, "class", "pb-2");
			builder.OpenElement(134, "div");
			builder.AddAttribute(135, "class", "form-check form-switch");
			builder.OpenElement(136, "label");
			builder.AddAttribute(137, "class", "form-check-label");
			builder.AddAttribute(138, "for", "Texturize");
			builder.OpenComponent<InputCheckbox>(139);
			builder.AddComponentParameter(140, "class", "form-check-input");
			builder.AddComponentParameter(141, "type", "checkbox");
			builder.AddComponentParameter(142, "role", "switch");
			builder.AddComponentParameter(143, "id", "Texturize");
			builder.AddComponentParameter(144, "Value", this.Model.Texturize);
			builder.AddComponentParameter(145, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => this.Model.Texturize = value));
			builder.AddComponentParameter(146, "ValueExpression", (Expression<Func<bool>>)(() => this.Model.Texturize));
			builder.CloseComponent();
			builder.AddMarkupContent(147, "\n\t\t\t\t\tTexte typografisch formatieren (falls möglich)\n\t\t\t\t");
			builder.CloseElement();
			builder.AddMarkupContent(148, "\n\t\t\t\t");
			builder.OpenElement(149, "i");
			builder.AddAttribute(150, "class", "ps-2 text-info bi bi-info-circle");
			builder.AddAttribute(151, "title", "Weitere Informationen");
			builder.AddAttribute(152, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.ShowTexturizeInformation));
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
