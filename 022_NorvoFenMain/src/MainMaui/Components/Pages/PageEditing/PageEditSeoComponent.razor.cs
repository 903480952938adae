/*
 * Backs the SEO part of a page editor. On the first parameter set it records the page's original
 * SEO values, fills the file-name, file-type and folder lists on the shared Model, and sets up the
 * sitemap checkbox from the license, an inherited page attribute and the project-wide sitemap
 * option. A one-second timer started in OnInitializedAsync recomputes a search-result preview
 * (title, relative URL and trimmed description) and re-renders, with a flag that stops runs from
 * overlapping. SaveChanges writes the checkbox back to the page as a SitemapFlag and sets
 * _didChangeSomething by comparing the page with the recorded values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Newtonsoft.Json;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.PageEditing
{
	namespace Content
	{
		public sealed partial class PageEditSeoComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
		{
			/// <summary>
			/// Created in OnInitializedAsync and released by both dispose paths; the async path
			/// also sets it to null, so a second async dispose does nothing.
			/// </summary>
			private BlazorComponentAssociatedTimer SearchEnginePreviewUpdateTimer;
			/// <summary>
			/// The _initial* fields are the page values recorded by initiallyFill; SaveChanges
			/// compares the current page against them.
			/// </summary>
			private string _initialFileName;
			private string _initialDescription;
			private string _initialSeoKeywords;
			private string _initialTitle;
			private string _initialFileType;
			private string _initialFolderName;
			private bool _initialSitemapFlag;
			private bool _didChangeSomething;
			private bool canSitemap;
			private bool sitemapEnabled;
			/// <summary>
			/// The checkbox is the opposite of Page.SitemapFlag under EnabledPerPage: a page with
			/// SitemapFlag true shows the box unchecked.
			/// </summary>
			private bool sitemapChecked;
			private string sitemapText;
			private string googleTitle;
			private string googleUrl;
			private string googleDescription;
			private bool _insideUpdateTimer;
			/// <summary>
			/// Makes sure the values are recorded only on the first OnParametersSetAsync, so later
			/// parameter updates do not move the baseline.
			/// </summary>
			private bool _didInitiallyFill;

			[Parameter]
			public int PageId { get; set; }

			[Parameter]
			public PageEditComponentModel Model { get; set; }

			private SearchEngineResultItemPreviewComponent searchEnginePreview { get; set; }

			private void updateUi()
			{
				// Checked again on every parameter set, after the preview refresh.
				canSitemap = LicenseManager.Instance.HasFeature(FeatureTypes.FeaturePageEditingSitemapConfiguration);
			}

			private void initiallyFill()
			{
				if (_didInitiallyFill)
				{
					return;
				}
				_didInitiallyFill = true;
				_initialDescription = Model?.Page?.Description;
				_initialSeoKeywords = Model?.Page?.SeoKeywords;
				_initialTitle = Model?.Page?.Title;
				_initialFileName = Model?.Page?.FileName;
				_initialFileType = Model?.Page?.FileType;
				_initialFolderName = Model?.Page?.FolderName;
				// A missing page counts as false, which matches the bool that SaveChanges compares
				// it with.
				_initialSitemapFlag = Model?.Page?.SitemapFlag ?? false;
				var calculationController = new WebPageValueCalculationController(MainHost.Instance.Project);
				var calculationInformation = new WebPageValueCalculationInformation
				{
					CalculationContext = WebPageValueCalculationContext.GetGoogleUrl,
					ElementToEdit = Model?.Page,
				};
				if (Model != null)
				{
					RebuildLists();
					Model.FileTypeList = [
						".html",
						".php",
						".aspx",
						".asp",
						".jsp",
						".phtml",
						".shtml",
						".pl"
					];

					var folderList = MainHost.Instance.Project.PageManager.GetDistinctEnteredFolderNames().ToList();
					var parentFolderHierarchy = calculationController.CalculateParentFolderHierarchy(calculationInformation);
					// The parent folder hierarchy is appended after the distinct folder names
					// without a check, so it can appear twice in the list.
					Model.FolderNameList = folderList.Select(x => x).ToList();
					Model.FolderNameList.Add(parentFolderHierarchy);
					var inheritedSitemapAttribute = Model?.Page?.GetInheritedAttributeValue("sitemap_allow");
					// A missing or empty inherited "sitemap_allow" counts as allowed; only a value
					// that ConvertHelper turns into false goes to the else branch.
					if (string.IsNullOrEmpty(inheritedSitemapAttribute) || ConvertHelper.ToBoolean(inheritedSitemapAttribute))
					{
						switch (MainHost.Instance.Project.SettingsGeneral.SitemapGenerationOption)
						{
							case ProjectSitemapGenerationOption.DisabledProjectWide:
								sitemapEnabled = false;
								sitemapChecked = true;
								sitemapText = Resources.PageEditForm_InitiallyFillLists__Sitemap_generation_is_disabled_;
								break;
							case ProjectSitemapGenerationOption.EnabledPerPage:
								sitemapEnabled = true;
								sitemapText = Resources.PageEditForm_InitiallyFillLists_Do_include_in_sitemap;
								break;
							default:
								// Any other option value throws, and because this runs from
								// OnParametersSetAsync the exception surfaces during rendering.
								throw new ArgumentOutOfRangeException();
						}
					}
					else
					{
						sitemapEnabled = false;
						sitemapChecked = true;
						sitemapText = Resources.PageEditForm_InitiallyFillLists__Sitemap_generation_is_disabled_for_the_page_;
					}

					// This runs after the branches above and replaces the sitemapChecked they set;
					// under DisabledProjectWide the result is always false.
					sitemapChecked = MainHost.Instance.Project.SettingsGeneral.SitemapGenerationOption switch
					{
						ProjectSitemapGenerationOption.DisabledProjectWide => false,
						ProjectSitemapGenerationOption.EnabledPerPage => Model?.Page?.SitemapFlag != true,
						_ => throw new ArgumentOutOfRangeException()
					};
				}
			}

			protected override async Task OnParametersSetAsync()
			{
				await base.OnParametersSetAsync();
				initiallyFill();
				// Fills the preview at once so it appears before the first timer tick.
				await updateTimer_Elapsed();
				updateUi();
			}

			protected override async Task OnInitializedAsync()
			{
				await base.OnInitializedAsync();
				if (SearchEnginePreviewUpdateTimer == null)
				{
					SearchEnginePreviewUpdateTimer = new BlazorComponentAssociatedTimer();
				}
				// The timer repeats every 1000 ms, and its callback runs the refresh through
				// InvokeAsync on the component's dispatcher.
				SearchEnginePreviewUpdateTimer.CheckSetTimer(this, $"{nameof(PageEditSeoComponent)}: {nameof(SearchEnginePreviewUpdateTimer)}",
					TimeSpan.FromMilliseconds(1000),
					true,
					EventCallback.Factory.Create(this, async () =>
					{
						await InvokeAsync(updateTimer_Elapsed);
					}));
			}

			private async Task updateTimer_Elapsed()
			{
				// Skips a tick while an earlier refresh is still running; the finally block clears
				// the flag even if filling the preview throws.
				if (_insideUpdateTimer)
				{
					return;
				}
				_insideUpdateTimer = true;
				try
				{
					fillSearchEngineResultItemPreview();
					await InvokeAsync(StateHasChanged);
				}
				finally
				{
					_insideUpdateTimer = false;
				}

			}


			public void CheckIsValid(ValidationMessageStore a)
			{
			}

			public void SaveChanges()
			{
				_didChangeSomething = false;
				if (Model?.Page != null)
				{
					var page = Model.Page;
					// For example, under EnabledPerPage an unchecked box stores SitemapFlag true,
					// while DisabledProjectWide always stores false.
					page.SitemapFlag = MainHost.Instance.Project.SettingsGeneral.SitemapGenerationOption switch
					{
						ProjectSitemapGenerationOption.DisabledProjectWide => false,
						ProjectSitemapGenerationOption.EnabledPerPage => !sitemapChecked,
						_ => throw new ArgumentOutOfRangeException()
					};
					// Plain string equality is used, so a value that changed from null to empty
					// counts as a change.
					_didChangeSomething = _initialDescription != Model.Page.Description ||
										  _initialSeoKeywords != Model.Page.SeoKeywords ||
										  _initialTitle != Model.Page.Title ||
										  _initialFileName != Model.Page.FileName ||
										  _initialFileType != Model.Page.FileType ||
										  _initialFolderName != Model.Page.FolderName ||
										  _initialSitemapFlag != Model.Page.SitemapFlag;
				}
			}

			private void fillSearchEngineResultItemPreview()
			{
				var calculationController = new WebPageValueCalculationController(MainHost.Instance.Project);
				var calculationInformation = collectInfo(true);
				googleTitle = calculationController.CalculateNameOrTitle(calculationInformation);
				googleUrl = calculationController.CalculateRelativeUrl(calculationInformation);
				// Gives null when there is no page or no description.
				googleDescription = Model?.Page?.Description?.Trim();
			}

			private WebPageValueCalculationInformation collectInfo(bool fill)
			{
				var calculationInformation = new WebPageValueCalculationInformation()
				{
					CalculationContext = WebPageValueCalculationContext.GetGoogleUrl,
					ElementToEdit = Model?.Page,
				};
				return calculationInformation;
			}


			void IDisposable.Dispose()
			{
				SearchEnginePreviewUpdateTimer?.Dispose();
			}

			async ValueTask IAsyncDisposable.DisposeAsync()
			{
				if (SearchEnginePreviewUpdateTimer != null)
				{
					await SearchEnginePreviewUpdateTimer.DisposeAsync();
					SearchEnginePreviewUpdateTimer = null;
				}
			}

			public void RebuildLists()
			{
				if (Model != null)
				{
					var calculationController = new WebPageValueCalculationController(MainHost.Instance.Project);
					var calculationInformation = new WebPageValueCalculationInformation
					{
						CalculationContext = WebPageValueCalculationContext.GetGoogleUrl,
						ElementToEdit = Model.Page,
					};
					// The calculated file name comes first and "index" second; if the calculation
					// returns null, the list holds only "index".
					var projectValue = calculationController.CalculateFileName(calculationInformation);
					var fileNameList = projectValue != null
						? new List<string>(2) { projectValue, "index" }
						: new List<string>(1) { "index" };
					// Model.FileNameList is replaced only when the two JSON serializations differ.
					if (JsonConvert.SerializeObject(Model.FileTypeList) != JsonConvert.SerializeObject(fileNameList))
					{
						Model.FileNameList = fileNameList;
					}
				}
			}
		}

		public sealed partial class SearchEngineResultItemPreviewComponent : RalvenorComponentBase
		{
			protected override async Task OnInitializedAsync()
			{
				await base.OnInitializedAsync();
			}

			/// <summary>
			/// These defaults show only when the parent does not bind a value.
			/// </summary>
			[Parameter]
			public string GoogleTitle { get; set; } = "Meine Website";

			[Parameter]
			public string GoogleUrl { get; set; } = "www.example.org";

			[Parameter]
			public string GoogleDescription { get; set; } = "Das ist die Beschreibung meiner Website, so wie sie mutmaßlich bei Google angezeigt wird.";
		}
	}
}
