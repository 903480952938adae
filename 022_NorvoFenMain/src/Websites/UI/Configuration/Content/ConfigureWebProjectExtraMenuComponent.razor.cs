/*
 * Edits the breadcrumb, extra-menu and language-menu settings of the current web project in a
 * Blazor component. The first parameter set that carries a model loads it once, from project
 * attributes and an ExtraMenuController. The render tree binds inputs straight to that model.
 * StoreModel writes the values back and calls ModalResults.MarkAsNeedsRebuild for each setting
 * whose stored value changed. Breadcrumb text and separator are project-wide when the project has
 * at most one project folder or the context page has no folder; otherwise they are read and
 * written on that page's folder.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using static MoreLinq.Extensions.ForEachExtension;
using static MoreLinq.Extensions.IndexExtension;

namespace NorvoFen.Main.Websites.UI.Configuration.Content
{
	public sealed class ConfigureWebProjectExtraMenuComponent : RalvenorComponentBase
	{
		[Inject] MainFormContext Context { get; set; }

		/// <summary>
		/// Shared edit state: filled by checkFillModel, bound by the render tree and read by
		/// StoreModel; while null, nothing is rendered or stored.
		/// </summary>
		[Parameter] public ConfigureWebProjectComponentModel Model { get; set; }
		/// <summary>
		/// Only dereferenced when StoreModel finds a change, so it must be set whenever a change
		/// can occur.
		/// </summary>
		[Parameter] public ConfigureWebProjectComponentResult ModalResults { get; set; }
		/// <summary>
		/// Zero or negative means no context page, which sends breadcrumb settings to the
		/// project-wide attributes.
		/// </summary>
		[Parameter] public int ContextPageId { get; set; }

		/// <summary>
		/// The three section flags only hide parts of the UI; StoreModel still writes every value
		/// regardless of what is shown.
		/// </summary>
		[Parameter] public bool ShowBreadcrumbSection { get; set; } = true;
		[Parameter] public bool ShowExtraMenuSection { get; set; } = true;
		[Parameter] public bool ShowLanguageSelectionSection { get; set; } = true;

		/// <summary>
		/// Cached copy of the controller's CanLanguageMenu, refreshed on init and on fill; it gates
		/// rendering of the language switch.
		/// </summary>
		private bool canLanguageSelect;

		/// <summary>
		/// Also true when Model is null; it disables the language switch while the extra menu is
		/// off but leaves its stored value as is.
		/// </summary>
		private bool isLanguageSelectDisabled => Model?.ShowExtraMenu != true;

		private bool _modelFilled;

		/// <summary>
		/// Looked up again on every access, so fill and store each resolve the page separately.
		/// </summary>
		private RuntimeBusinessLogic.Webbing.Pages.WebPage contextPage => ContextPageId <= 0 ? null : MainHost.Instance.Project.PageManager.GetPageByID(this.ContextPageId);

		private void updateUi()
		{
			// A fresh controller is built per call, so the flag reflects the project state at that
			// moment.
			canLanguageSelect = new RuntimeBusinessLogic.Webbing.Projects.ExtraMenu.ExtraMenuController(MainHost.Instance.Project).CanLanguageMenu;
		}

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

		private void checkFillModel()
		{
			// Fills only once per component instance, on the first call with a model. OnParametersSetAsync fires again on every
			// parent re-render, and refilling would append the stored links to ExtraMenuLinks a
			// second time and overwrite the user's edits.
			if (_modelFilled)
				return;
			// While Model is null the flag stays false, so a later parameter set that supplies a
			// model still fills it.
			_modelFilled = Model != null;
			var webProject = MainHost.Instance.Project;
			var web = webProject.AttributeManager;
			updateUi();
			if (Model != null)
			{
				// The stored attribute text is converted to a bool here, and StoreModel writes it
				// back as lowercase text.
				Model.ShowBreadcrumbs = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(web.GetGlobalAttribute("show_breadcrumb", "", true, true, false));
				fillBreadcrumbModel(Model, webProject, contextPage);
				var emc = new RuntimeBusinessLogic.Webbing.Projects.ExtraMenu.ExtraMenuController(MainHost.Instance.Project);
				// Stored links are appended and ExtraMenuLinks is not cleared, so any entries
				// already in the model remain ahead of them.
				emc.GetModels(null).ForEach(m =>
				{
					var eml = new ConfigureWebProjectComponentExtraMenuLinkModel { ExtraMenuLinkResult = new UrlEnterResult { Url = m.Url, NoFollow = m.NoFollow, Target = m.Target }, ExtraMenuLinkText = m.Name };
					Model.ExtraMenuLinks.Add(eml);
				});
				Model.ShowLanguageSelection = emc.WantLanguageMenu;
				Model.ShowExtraMenu = emc.WantExtraMenu;
			}
		}

		/// <summary>
		/// Called by the owner to persist the edits; each changed setting adds its own rebuild
		/// reason.
		/// </summary>
		public void StoreModel()
		{
			var webProject = MainHost.Instance.Project;
			var web = webProject.AttributeManager;
			if (Model != null)
			{
				// bool.ToString yields "True" or "False", which is lowered to "true"/"false"; a
				// rebuild is marked only when the stored text differed.
				if (web.SetGlobalAttributeIfModified("show_breadcrumb", Model.ShowBreadcrumbs.ToString(CultureInfo.InvariantCulture).ToLowerInvariant()))
				{
					ModalResults.MarkAsNeedsRebuild("Breadcrumbs-Sichtbarkeit wurde geändert.");
				}
				storeBreadcrumbModel(Model, webProject, contextPage);
				var emc = new RuntimeBusinessLogic.Webbing.Projects.ExtraMenu.ExtraMenuController(MainHost.Instance.Project);
				// JSON snapshots before and after the update detect any change to links or flags,
				// because SetModels reports none.
				var json = emc.DumpAsJsonString();
				// Values are trimmed; a link with no result is stored with null Url and Target and
				// NoFollow false.
				emc.SetModels(Model.ExtraMenuLinks.Select(l => new RuntimeBusinessLogic.Webbing.Projects.ExtraMenu.ExtraMenuModel
				{
					Name = l.ExtraMenuLinkText?.Trim(),
					Url = l.ExtraMenuLinkResult?.Url?.Trim(),
					NoFollow = l.ExtraMenuLinkResult?.NoFollow ?? false,
					Target = l.ExtraMenuLinkResult?.Target?.Trim(),
				}), null);
				emc.WantLanguageMenu = Model.ShowLanguageSelection;
				emc.WantExtraMenu = Model.ShowExtraMenu;
				var json2 = emc.DumpAsJsonString();
				// An edit that differs only in surrounding whitespace trims back to the same JSON
				// and marks no rebuild.
				if (json != json2)
				{
					ModalResults.MarkAsNeedsRebuild("Extra-Menü wurde geändert.");
				}
			}
		}

		/// <summary>
		/// Adds no messages, so this component never blocks validation.
		/// </summary>
		public void CheckIsValid(ValidationMessageStore messages)
		{
		}

		/// <summary>
		/// Does nothing; persistence happens in StoreModel.
		/// </summary>
		public void SaveChanges()
		{
		}

		private static void fillBreadcrumbModel(ConfigureWebProjectComponentModel model, RuntimeBusinessLogic.Webbing.Projects.WebProject project, RuntimeBusinessLogic.Webbing.Pages.WebPage page)
		{
			// Example: a project with one project folder always uses the global attributes, even
			// when the page has a folder.
			if (project.PageManager.ProjectFolderCount() <= 1 || page?.ProjectFolder == null)
			{
				model.BreadcrumbBeforeText = project.AttributeManager.GetAttributeValueByName("breadcrumb");
				model.BreadcrumbSeparator = project.AttributeManager.GetAttributeValueByName("breadcrumb_separator");
			}
			else
			{
				var folder = page.ProjectFolder;
				// Inherited lookup, so a folder without its own value shows the value from further
				// up.
				model.BreadcrumbBeforeText = folder?.GetInheritedAttributeValue("breadcrumb");
				model.BreadcrumbSeparator = folder?.GetInheritedAttributeValue("breadcrumb_separator");
			}
		}

		private void storeBreadcrumbModel(ConfigureWebProjectComponentModel model, RuntimeBusinessLogic.Webbing.Projects.WebProject project, RuntimeBusinessLogic.Webbing.Pages.WebPage page)
		{
			// Trimming leaves null as null, which is then passed on to the attribute setters.
			var newText = model.BreadcrumbBeforeText?.Trim();
			var newSep = model.BreadcrumbSeparator?.Trim();
			if (project.PageManager.ProjectFolderCount() <= 1 || page?.ProjectFolder == null)
			{
				if (project.AttributeManager.SetGlobalAttributeIfModified("breadcrumb", newText))
				{
					ModalResults.MarkAsNeedsRebuild("Breadcrumb-Präfix wurde geändert.");
				}
				if (project.AttributeManager.SetGlobalAttributeIfModified("breadcrumb_separator", newSep))
				{
					ModalResults.MarkAsNeedsRebuild("Breadcrumb-Trenner wurde geändert.");
				}
			}
			else
			{
				var folder = page.ProjectFolder;
				if (folder == null)
					return;
				// Old values are read with inheritance before writing, so writing the value a
				// folder already inherits still stores it on the folder but marks no rebuild.
				var oldText = folder.GetInheritedAttributeValue("breadcrumb");
				var oldSep = folder.GetInheritedAttributeValue("breadcrumb_separator");
				// Writes directly on the folder, not on the global attributes used in the other
				// branch.
				folder.SetAttribute("breadcrumb", newText, null);
				folder.SetAttribute("breadcrumb_separator", newSep, null);
				if (!string.Equals(oldText, newText, System.StringComparison.Ordinal))
				{
					ModalResults.MarkAsNeedsRebuild("Breadcrumb-Präfix wurde geändert.");
				}
				if (!string.Equals(oldSep, newSep, System.StringComparison.Ordinal))
				{
					ModalResults.MarkAsNeedsRebuild("Breadcrumb-Trenner wurde geändert.");
				}
			}
		}

		/// <summary>
		/// Sequence numbers are fixed constants; the loop below reuses 58 to 69 for every link, as
		/// the render tree diff expects.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (Model == null)
				return;

			if (ShowBreadcrumbSection)
			{
				builder.OpenElement(0, "div");
				builder.AddAttribute(1, "class", "pb-2");
				builder.OpenElement(2, "div");
				builder.AddAttribute(3, "class", "form-check form-switch");
				builder.OpenElement(4, "label");
				builder.AddAttribute(5, "class", "form-check-label");
				builder.AddAttribute(6, "for", "ShowBreadcrumbs");
				builder.OpenComponent<InputCheckbox>(7);
				builder.AddComponentParameter(8, "class", "form-check-input");
				builder.AddComponentParameter(9, "type", "checkbox");
				builder.AddComponentParameter(10, "role", "switch");
				builder.AddComponentParameter(11, "id", "ShowBreadcrumbs");
				builder.AddComponentParameter(12, "Value", Model.ShowBreadcrumbs);
				// Changes go straight into the model; nothing is persisted until StoreModel runs.
				builder.AddComponentParameter(13, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ShowBreadcrumbs = value));
				builder.AddComponentParameter(14, "ValueExpression", (Expression<Func<bool>>)(() => Model.ShowBreadcrumbs));
				builder.CloseComponent();
				builder.AddMarkupContent(15, "\r\n\t\t\t\t\tNavigationspfad anzeigen\r\n\t\t\t\t");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(16, "\r\n        ");

				builder.OpenElement(17, "div");
				builder.AddAttribute(18, "class", "pb-2");
				builder.OpenElement(19, "div");
				builder.AddAttribute(20, "class", "zp-form-control");
				builder.OpenComponent<DxTextBox>(21);
				// Read-only while breadcrumbs are off, but the text and separator are still
				// stored.
				builder.AddComponentParameter(22, "ReadOnly", !Model.ShowBreadcrumbs);
				builder.AddComponentParameter(23, "CssClass", "w-100");
				builder.AddComponentParameter(24, "Text", Model.BreadcrumbBeforeText);
				builder.AddComponentParameter(25, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.BreadcrumbBeforeText = value));
				builder.AddComponentParameter(26, "TextExpression", (Expression<Func<string>>)(() => Model.BreadcrumbBeforeText));
				builder.CloseComponent();
				builder.AddMarkupContent(27, "\r\n                ");
				builder.AddMarkupContent(28, "<label>Text vor dem Navigationspfad</label>");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(29, "\r\n        ");

				builder.OpenElement(30, "div");
				builder.AddAttribute(31, "class", "pb-3");
				builder.OpenElement(32, "div");
				builder.AddAttribute(33, "class", "zp-form-control");
				builder.OpenComponent<DxTextBox>(34);
				builder.AddComponentParameter(35, "ReadOnly", !Model.ShowBreadcrumbs);
				builder.AddComponentParameter(36, "CssClass", "w-100");
				builder.AddComponentParameter(37, "Text", Model.BreadcrumbSeparator);
				builder.AddComponentParameter(38, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.BreadcrumbSeparator = value));
				builder.AddComponentParameter(39, "TextExpression", (Expression<Func<string>>)(() => Model.BreadcrumbSeparator));
				builder.CloseComponent();
				builder.AddMarkupContent(40, "\r\n                ");
				builder.AddMarkupContent(41, "<label>Trennzeichen</label>");
				builder.CloseElement();
				builder.CloseElement();
			}

			if (ShowExtraMenuSection)
			{
				builder.OpenElement(42, "div");
				builder.AddAttribute(43, "class", "pb-2");
				builder.OpenElement(44, "div");
				builder.AddAttribute(45, "class", "form-check form-switch");
				builder.OpenElement(46, "label");
				builder.AddAttribute(47, "class", "form-check-label");
				builder.AddAttribute(48, "for", "ShowExtraMenu");
				builder.OpenComponent<InputCheckbox>(49);
				builder.AddComponentParameter(50, "class", "form-check-input");
				builder.AddComponentParameter(51, "type", "checkbox");
				builder.AddComponentParameter(52, "role", "switch");
				builder.AddComponentParameter(53, "id", "ShowExtraMenu");
				builder.AddComponentParameter(54, "Value", Model.ShowExtraMenu);
				builder.AddComponentParameter(55, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ShowExtraMenu = value));
				builder.AddComponentParameter(56, "ValueExpression", (Expression<Func<bool>>)(() => Model.ShowExtraMenu));
				builder.CloseComponent();
				builder.AddMarkupContent(57, "\r\n\t\t\t\t\tZusatz-Links anzeigen\r\n\t\t\t\t");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();

				// Index pairs each link with its zero-based position; the label adds one, so the
				// first link reads "Link 1".
				foreach (var eml in Model.ExtraMenuLinks.Index(0))
				{
					// A per-iteration local, so each callback below writes to its own list item.
					var link = eml.Value;
					builder.OpenElement(58, "div");
					builder.AddAttribute(59, "class", "zp-extra-menu-links pb-2 d-flex align-items-center gap-2");
					builder.OpenElement(60, "label");
					builder.AddContent(61, "Link ");
					builder.AddContent(62, eml.Key + 1);
					builder.CloseElement();
					builder.AddMarkupContent(63, "\r\n\t\t\t    ");
					builder.OpenComponent<ExtraMenuLinkSelectComponent>(64);
					// Link editors follow the extra-menu switch and become disabled when it is
					// off.
					builder.AddComponentParameter(65, "Enabled", Model.ShowExtraMenu);
					builder.AddComponentParameter(66, "Result", link.ExtraMenuLinkResult);
					builder.AddComponentParameter(67, "ResultChanged", EventCallback.Factory.Create<UrlEnterResult>(this, value => link.ExtraMenuLinkResult = value));
					builder.AddComponentParameter(68, "Text", link.ExtraMenuLinkText);
					builder.AddComponentParameter(69, "TextChanged", EventCallback.Factory.Create<string>(this, value => link.ExtraMenuLinkText = value));
					builder.CloseComponent();
					builder.CloseElement();
				}

				// Needs both the section flag and the controller's CanLanguageMenu result cached
				// on init or fill.
				if (ShowLanguageSelectionSection && canLanguageSelect)
				{
					builder.OpenElement(70, "div");
					builder.AddAttribute(71, "class", "pb-2");
					builder.OpenElement(72, "div");
					builder.AddAttribute(73, "class", "form-check form-switch");
					builder.OpenElement(74, "label");
					builder.AddAttribute(75, "class", "form-check-label");
					builder.AddAttribute(76, "for", "ShowLanguageSelection");
					builder.OpenComponent<InputCheckbox>(77);
					builder.AddComponentParameter(78, "class", "form-check-input");
					builder.AddComponentParameter(79, "disabled", isLanguageSelectDisabled);
					builder.AddComponentParameter(80, "type", "checkbox");
					builder.AddComponentParameter(81, "role", "switch");
					builder.AddComponentParameter(82, "id", "ShowLanguageSelection");
					builder.AddComponentParameter(83, "Value", Model.ShowLanguageSelection);
					builder.AddComponentParameter(84, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ShowLanguageSelection = value));
					builder.AddComponentParameter(85, "ValueExpression", (Expression<Func<bool>>)(() => Model.ShowLanguageSelection));
					builder.CloseComponent();
					builder.AddMarkupContent(86, "\r\n\t\t\t\t\t\tSprachauswahl anzeigen\r\n\t\t\t\t\t");
					builder.CloseElement();
					builder.CloseElement();
					builder.CloseElement();
				}
			}
		}
	}
}
