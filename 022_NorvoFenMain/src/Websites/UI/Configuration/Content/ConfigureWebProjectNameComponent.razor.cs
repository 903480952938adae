using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Texturizing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.Websites.UI.Configuration.Content;

public sealed class ConfigureWebProjectNameComponent : RalvenorComponentBase
{
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	[Parameter]
    public ConfigureWebProjectComponentModel Model { get; set; } = null!;

	[Parameter]
	public bool ShowLogoSection { get; set; } = true;

	[Parameter]
	public bool ShowWebsiteNameSection { get; set; } = true;

	[Parameter]
	public bool ShowSearchFieldSection { get; set; } = true;

	[Parameter]
	public bool ShowAutoDarkModeSection { get; set; } = true;

	[Parameter]
	public bool ShowCopyrightSection { get; set; } = true;

	[Parameter]
	public bool ShowFooterLinkSection { get; set; } = true;

	[Parameter]
	public bool ShowTexturizeSection { get; set; } = true;

	/// <summary>
	/// Collects the rebuild reasons that StoreModel reports, one call per changed setting.
	/// </summary>
	[Parameter]
	public ConfigureWebProjectComponentResult ModalResults { get; set; } = null!;

	private void updateUi()
	{
		canTexturize = TexturizerHelper.IsEnabled;
		// A missing current version also counts as changeable: null?.VersionType gives null, and
		// null != Free is true.
		canChangeNorvoFenFooterLink = LicensingV17.LicenseManager.Instance.CurrentVersion?.VersionType != LicensingV17.VersionTypes.Free;
	}

	protected override async Task OnInitializedAsync()
    {
		updateUi();
		await base.OnInitializedAsync();
    }

