/*
 * Lets the user edit a web project's SEO settings: the analytics tracking code, whether a sitemap
 * and a robots.txt file are generated, and extra robots.txt lines. On the first parameter set,
 * checkFillModel copies these into the shared Model from the project settings, RobotsTxtController
 * and the global attribute "google_analytics". It also records the starting sitemap flag,
 * robots.txt flag and robots.txt text. The rendered inputs edit Model directly. StoreModel writes
 * Model back, compares it with the recorded starting values, requests deletion of files whose
 * generation was switched off, and reports needed rebuilds or build-state updates through
 * ModalResults.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBusinessLogic.Rendering.RobotsTxt;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

using DevExpress.Blazor;

#nullable enable

namespace NorvoFen.Main.MainMaui.Components.Websites.Configuration.Content;

/// <summary>
/// Unlike the Open Graph component, this one keeps its edits in the shared Model and saves them
/// from there.
/// </summary>
public sealed class ConfigureWebProjectSeoComponent
	: RalvenorComponentBase
{
	#region Component Parameters

	/// <summary>
	/// Filled by checkFillModel, edited by the bound inputs and read by StoreModel. While it is
	/// null, nothing is rendered, loaded or stored.
	/// </summary>
	[Parameter]
	public ConfigureWebProjectComponentModel Model
		{ get; set; }

	/// <summary>
	/// StoreModel calls this whenever a change needs a rebuild or a build-state update, so it must
	/// be set before StoreModel runs.
	/// </summary>
	[Parameter]
	public ConfigureWebProjectComponentResult ModalResults
		{ get; set; }

	#endregion

	#region Private Properties

	/// <summary>
	/// Gets the injected context.
	/// </summary>
	[Inject]
	private MainFormContext Context
		{ get; set; }

	#endregion

	#region Private Methods

	/// <summary>
	/// When false, only the robots.txt switch is disabled; the content memo's enabled state follows
	/// Model.GenerateRobotsTxt.
	/// </summary>
	bool canRobotsTxt;

	/// <summary>
	/// Queries the license on every call; it is called both at initialization and again during the
	/// one-time load.
	/// </summary>
	private void updateUi()
	{
		canRobotsTxt = (LicenseManager.Instance.HasFeature(FeatureTypes.RobotsTxt));
	}
	
	#endregion

	#region Implementation of ZetaComponentBase

	protected override async Task OnInitializedAsync()
	{
		updateUi();

		await base.OnInitializedAsync();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		checkFillModel();
	}

	private bool _modelFilled;

	/// <summary>
	/// Runs once: _modelFilled is set before the null check on Model, so a Model supplied only on a
	/// later parameter set is never loaded from the project.
	/// </summary>
	private void checkFillModel()
	{
		if (_modelFilled)
		{
			return;
		}

		_modelFilled = true;

		var webProject =
			MainHost.Instance
				.Project;

		var attributeManager =
			webProject.AttributeManager;

		updateUi();

		var model =
			Model;

		if (model != null)
		{
			// Only Generate maps to true, so any other option shows as unchecked; saving an
			// unchecked box stores Ignore.
			model.GenerateGoogleSitemap =
				webProject.SettingsGeneral.SitemapGenerationOption == ProjectSitemapGenerationOption.Generate;

			// Baselines are taken right after Model is filled, so they hold project values rather
			// than any earlier Model contents.
			_initialSitemap = this.Model.GenerateGoogleSitemap;

			model.GenerateRobotsTxt =
				webProject.SettingsGeneral.WantGenerateRobotsTxt;

			model.RobotsTxtCode =
				new RobotsTxtController(webProject)
					.AdditionalLines;

			_initialRobotsTxt = this.Model.GenerateRobotsTxt;
			_initialRobotsTxtContent = this.Model.RobotsTxtCode;

			model.AnalyticsTrackingCode =
				attributeManager
					.GetGlobalAttribute("google_analytics");
		}
	}

	#endregion

	#region Custom Instance Methods
	
	/// <summary>
	/// Writes settings first, then requests file deletions, then reports changes; every comparison
	/// uses the baselines recorded in checkFillModel.
	/// </summary>
	public void StoreModel()
	{
		var webProject =
			MainHost.Instance
				.Project;

		var attributeManager =
			webProject.AttributeManager;

		var model =
			Model;

		if (model != null)
		{
			// The trimmed code is stored, and a rebuild is requested only when the call returns
			// true.
			if (attributeManager.SetGlobalAttributeIfModified("google_analytics", model.AnalyticsTrackingCode?.Trim()))
			{
				ModalResults.MarkAsNeedsRebuild("Google-Analytics-Tracking-Code geändert.");
			}

			webProject.SettingsGeneral.SitemapGenerationOption =
				model.GenerateGoogleSitemap
					? ProjectSitemapGenerationOption.Generate
					: ProjectSitemapGenerationOption.Ignore;

			webProject.SettingsGeneral.WantGenerateRobotsTxt =
				model.GenerateRobotsTxt;

			// The stored text is trimmed, but the check further down compares the untrimmed model
			// text with the baseline. For example, a baseline "Disallow: /x" edited to "Disallow:
			// /x " stores the same text but still reports a content change.
			new RobotsTxtController(webProject)
				.AdditionalLines = model.RobotsTxtCode?.Trim();

			// Deletion is requested only when generation goes from on to off; turning it on, or
			// leaving it off, requests nothing.
			if (_initialRobotsTxt && !model.GenerateRobotsTxt)
			{
				new RobotsTxtController(webProject)
					.WantDeleteRobotsTxt = true;
			}

			if (this._initialSitemap && !model.GenerateGoogleSitemap)
			{
				new SitemapController(webProject)
					.WantDeleteSitemap = true;
			}

			// Reports a build-state change when the switch flips in either direction.
			if (this._initialRobotsTxt != model.GenerateRobotsTxt)
			{
				ModalResults.MarkAsNeedsSetProjectBuildStateModified("Sichtbarkeit von Robots.txt wurde geändert.");
			}

			if (this._initialRobotsTxtContent != model.RobotsTxtCode)
			{
				ModalResults.MarkAsNeedsSetProjectBuildStateModified("Inhalt von Robots.txt wurde geändert.");
			}
		}
	}

	public void CheckIsValid(
		ValidationMessageStore validationMessages)
	{
	}

	public void SaveChanges()
	{
	}

	#endregion

	#region Rendering

	protected override void BuildRenderTree(
		RenderTreeBuilder builder)
	{
		// Nothing renders until Model is set, so the bindings below can read Model without null
		// checks.
		if (Model == null)
		{
			return;
		}

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-3");
		builder.AddMarkupContent(2, "<label>Analytics-Tracking-Code</label>\n\t\t");
		builder.OpenElement(3, "i");
		builder.AddAttribute(4, "class", "ps-2 text-info bi bi-info-circle");
		builder.AddAttribute(5, "title", "Weitere Informationen");
		builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowFurtherAnalyticsTrackingCodeInformation));
		builder.CloseElement();
		builder.AddMarkupContent(7, "\n\t\t");
		builder.OpenComponent<DxMemo>(8);
		builder.AddComponentParameter(9, "NullText", "");
		builder.AddComponentParameter(10, "Rows", 10);
		builder.AddComponentParameter(11, "CssClass", "w-100");
		builder.AddComponentParameter(12, "Text", Model.AnalyticsTrackingCode);
		builder.AddComponentParameter(13, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.AnalyticsTrackingCode = value));
		builder.AddComponentParameter(14, "TextExpression", (Expression<Func<string>>)(() => Model.AnalyticsTrackingCode));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(15, "div");
		builder.AddAttribute(16, "class", "pb-2");
		builder.OpenElement(17, "div");
		builder.AddAttribute(18, "class", "form-check form-switch");
		builder.OpenElement(19, "label");
		builder.AddAttribute(20, "class", "form-check-label");
		builder.AddAttribute(21, "for", "GenerateGoogleSitemap");
		builder.OpenComponent<InputCheckbox>(22);
		builder.AddComponentParameter(23, "class", "form-check-input");
		builder.AddComponentParameter(24, "type", "checkbox");
		builder.AddComponentParameter(25, "role", "switch");
		builder.AddComponentParameter(26, "id", "GenerateGoogleSitemap");
		builder.AddComponentParameter(27, "Value", Model.GenerateGoogleSitemap);
		builder.AddComponentParameter(28, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.GenerateGoogleSitemap = value));
		builder.AddComponentParameter(29, "ValueExpression", (Expression<Func<bool>>)(() => Model.GenerateGoogleSitemap));
		builder.CloseComponent();
		builder.AddMarkupContent(30, "\n\t\t\t\tGoogle-Sitemap erstellen\n\t\t\t");
		builder.CloseElement();
		builder.AddMarkupContent(31, "\n            ");
		builder.OpenElement(32, "i");
		builder.AddAttribute(33, "class", "ps-2 text-info bi bi-info-circle");
		builder.AddAttribute(34, "title", "Weitere Informationen");
		builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowFurtherGenerateGoogleSitemapInformation));
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(36, "div");
		builder.AddAttribute(37, "class", "pb-2");
		builder.OpenElement(38, "div");
		builder.AddAttribute(39, "class", "form-check form-switch");
		builder.OpenElement(40, "label");
		builder.AddAttribute(41, "class", "form-check-label");
		builder.AddAttribute(42, "for", "GenerateRobotsTxt");
		builder.OpenComponent<InputCheckbox>(43);
		builder.AddComponentParameter(44, "class", "form-check-input");
		// An unlicensed user still sees the current value but cannot toggle it.
		builder.AddComponentParameter(45, "disabled", !canRobotsTxt);
		builder.AddComponentParameter(46, "type", "checkbox");
		builder.AddComponentParameter(47, "role", "switch");
		builder.AddComponentParameter(48, "id", "GenerateRobotsTxt");
		builder.AddComponentParameter(49, "Value", Model.GenerateRobotsTxt);
		builder.AddComponentParameter(50, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.GenerateRobotsTxt = value));
		builder.AddComponentParameter(51, "ValueExpression", (Expression<Func<bool>>)(() => Model.GenerateRobotsTxt));
		builder.CloseComponent();
		builder.AddMarkupContent(52, "\n\t\t\t\trobots.txt-Datei erstellen\n\t\t\t");
		builder.CloseElement();
		builder.AddMarkupContent(53, "\n            ");
		builder.OpenElement(54, "i");
		builder.AddAttribute(55, "class", "ps-2 text-info bi bi-info-circle");
		builder.AddAttribute(56, "title", "Weitere Informationen");
		builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowFurtherGenerateRobotsTxtInformation));
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(58, "\n    ");

		builder.OpenElement(59, "div");
		builder.AddAttribute(60, "class", "pb-2");
		builder.OpenComponent<DxMemo>(61);
		builder.AddComponentParameter(62, "NullText", "Inhalt der robots.txt-Datei");
		// The robots.txt text can be edited only while generation is switched on.
		builder.AddComponentParameter(63, "Enabled", Model.GenerateRobotsTxt);
		builder.AddComponentParameter(64, "Rows", 3);
		builder.AddComponentParameter(65, "CssClass", "w-100");
		builder.AddComponentParameter(66, "Text", Model.RobotsTxtCode);
		builder.AddComponentParameter(67, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.RobotsTxtCode = value));
		builder.AddComponentParameter(68, "TextExpression", (Expression<Func<string>>)(() => Model.RobotsTxtCode));
		builder.CloseComponent();
		builder.CloseElement();
	}

	#endregion

	/// <summary>
	/// Set only in checkFillModel; if that never loads, they stay false and null, and StoreModel
	/// compares against those values.
	/// </summary>
	private bool _initialSitemap;
	private bool _initialRobotsTxt;
	private string? _initialRobotsTxtContent;

	/// <summary>
	/// Like the two handlers below, queues an online command on IdleQueueProcessor rather than
	/// running it inside the click handler.
	/// </summary>
	private void ShowFurtherAnalyticsTrackingCodeInformation()
	{
		MainHost.Instance
			.IdleQueueProcessor
			.Add(
				"Online-Command 'InfoAnalytics'.",
				() =>
				{
					MainHost.Instance
						.ExecuteOnlineCommand("InfoAnalytics");
				});
	}

	private void ShowFurtherGenerateGoogleSitemapInformation()
	{
		MainHost.Instance
			.IdleQueueProcessor
			.Add(
				"Online-Command 'InfoSitemap'.",
				() =>
				{
					MainHost.Instance
						.ExecuteOnlineCommand("InfoSitemap");
				});
	}

	private void ShowFurtherGenerateRobotsTxtInformation()
	{
		MainHost.Instance
			.IdleQueueProcessor
			.Add(
				"Online-Command 'InfoRobotsTxt'.",
				() =>
				{
					MainHost.Instance
						.ExecuteOnlineCommand("InfoRobotsTxt");
				});
	}
}
