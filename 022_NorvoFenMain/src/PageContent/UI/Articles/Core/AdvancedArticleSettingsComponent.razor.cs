/*
 * Renders an article's RSS-inclusion switch next to a "Mehr" link that raises MoreClick. On each
 * parameter set, updateRssVisibilityAndDefaults checks three things in turn: the project's RSS
 * option, the template area, and the page's inherited rss_allow attribute. From these it decides
 * whether the switch is shown, whether it is enabled and which label it carries, and the first
 * time all checks pass it seeds the value. The switch binds through CurrentRssFlagCheckBoxValue to
 * RssFlagValue, whose setter writes into Article.RssFlag and raises ValueChanged. currentValue,
 * _defaultValue and _didInitiallyFill carry the state between renders.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Language;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Rendering.Rss;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base.WysiwygHtmlTexts;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.ContentParts;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Files;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.PageContent.UI.Articles.Core
{
	public sealed class AdvancedArticleSettingsComponent : RalvenorComponentBase
	{
		/// <summary>
		/// Holds the chosen or seeded value; it is null until the first fill, and RssFlagValue then
		/// falls back to _defaultValue and finally to false.
		/// </summary>
		private bool? currentValue;
		/// <summary>
		/// Set once the first enabled pass has seeded the value, so later parameter sets keep the
		/// user's choice instead of reseeding it.
		/// </summary>
		private bool _didInitiallyFill;
		/// <summary>
		/// Comes from the page attribute for an empty article or from the stored flag otherwise; it
		/// can stay null when the attribute is missing or does not parse.
		/// </summary>
		private bool? _defaultValue;

		[Inject]
		MainFormContext Context { get; set; }

		[Parameter]
		public WebArticle Article { get; set; }

		[Parameter]
		public PageTemplateAreaInfo AreaInfo { get; set; }

		[Parameter]
		public bool RssFlagValue
		{
			// Example: currentValue null with _defaultValue true yields true; when both are null
			// the result is false.
			get { return currentValue ?? _defaultValue ?? false; }
			set
			{
				// Because currentValue is a bool?, a null currentValue compared with false counts
				// as a change, so the first explicit false still writes to the article and raises
				// ValueChanged.
				if (currentValue != value)
				{
					currentValue = value;

					if (Article != null)
					{
						Article.RssFlag = value;
					}

					// Raised after Article.RssFlag is updated, so a handler already sees the new
					// flag on the article.
					ValueChanged.InvokeAsync(value);
				}
			}
		}

		/// <summary>
		/// True only when the project's RSS option differs from the enum default; otherwise the
		/// switch is replaced by an empty placeholder div.
		/// </summary>
		public bool ShowRssFlagCheckBox { get; private set; } = false;

		private bool IsRssCheckBoxEnabled { get; set; } = true;

		[Parameter]
		public EventCallback<bool> ValueChanged { get; set; }

		[Parameter]
		public string RssFlagCheckBoxLabelText { get; set; }

		/// <summary>
		/// Binding target for the InputCheckbox; reads and writes go straight through RssFlagValue,
		/// so its change logic applies to user clicks.
		/// </summary>
		private bool CurrentRssFlagCheckBoxValue
		{
			get => RssFlagValue;
			set => RssFlagValue = value;
		}

		protected override Task OnParametersSetAsync()
		{
			// Runs on every parameter set, so a new Article or AreaInfo immediately updates
			// visibility, enablement and label.
			updateRssVisibilityAndDefaults();

			return base.OnParametersSetAsync();
		}

		[Parameter]
		public EventCallback MoreClick { get; set; }

		private Task OnMoreClick()
		{
			return MoreClick.InvokeAsync();
		}

		/// <summary>
		/// Checks run in a fixed order and the first failing one disables the flag and returns, so
		/// later checks and the seeding step never run for that pass.
		/// </summary>
		private void updateRssVisibilityAndDefaults()
		{
			var article = Article;
			// With no article there is nothing to write to, so the switch is only hidden and
			// disabled.
			if (article == null)
			{
				ShowRssFlagCheckBox = false;
				IsRssCheckBoxEnabled = false;
				return;
			}

			// A missing WebProject is treated as the default option, which hides the switch and
			// forces the flag off.
			var option = article.WebProject?.SettingsGeneral.RssGenerationOption ?? default(ProjectRssGenerationOption);
			ShowRssFlagCheckBox = option != default(ProjectRssGenerationOption);

			if (!ShowRssFlagCheckBox)
			{
				disableRssFlag(article, Resources.SR_ArticleEditForm_InitiallyFillLists_RSSGenerationIsDisabled);
				return;
			}

			// An explicit AreaInfo parameter takes precedence over the lookup; if both are null,
			// the ?? true lets RSS through.
			var areaInfo = AreaInfo ?? RssGenerator.GetAreaInfo(article);
			if (!(areaInfo?.AllowRssFeedFromArticles ?? true))
			{
				disableRssFlag(article, Resources.SR_ArticleEditForm_InitiallyFillLists_RSSGenerationIsDisabled2);
				return;
			}

			var allowRss = article.Page?.GetInheritedAttributeValue(@"rss_allow");
			// A missing or empty attribute places no restriction; only a value that
			// ConvertHelper.ToBoolean reads as false disables the flag.
			if (!string.IsNullOrEmpty(allowRss) && !ConvertHelper.ToBoolean(allowRss))
			{
				disableRssFlag(article, Resources.SR_ArticleEditForm_InitiallyFillLists_RSSGenerationIsDisabled3);
				return;
			}

			IsRssCheckBoxEnabled = true;

			// The option changes only the label's wording: under IncludeAllArticles the switch
			// reads as an opt-out, under IncludeMarkedArticles as an opt-in, while the stored flag
			// is the same bool.
			switch (option)
			{
				case ProjectRssGenerationOption.IncludeAllArticles:
					RssFlagCheckBoxLabelText = Resources.SR_ArticleEditForm_InitiallyFillLists_DoNotIncludeInRSSFeed;
					break;
				case ProjectRssGenerationOption.IncludeMarkedArticles:
					RssFlagCheckBoxLabelText = Resources.SR_ArticleEditForm_InitiallyFillLists_DoIncludeInRSSFeed;
					break;
				default:
					RssFlagCheckBoxLabelText = Resources.SR_ArticleEditForm_InitiallyFillLists_RSSGenerationIsDisabled;
					break;
			}

			// A pass that was disabled leaves this unset, so seeding happens later, on the first
			// pass where all checks succeed, and it overwrites the false set by disableRssFlag.
			if (!_didInitiallyFill)
			{
				// A new, empty article takes its default from the inherited
				// rss_article_default_checked attribute, while an existing article keeps its
				// stored flag.
				if (article.IsEmpty)
				{
					var defaultChecked = article.Page?.GetInheritedAttributeValue(@"rss_article_default_checked");
					_defaultValue = ConvertHelper.ToBooleanNullable(defaultChecked);
				}
				else
				{
					_defaultValue = article.RssFlag;
				}

				currentValue = _defaultValue;
				// Assigns the fields directly rather than through the RssFlagValue setter, so
				// seeding raises no ValueChanged; a null default ends up as RssFlag false.
				article.RssFlag = RssFlagValue;
				_didInitiallyFill = true;
			}
		}

		/// <summary>
		/// Forces the flag to false on both the component and the article without going through the
		/// RssFlagValue setter, so no ValueChanged is raised.
		/// </summary>
		private void disableRssFlag(WebArticle article, string labelText)
		{
			IsRssCheckBoxEnabled = false;
			RssFlagCheckBoxLabelText = labelText;
			currentValue = false;
			article.RssFlag = false;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex justify-content-between align-items-center gap-3 p-3 pt-0 zp-advanced-article-settings");

			if (ShowRssFlagCheckBox)
			{
				builder.OpenElement(2, "div");
				builder.AddAttribute(3, "class", "form-check form-switch mb-0");
				builder.OpenElement(4, "label");
				builder.AddAttribute(5, "class", "form-check-label d-flex align-items-center");
				builder.AddAttribute(6, "for", "RssFlagCheckBox");

				builder.OpenComponent<InputCheckbox>(7);
				builder.AddAttribute(8, "class", "form-check-input me-2");
				builder.AddAttribute(9, "type", "checkbox");
				builder.AddAttribute(10, "role", "switch");
				builder.AddAttribute(11, "id", "RssFlagCheckBox");
				// Passing null omits the attribute, leaving the switch enabled; passing true
				// renders it disabled.
				builder.AddAttribute(12, "disabled", IsRssCheckBoxEnabled ? null : (object)true);
				builder.AddAttribute(13, "Value", CurrentRssFlagCheckBoxValue);
				builder.AddAttribute(14, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => CurrentRssFlagCheckBoxValue = value));
				// InputCheckbox uses this expression to identify the bound field.
				builder.AddAttribute(15, "ValueExpression", (Expression<Func<bool>>)(() => CurrentRssFlagCheckBoxValue));
				builder.CloseComponent();

				builder.AddContent(17, RssFlagCheckBoxLabelText);
				builder.CloseElement();
				builder.CloseElement();
			}
			else
			{
				// The empty div keeps two flex children, so justify-content-between still pushes
				// the "Mehr" link to the right when the switch is hidden.
				builder.AddMarkupContent(18, "<div></div>");
			}

			builder.OpenElement(19, "a");
			builder.AddAttribute(20, "href", "javascript:void(0)");
			builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnMoreClick));
			builder.AddAttribute(22, "class", "ms-3");
			builder.AddContent(23, "Mehr");
			builder.CloseElement();

			builder.CloseElement();
		}
	}

}