    /// <summary>
    /// The base call runs first, then the model is filled; since this runs on every parameter set,
    /// the _modelFilled guard in checkFillModel keeps later sets from overwriting edits.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        checkFillModel();
    }

    private bool canTexturize;
	private bool canChangeNorvoFenFooterLink;

	/// <summary>
	/// Set once the model has been loaded, so project values are copied into the model at most once
	/// per component instance.
	/// </summary>
	private bool _modelFilled;

    private void checkFillModel()
    {
        // When Model is still null the flag stays false, so a later parameter set that supplies a
        // model will still fill it.
        if (_modelFilled || Model == null)
        {
            return;
        }

        _modelFilled = true;
        var project = MainHost.Instance.Project;
        var manager = project.AttributeManager;

		// Refreshes the license and texturizer flags before the footer-link value is derived from
		// canChangeNorvoFenFooterLink.
		updateUi();

        if (Model != null)
        {
            // With a Free license canChangeNorvoFenFooterLink is false, so the switch shows true
            // whatever the project stores; otherwise it mirrors NorvoFenFooterLinkVisible.
            Model.ShowNorvoFenFooterLink = !canChangeNorvoFenFooterLink || project.SettingsGeneral.NorvoFenFooterLinkVisible;
            Model.WebsiteName = manager.GetGlobalAttribute("web_name", "");
            Model.WebsiteSlogan = manager.GetGlobalAttribute("web_name_slogan", "");
            // Boolean attributes are stored as strings and parsed here; StoreModel writes them
            // back as "true" or "false".
            Model.ShowLogo = ConvertHelper.ToBoolean(manager.GetGlobalAttribute("show_web_logo", ""));
            Model.ShowWebsiteName = ConvertHelper.ToBoolean(manager.GetGlobalAttribute("show_web_name", ""));
            Model.ShowSearchBox = ConvertHelper.ToBoolean(manager.GetGlobalAttribute("search_field_visible", ""));
            Model.ShowCopyright = ConvertHelper.ToBoolean(manager.GetGlobalAttribute("show_copyright", ""));
            Model.CopyrightNotice = manager.GetGlobalAttribute("copyright_notice", null);
            Model.AutoDarkMode = ConvertHelper.ToBoolean(manager.GetGlobalAttribute("autodarkmode", ""));

            var texturizer = new TexturizerHelper(project);
            var values = texturizer.GetValues();
            Model.Texturize = values.WantApply;
        }
    }

    /// <summary>
    /// Each setting is written only through SetGlobalAttributeIfModified, and a rebuild reason is
    /// added only when that call returns true, so an unchanged form adds no reasons.
    /// </summary>
    public void StoreModel()
    {
        var project = MainHost.Instance.Project;
        var manager = project.AttributeManager;
        if (Model != null)
        {
			// The cleaned name is written back to the model as well, so the form and the stored
			// attribute hold the same text.
			var normalizedWebsiteName = sanitizeWebsiteName(Model.WebsiteName);
			Model.WebsiteName = normalizedWebsiteName;
			if (manager.SetGlobalAttributeIfModified("web_name", normalizedWebsiteName))
            {
                ModalResults.MarkAsNeedsRebuild("Website-Name wurde geändert.");
            }

            if (manager.SetGlobalAttributeIfModified("web_name_slogan", Model.WebsiteSlogan?.Trim()))
            {
                ModalResults.MarkAsNeedsRebuild("Website-Slogan wurde geändert.");
            }

            // Booleans are stored in lowercase invariant form: true becomes "True" and then
            // "true", matching what checkFillModel parses.
            if (manager.SetGlobalAttributeIfModified("show_web_logo", Model.ShowLogo.ToString(CultureInfo.InvariantCulture).ToLowerInvariant()))
            {
                ModalResults.MarkAsNeedsRebuild("Logo-Sichtbarkeit wurde geändert.");
            }

            if (manager.SetGlobalAttributeIfModified("show_web_name", Model.ShowWebsiteName.ToString(CultureInfo.InvariantCulture).ToLowerInvariant()))
            {
                ModalResults.MarkAsNeedsRebuild("Website-Name-Sichtbarkeit wurde geändert.");
            }

            if (manager.SetGlobalAttributeIfModified("search_field_visible", Model.ShowSearchBox.ToString(CultureInfo.InvariantCulture).ToLowerInvariant()))
            {
                ModalResults.MarkAsNeedsRebuild("Suchfeld-Sichtbarkeit wurde geändert.");
            }

			if (manager.SetGlobalAttributeIfModified("autodarkmode", Model.AutoDarkMode.ToString(CultureInfo.InvariantCulture).ToLowerInvariant()))
			{
				ModalResults.MarkAsNeedsRebuild("Auto-Dark-Mode wurde geändert.");
			}

			if (manager.SetGlobalAttributeIfModified("show_copyright", Model.ShowCopyright.ToString(CultureInfo.InvariantCulture).ToLowerInvariant()))
            {
                ModalResults.MarkAsNeedsRebuild("Copyright wurde geändert.");
            }

            if (manager.SetGlobalAttributeIfModified("copyright_notice", Model.CopyrightNotice?.Trim()))
            {
                ModalResults.MarkAsNeedsRebuild("Copyright-Hinweis wurde geändert.");
            }

            // The footer link lives in SettingsGeneral rather than the attribute manager, so
            // change detection is a plain comparison before assigning.
            if (project.SettingsGeneral.NorvoFenFooterLinkVisible != Model.ShowNorvoFenFooterLink)
            {
                project.SettingsGeneral.NorvoFenFooterLinkVisible = Model.ShowNorvoFenFooterLink;
                ModalResults.MarkAsNeedsRebuild("„Erstellt mit NorvoFen“ wurde geändert.");
            }

			// The texturizer values are rebuilt with only WantApply set from the model and saved
			// without a MarkAsNeedsRebuild call.
			var texturizer = new TexturizerHelper(project);
			var changes = new TexturizerValuesModel() { WantApply = Model.Texturize };
			texturizer.SetValues(changes);
		}
	}

    public void CheckIsValid(ValidationMessageStore validationMessageStore)
    {
    }

    public void SaveChanges()
    {
    }

    /// <summary>
    /// Offered only when the footer-link switch is locked; the OK and Cancel buttons get custom
    /// labels and anything but OK ends here.
    /// </summary>
    private async Task ShowFurtherNorvoFenFooterLinkInformation()
    {
        var r = await MessageBoxComponentHelper.ShowMessageBox(
            Modal, 
            Swal, 
            new MessageBoxComponentInformation
            {	                     
				Caption = "Information",						      
				Text = "Die Verlinkung zu NorvoFen können Sie ab der Express-Version entfernen",
	            Buttons = System.Windows.Forms.MessageBoxButtons.OKCancel,
	            Icon = System.Windows.Forms.MessageBoxIcon.Information,
            }.SetButtonText(
	            System.Windows.Forms.DialogResult.OK,          
	            "Meine Lizenz jetzt upgraden"
			).SetButtonText(
				System.Windows.Forms.DialogResult.Cancel,          
				"Jetzt nicht"
			)
		);
        if (r.Result != System.Windows.Forms.DialogResult.OK)
        {
			return;
        }
		var canUpgrade = LicensingV17.LicenseManager.Instance.CurrentVersion.VersionType == LicensingV17.VersionTypes.Free;
		// Free licenses go to the "buyfromfreewareversion" command, every other license type to
		// "UpgradeLicense".
		var target = canUpgrade ? "buyfromfreewareversion" : "UpgradeLicense";
		MainHost.Instance.ExecuteOnlineCommand(target);
	}

    private void ShowFurtherAutoDarkModeInformation()
    {
		// Hands the online command to IdleQueueProcessor with a description, rather than calling
		// ExecuteOnlineCommand inside the click handler as the footer-link path does.
		MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Auto-Dark-Mode'.", () => 
		{
			MainHost.Instance.ExecuteOnlineCommand("Auto-Dark-Mode");
		});
    }

	private void ShowTexturizeInformation()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Texturize-Project'.", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand("Texturize-Project");
		});
	}

	/// <summary>
	/// Trims the name, drops script and style elements together with their contents, then strips
	/// the remaining HTML tags.
	/// </summary>
	private static string sanitizeWebsiteName(string? value)
	{
		value = ProducerStringHelper.Trim(value);
		// Null or empty input after trimming is returned unchanged, skipping the regex.
		if (string.IsNullOrEmpty(value))
		{
			return value;
		}

		// The backreference \1 makes the closing tag match the opening name, Singleline lets .*?
		// cross line breaks, and the lazy match stops at the first closing tag; for example
		// "Shop<script>x</script> Name" becomes "Shop Name".
		var withoutUnsafeBlocks = Regex.Replace(value, @"<\s*(script|style)\b[^>]*>.*?<\s*/\s*\1\s*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);

		return ProducerStringHelper.StripHtmlTagsIntelliNew(withoutUnsafeBlocks);
    }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Nothing is rendered until a model has been supplied.
		if (Model == null)
		{
			return;
		}

		if (ShowLogoSection)
		{
			// Each section gets its own region so renderSwitch and renderTextBox can reuse
			// sequence numbers from 0 without clashing across calls.
			builder.OpenRegion(0);
			renderSwitch(builder, "ShowLogo", Model.ShowLogo, value => Model.ShowLogo = value, () => Model.ShowLogo, "Logo anzeigen");
			builder.CloseRegion();
		}

		if (ShowWebsiteNameSection)
		{
			builder.OpenRegion(1);
			renderSwitch(builder, "ShowWebsiteName", Model.ShowWebsiteName, value => Model.ShowWebsiteName = value, () => Model.ShowWebsiteName, "Website-Name anzeigen");
			builder.CloseRegion();

			builder.OpenRegion(2);
			// The name and slogan boxes become read-only while the website-name switch is off, but
			// keep their values.
			renderTextBox(builder, "pb-2", !Model.ShowWebsiteName, Model.WebsiteName, value => Model.WebsiteName = value, () => Model.WebsiteName, "Name");
			builder.CloseRegion();

			builder.OpenRegion(3);
			renderTextBox(builder, "pb-3", !Model.ShowWebsiteName, Model.WebsiteSlogan, value => Model.WebsiteSlogan = value, () => Model.WebsiteSlogan, "Slogan");
			builder.CloseRegion();
		}

		if (ShowSearchFieldSection)
		{
			builder.OpenRegion(4);
			renderSwitch(builder, "ShowSearchBox", Model.ShowSearchBox, value => Model.ShowSearchBox = value, () => Model.ShowSearchBox, "Suchfeld anzeigen");
			builder.CloseRegion();
		}

		if (ShowAutoDarkModeSection)
		{
			builder.OpenRegion(5);
			renderSwitch(builder, "AutoDarkMode", Model.AutoDarkMode, value => Model.AutoDarkMode = value, () => Model.AutoDarkMode,
				"Automatischer Dunkelmodus für veröffentlichte Website",
				infoClick: EventCallback.Factory.Create<MouseEventArgs>(this, ShowFurtherAutoDarkModeInformation));
			builder.CloseRegion();
		}

		if (ShowCopyrightSection)
		{
			builder.OpenRegion(6);
			renderSwitch(builder, "ShowCopyright", Model.ShowCopyright, value => Model.ShowCopyright = value, () => Model.ShowCopyright, "Copyright anzeigen");
			builder.CloseRegion();

			builder.OpenRegion(7);
			renderTextBox(builder, "pb-3", !Model.ShowCopyright, Model.CopyrightNotice, value => Model.CopyrightNotice = value, () => Model.CopyrightNotice, "Copyright-Hinweis");
			builder.CloseRegion();
		}

		if (ShowFooterLinkSection)
		{
			builder.OpenRegion(8);
			renderSwitch(builder, "ShowNorvoFenFooterLink", Model.ShowNorvoFenFooterLink, value => Model.ShowNorvoFenFooterLink = value, () => Model.ShowNorvoFenFooterLink,
				"„Erstellt mit NorvoFen“ anzeigen",
				disabled: !canChangeNorvoFenFooterLink,
				infoClick: canChangeNorvoFenFooterLink
					? null
					: EventCallback.Factory.Create<MouseEventArgs>(this, ShowFurtherNorvoFenFooterLinkInformation));
			builder.CloseRegion();
		}

		// Hidden unless both the caller asks for it and TexturizerHelper reported it enabled in
		// the last updateUi call.
		if (ShowTexturizeSection && canTexturize)
		{
			builder.OpenRegion(9);
			renderSwitch(builder, "Texturize", Model.Texturize, value => Model.Texturize = value, () => Model.Texturize,
				"Texte typografisch formatieren (falls möglich)",
				infoClick: EventCallback.Factory.Create<MouseEventArgs>(this, ShowTexturizeInformation));
			builder.CloseRegion();
		}
	}

	/// <summary>
	/// Renders a Bootstrap-style switch: a label wrapping an InputCheckbox, followed by an optional
	/// info icon inside the same inner div.
	/// </summary>
	private void renderSwitch(
		RenderTreeBuilder builder,
		string id,
		bool value,
		Action<bool> setValue,
		Expression<Func<bool>> valueExpression,
		string text,
		bool? disabled = null,
		EventCallback<MouseEventArgs>? infoClick = null)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-2");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "form-check form-switch");
		builder.OpenElement(4, "label");
		builder.AddAttribute(5, "class", "form-check-label");
		builder.AddAttribute(6, "for", id);
		builder.OpenComponent<InputCheckbox>(7);
		builder.AddComponentParameter(8, "class", "form-check-input");
		// The disabled parameter is passed only when a value was given, so callers that omit it
		// leave the checkbox's default in place.
		if (disabled.HasValue)
		{
			builder.AddComponentParameter(9, "disabled", disabled.Value);
		}
		builder.AddComponentParameter(10, "type", "checkbox");
		builder.AddComponentParameter(11, "role", "switch");
		builder.AddComponentParameter(12, "id", id);
		builder.AddComponentParameter(13, "Value", value);
		// Value, ValueChanged and ValueExpression together form the two-way binding that
		// InputCheckbox expects; setValue writes straight into the model property.
		builder.AddComponentParameter(14, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
		builder.AddComponentParameter(15, "ValueExpression", valueExpression);
		builder.CloseComponent();
		builder.AddContent(16, " " + text + " ");
		builder.CloseElement();

		// The icon is emitted only when a callback is supplied, and its click runs that callback.
		if (infoClick.HasValue)
		{
			builder.OpenElement(17, "i");
			builder.AddAttribute(18, "class", "ps-2 text-info bi bi-info-circle");
			builder.AddAttribute(19, "title", "Weitere Informationen");
			builder.AddAttribute(20, "onclick", infoClick.Value);
			builder.CloseElement();
		}

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Renders a DevExpress text box bound through Text, TextChanged and TextExpression, with the
	/// label placed after the box inside a zp-form-control div.
	/// </summary>
	private void renderTextBox(
		RenderTreeBuilder builder,
		string cssClass,
		bool readOnly,
		string? text,
		Action<string> setText,
		Expression<Func<string>> textExpression,
		string label)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", cssClass);
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "zp-form-control");
		builder.OpenComponent<DxTextBox>(4);
		builder.AddComponentParameter(5, "ReadOnly", readOnly);
		builder.AddComponentParameter(6, "CssClass", "w-100");
		builder.AddComponentParameter(7, "Text", text);
		builder.AddComponentParameter(8, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
		builder.AddComponentParameter(9, "TextExpression", textExpression);
		builder.CloseComponent();
		builder.OpenElement(10, "label");
		builder.AddContent(11, label);
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}
}
