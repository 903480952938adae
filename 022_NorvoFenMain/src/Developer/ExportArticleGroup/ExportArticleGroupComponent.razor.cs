/*
 * Drives a modal Blazor wizard that exports chosen articles from one area of a page, together with
 * chosen page attributes, as an article group under a name, folder scope, root and child category
 * and an optional preview image. The model's CurrentState steps through ArticleSelection,
 * Attributes and Save, then Processing, and ends in FinishedSuccess, FinishedError or
 * UserCancelled; button visibility, enablement and texts are all derived from it. The option lists
 * are filled once on the first parameter set, and changing the area or root category rebuilds the
 * lists that depend on it. One CancellationTokenSource is shared by the cancel button, popup
 * closing and DisposeAsync, and the modal is closed with an Ok result only after a successful
 * export.
 */
using System.IO;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Zeta.VoyagerLibrary.Core.Common.Extensions;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Exceptions;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Collections;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.LicensingV17;
using DevExpress.Blazor;
using Zeta.VoyagerLibrary.Core.Tools.Helpers;
using NorvoFen.BackendRuntime;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Developer.ExportArticleGroup;
using NorvoFen.Main.PageContent.Articles.Styles;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;

namespace NorvoFen.Main.Developer.ExportArticleGroup
{
	public sealed partial class ExportArticleGroupComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// Shown both as the processing text and as the cancel button text while a cancel request
		/// is pending.
		/// </summary>
		private const string CancellingProgressText = "Wird abgebrochen…";
		/// <summary>
		/// browseForImageFile reads the dialog's start folder from this key and writes the chosen
		/// file's folder back to it only after a confirmed selection.
		/// </summary>
		private const string InitialDirectoryStorageKey = "PageItemStyleEditForm.InitialDirectory.False";

		[Parameter]
		public WebProject? WebProject { get; set; }

		[Parameter]
		public int PageId { get; set; }

		[CascadingParameter]
		private BlazoredModalInstance? BlazoredModal { get; set; } = default!;

		private ExportArticleGroupComponentModel Model { get; } = new ExportArticleGroupComponentModel();

		/// <summary>
		/// Shared by startExportAsync, WizardCancel and DisposeAsync; startExportAsync replaces an
		/// already cancelled source with a new one, because a cancelled source cannot be reset.
		/// </summary>
		private CancellationTokenSource wantCancel = new CancellationTokenSource();

		private bool isProcessing => Model.CurrentState == ExportArticleGroupComponentState.Processing;
		/// <summary>
		/// Raw grid selections as plain objects; getSelectedArticleModels and
		/// getSelectedAttributeModels filter them to the view-model types.
		/// </summary>
		private IReadOnlyList<object>? selectedArticleItems;
		private IReadOnlyList<object>? selectedAttributeItems;
		/// <summary>
		/// The setter re-renders so that the Next button, whose enablement on the first step
		/// depends on the selection count, updates at once.
		/// </summary>
		private IReadOnlyList<object>? SelectedArticleItems
		{
			get => selectedArticleItems;
			set
			{
				selectedArticleItems = value;
				InvokeAsync(StateHasChanged);
			}
		}
		private IReadOnlyList<object>? SelectedAttributeItems
		{
			get => selectedAttributeItems;
			set
			{
				selectedAttributeItems = value;
				InvokeAsync(StateHasChanged);
			}
		}
		/// <summary>
		/// Switches between the page's own attributes and its cumulated effective ones; the
		/// equality check avoids rebuilding the list, which also clears the attribute selection,
		/// when nothing changed.
		/// </summary>
		private bool IncludeInheritedAttributes
		{
			get => Model.IncludeInheritedAttributes;
			set
			{
				if(Model.IncludeInheritedAttributes == value) return;

				Model.IncludeInheritedAttributes = value;
				fillAttributes();
			}
		}
		/// <summary>
		/// Set by coreClose so that OnPopupClosed and DisposeAsync do not close the modal a second
		/// time.
		/// </summary>
		private bool didOkOrCancel = false;
		/// <summary>
		/// Makes fillData run only on the first OnParametersSetAsync, so later parameter updates do
		/// not wipe the user's choices.
		/// </summary>
		private bool dataFilled;
		/// <summary>
		/// True from a cancel click during processing until the next export starts or an export
		/// ends in success or error; it disables the cancel button and makes WizardCancel ignore
		/// repeated clicks.
		/// </summary>
		private bool cancelRequested;
		/// <summary>
		/// Previous is also offered on FinishedError, so the user can return to the Save step and
		/// retry with the same input.
		/// </summary>
		private bool previousButtonVisible => Model.CurrentState is ExportArticleGroupComponentState.Attributes or ExportArticleGroupComponentState.Save or ExportArticleGroupComponentState.FinishedError;
		private bool nextButtonVisible => Model.CurrentState is ExportArticleGroupComponentState.ArticleSelection or ExportArticleGroupComponentState.Attributes or ExportArticleGroupComponentState.Save;
		private bool cancelButtonVisible => Model.CurrentState != ExportArticleGroupComponentState.UserCancelled;
		private bool previousButtonEnabled => !isProcessing;
		private bool nextButtonEnabled => CanGoNext;
		private bool cancelButtonEnabled => !cancelRequested;
		private string nextButtonText => Model.CurrentState == ExportArticleGroupComponentState.Save ? "Start" : "Weiter";
		private string processingText => cancelRequested ? CancellingProgressText : "Design-Block wird exportiert…";
		/// <summary>
		/// During processing after a cancel click this gives the cancelling text, in
		/// FinishedSuccess the close text, and in every other case the cancel text.
		/// </summary>
		private string cancelButtonText => isProcessing && cancelRequested ? CancellingProgressText : Model.CurrentState == ExportArticleGroupComponentState.FinishedSuccess ? "Schließen" : "Abbrechen";
		private bool HasPreviewImage => !string.IsNullOrWhiteSpace(Model.PreviewImageFilePath);
		private string PreviewImageDisplayName => !string.IsNullOrWhiteSpace(Model.PreviewImageFilePath) ? new FileInfo(Model.PreviewImageFilePath).Name : string.Empty;
		/// <summary>
		/// Messages returned by a successful export are treated as warnings and change the title.
		/// </summary>
		private string SuccessTitle => Model.SuccessMessages.Length == 0 ? "Erfolgreich exportiert" : "Mit Warnungen exportiert";

		/// <summary>
		/// On the first step at least one article must be selected; the attribute step passes even
		/// with no attributes selected; Save needs a non-blank name, a scope among the offered
		/// options and both a resolvable root and child category. Processing and the finished
		/// states give false, so Next does nothing there.
		/// </summary>
		private bool CanGoNext
		{
			get
			{
				return Model.CurrentState switch
				{
					ExportArticleGroupComponentState.ArticleSelection => getSelectedArticleModels().Count > 0,
					ExportArticleGroupComponentState.Attributes => true,
					ExportArticleGroupComponentState.Save => !string.IsNullOrWhiteSpace(Model.Name)
					                                         && Model.FolderScopes.Any(o => o.Value == Model.Scope)
					                                         && getSelectedRootCategory() != null
					                                         && getSelectedChildCategory() != null,
					_ => false
				};
			}
		}
		/// <summary>
		/// Falls back to the host's current project when no WebProject parameter is supplied.
		/// </summary>
		private NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project => WebProject ?? AppHost.MainHost.Instance.Project;
		/// <summary>
		/// Resolved again on each access; if PageId is unknown it throws, which during fillData
		/// ends in the FinishedError state.
		/// </summary>
		private WebPage page => project.PageManager.GetPageByID(PageId) ?? throw new InvalidOperationException($"Die Seite mit der ID {PageId} wurde nicht gefunden.");

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			if(dataFilled) return;
			dataFilled = true;

			// Any failure while loading the lists skips the wizard steps and shows the error state
			// with the exception's message.
			try
			{
				fillData();
			}
			catch(Exception ex)
			{
				Model.ProcessingException = ex;
				Model.ErrorText = ex.GetMessageIntelligent();
				Model.CurrentState = ExportArticleGroupComponentState.FinishedError;
			}
		}

		/// <summary>
		/// The order matters: fillArticles reads the area that fillAreas preselects, and
		/// fillCategories fills the child categories only after choosing a root category.
		/// </summary>
		private void fillData()
		{
			fillAreas();
			fillArticles();
			fillAttributes();
			fillFolderScopes();
			fillCategories();
		}

		private void fillAreas()
		{
			PageTemplateInfo pageTemplateInfo = PageTemplateFileManager.GetPageTemplateInfo(page);
			Model.Areas = pageTemplateInfo.AreaInfos.Select(area => new ArticleGroupAreaOption
			{
				Name = area.Name ?? string.Empty,
				DisplayName = area.UserReadableName ?? area.Name ?? string.Empty
			}).ToList();
			// Preselects the first area; with no areas this is null and fillArticles yields an
			// empty list.
			Model.SelectedAreaName = Model.Areas.FirstOrDefault()?.Name;
		}

		private void fillArticles()
		{
			// Clears the selection because it may refer to articles of a previously selected area.
			selectedArticleItems = null;
			ArticleGroupAreaOption? area = getSelectedArea();
			if(area == null)
			{
				Model.Articles = new List<ArticleGroupArticleViewModel>();
				return;
			}
			
			// Keeps active articles whose area name matches the selected area case-insensitively,
			// in either of its two name forms.
			List<WebArticle> articles = project.ArticleManager.GetArticles(page, false)
				.Where(article => (article.AreaNameIntelligent.EqualsNoCase(area.Name) || article.AreaName.EqualsNoCase(area.Name)) && article.IsActive)
				.ToList();
			// Sorting groups articles by container, paragraph and column, so the running numbers
			// below follow display order.
			articles.Sort(compareArticles);
			// These lists map IDs to running numbers by position; the paragraph list is reset for
			// each new container and the column list for each new paragraph.
			List<int> distinctContainerIDs = new List<int>();
			List<int> distinctParagraphIDs = new List<int>();
			List<int> distinctColumnIDs = new List<int>();
			int currentColumnCounter = 0;
			List<ArticleGroupArticleViewModel> result = new List<ArticleGroupArticleViewModel>();
			
			// Retrieve the container, paragraph and column characteristics for each article.
			// If the corresponding ID is contained in the distinct list, the former
			// index is used, and a running index is used for non-existing entries.
			for(int index = 0; index < articles.Count; index++)
			{
				WebArticle currentArticle = articles[index];
				int containerRunningIndex;
				if(distinctContainerIDs.Contains(currentArticle.ContainerID))
				{
					containerRunningIndex = distinctContainerIDs.IndexOf(currentArticle.ContainerID);
					// index is passed by reference but only read, as the row's SortIndex.
					fillListEntry(currentArticle, containerRunningIndex, ref index);
				}
				else
				{
					distinctContainerIDs.Add(currentArticle.ContainerID);
					// A new container starts its paragraph numbering afresh; fillListEntry then
					// sets the column counter for the first article.
					currentColumnCounter = 0;
					distinctParagraphIDs.Clear();	// Prepare for paragraph index lookup
					fillListEntry(currentArticle, distinctContainerIDs.Count - 1, ref index);
				}
			}

			Model.Articles = result;
			return;

			// For sorted articles in one container, with paragraph P1 holding columns A and B and
			// paragraph P2 holding column A, the rows become Container 01/Reihe 01/Spalte 01,
			// Container 01/Reihe 01/Spalte 02 and Container 01/Reihe 02/Spalte 01.
			void fillListEntry(WebArticle currentArticle, int containerRunningIndex, ref int index)
			{
				int paragraphRunningIndex;
				if(distinctParagraphIDs.Contains(currentArticle.ParagraphID))
				{
					paragraphRunningIndex = distinctParagraphIDs.IndexOf(currentArticle.ParagraphID);
					// In a paragraph already seen, each further column gets the next number;
					// articles of one column share it.
					if(!distinctColumnIDs.Contains(currentArticle.ParagraphColumnID))
						distinctColumnIDs.Add(currentArticle.ParagraphColumnID);
					currentColumnCounter = distinctColumnIDs.IndexOf(currentArticle.ParagraphColumnID);
				}
				else
				{
					distinctParagraphIDs.Add(currentArticle.ParagraphID);
					paragraphRunningIndex = distinctParagraphIDs.Count - 1;
					distinctColumnIDs.Clear();
					distinctColumnIDs.Add(currentArticle.ParagraphColumnID);
					currentColumnCounter = 0;	// First column in new paragraph
				}
				// Running numbers are shown one-based with two digits, so index 0 becomes "01"; an
				// article with an empty name is shown as "-".
				result.Add(new ArticleGroupArticleViewModel
				{
					ArticleId = currentArticle.ID,
					SortIndex = index,
					Container = $"Container {(containerRunningIndex + 1):D2}",
					Paragraph = $"Reihe {(paragraphRunningIndex + 1):D2}",
					Column = $"Spalte {(currentColumnCounter + 1):D2}",
					ArticleName = string.IsNullOrEmpty(currentArticle.Name) ? "-" : currentArticle.Name.Trim(),
					ArticleType = currentArticle.ArticleStyle?.UINameIntelligent
				});
			}
		}

		/// <summary>
		/// Sorts null articles last, then by container, paragraph and column order position, and
		/// breaks remaining ties with the article's own CompareTo.
		/// </summary>
		private static int compareArticles(WebArticle? article1, WebArticle? article2)
		{
			if(article1 == null && article2 == null)
				return 0;
			if(article1 == null)
				return 1;
			if(article2 == null)
				return -1;

			int compareIndex = compareNullableOrder(article1.Container?.OrderPosition, article2.Container?.OrderPosition);
			if(compareIndex != 0)
			{
				return compareIndex;
			}
			compareIndex = compareNullableOrder(article1.Paragraph?.OrderPosition, article2.Paragraph?.OrderPosition);
			if(compareIndex != 0)
			{
				return compareIndex;
			}
			compareIndex = compareNullableOrder(article1.ParagraphColumn?.OrderPosition, article2.ParagraphColumn?.OrderPosition);
			return compareIndex == 0 ? article1.CompareTo(article2) : compareIndex;
		}

		/// <summary>
		/// A missing position sorts after a present one: comparing null with 3 gives 1.
		/// </summary>
		private static int compareNullableOrder(int? value1, int? value2)
		{
			if(!value1.HasValue && !value2.HasValue) return 0;
			if(!value1.HasValue) return 1;
			if(!value2.HasValue) return -1;
			return value1.Value.CompareTo(value2.Value);
		}

		/// <summary>
		/// Rebuilt lists drop the old selection; sorting is by category, then display name, and
		/// ArtificialKey numbers the rows from 1 so that each row has its own key. A row counts as
		/// inherited when the attribute belongs to a page other than this one.
		/// </summary>
		private void fillAttributes()
		{
			selectedAttributeItems = null;
			List<NorvoFen.RuntimeBusinessLogic.Webbing.Attributes.WebAttribute> attributes = Model.IncludeInheritedAttributes
				? project.AttributeManager.GetAllCumulatedEffectiveAttributes(page)
				: project.AttributeManager.GetAttributes(page);
			Model.Attributes = attributes
				.OrderBy(attribute => attribute.CategoryName)
				.ThenBy(attribute => attribute.UINameIntelligent)
				.Select((attribute, index) => new ArticleGroupAttributeViewModel
				{
					ArtificialKey = index + 1,
					Attribute = attribute,
					CategoryName = attribute.CategoryName ?? string.Empty,
					Name = attribute.UINameIntelligent ?? attribute.Name ?? string.Empty,
					Value = attribute.Value ?? string.Empty,
					IsInherited = attribute.PageID != page.ID
				})
				.ToList();
		}

		/// <summary>
		/// Global is offered only on manufacturer installations, while Project and User are added
		/// in every case; the first offered entry becomes the default scope, so Global when present
		/// and Project otherwise.
		/// </summary>
		private void fillFolderScopes()
		{
			Model.FolderScopes = new List<ArticleGroupFolderScopeOption>();
			if(LicenseManager.Instance.IsManufacturerInstallation)
			{
				Model.FolderScopes.Add(new ArticleGroupFolderScopeOption
				{
					Name = FolderScope.Global.GetEnumDescription(true) ?? "Global",
					Value = FolderScope.Global
				});
			}
			Model.FolderScopes.Add(new ArticleGroupFolderScopeOption
			{
				Name = FolderScope.Project.GetEnumDescription(true) ?? "Projekt",
				Value = FolderScope.Project
			});
			Model.FolderScopes.Add(new ArticleGroupFolderScopeOption
			{
				Name = FolderScope.User.GetEnumDescription(true) ?? "Benutzer",
				Value = FolderScope.User
			});
			Model.Scope = Model.FolderScopes.FirstOrDefault()?.Value ?? FolderScope.User;
		}

		/// <summary>
		/// The default root category is the one flagged for export, or else the first; its child
		/// categories are then rebuilt.
		/// </summary>
		private void fillCategories()
		{
			Model.RootCategories = project.StyleManager.GetCategories()
				.Select(category => new ArticleGroupRootCategoryOption
				{
					Category = category,
					InternalName = category.InternalName ?? string.Empty,
					Name = category.UIName ?? category.InternalName ?? string.Empty
				})
				.ToList();
			ArticleGroupRootCategoryOption? defaultCategory = Model.RootCategories.FirstOrDefault(o => o.Category.IsDefaultForExport) ?? Model.RootCategories.FirstOrDefault();
			Model.RootCategoryInternalName = defaultCategory?.InternalName;
			fillChildCategories();
		}

		/// <summary>
		/// With no resolvable root category the child list is empty and the child name is null,
		/// which keeps Next disabled on the Save step.
		/// </summary>
		private void fillChildCategories()
		{
			WebStyleRootCategory? selectedRootCategory = getSelectedRootCategory()?.Category;
			Model.ChildCategories = selectedRootCategory?.ChildCategories
				.Select(category => new ArticleGroupChildCategoryOption
				{
					Category = category,
					InternalName = category.InternalName ?? string.Empty,
					Name = category.UIName ?? category.InternalName ?? string.Empty
				})
				.ToList() ?? new List<ArticleGroupChildCategoryOption>();
			// Prefers the child category flagged as default and falls back to the first one.
			Model.ChildCategoryInternalName = Model.ChildCategories.FirstOrDefault(o => o.Category.IsDefaultChildCategory)?.InternalName
				?? Model.ChildCategories.FirstOrDefault()?.InternalName;
		}

		private ArticleGroupAreaOption? getSelectedArea()
		{
			// Case-insensitive match; null when the stored name matches no area.
			return Model.Areas.FirstOrDefault(area => area.Name.EqualsNoCase(Model.SelectedAreaName));
		}

		private ArticleGroupRootCategoryOption? getSelectedRootCategory()
		{
			return Model.RootCategories.FirstOrDefault(category => category.InternalName.EqualsNoCase(Model.RootCategoryInternalName));
		}

		private ArticleGroupChildCategoryOption? getSelectedChildCategory()
		{
			return Model.ChildCategories.FirstOrDefault(category => category.InternalName.EqualsNoCase(Model.ChildCategoryInternalName));
		}

		private IReadOnlyList<ArticleGroupArticleViewModel> getSelectedArticleModels()
		{
			return selectedArticleItems?.OfType<ArticleGroupArticleViewModel>().ToList() ?? new List<ArticleGroupArticleViewModel>();
		}

		private IReadOnlyList<ArticleGroupAttributeViewModel> getSelectedAttributeModels()
		{
			return selectedAttributeItems?.OfType<ArticleGroupAttributeViewModel>().ToList() ?? new List<ArticleGroupAttributeViewModel>();
		}

		/// <summary>
		/// Changing the area rebuilds the article list and so discards the current article
		/// selection.
		/// </summary>
		private async Task OnAreaChanged(string? value)
		{
			Model.SelectedAreaName = value;
			fillArticles();
			await InvokeAsync(StateHasChanged);
		}

		private async Task OnRootCategoryChanged(string? value)
		{
			Model.RootCategoryInternalName = value;
			fillChildCategories();
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Keeps the previous path if the dialog is cancelled or the chosen file no longer exists.
		/// </summary>
		private void SelectPreviewImage()
		{
			FileInfo? file = browseForImageFile();
			if(file != null && file.Exists)
			{
				Model.PreviewImageFilePath = file.FullName;
			}
		}

		/// <summary>
		/// Shows a modal Windows Forms dialog owned by the host's active form, starting in the last
		/// used folder or, if none is stored, the user's pictures folder; returns null unless the
		/// user confirms.
		/// </summary>
		private static FileInfo? browseForImageFile()
		{
			using OpenFileDialog dialog = new OpenFileDialog();

			dialog.Filter = Resources.Str_UIPageItems_ImageFiles + "|*.bmp;*.jpg;*.jpeg;*.jpe;*.png;*.gif";
			dialog.FilterIndex = 0;
			dialog.InitialDirectory = (string)PersistanceHelper.RestoreValue(InitialDirectoryStorageKey,
				Environment.GetFolderPath(Environment.SpecialFolder.MyPictures))!;

			if(dialog.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
				return null;

			PersistanceHelper.SaveValue(InitialDirectoryStorageKey, ZspPathHelper.GetDirectoryPathNameFromFilePath(dialog.FileName));

			return new FileInfo(dialog.FileName);
		}

		private void ClearPreviewImage()
		{
			Model.PreviewImageFilePath = null;
		}

		/// <summary>
		/// Each backward step keeps all model input; any other state throws, and Previous is shown
		/// only in the three handled states.
		/// </summary>
		private async Task WizardGotoPrev()
		{
			switch(Model.CurrentState)
			{
				case ExportArticleGroupComponentState.Attributes:
					await changeStateMachineTo(ExportArticleGroupComponentState.ArticleSelection);
					break;

				case ExportArticleGroupComponentState.Save:
					await changeStateMachineTo(ExportArticleGroupComponentState.Attributes);
					break;

				case ExportArticleGroupComponentState.FinishedError:
					await changeStateMachineTo(ExportArticleGroupComponentState.Save);
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// CanGoNext is checked again because the call can arrive while the button state is stale.
		/// </summary>
		private async Task WizardGotoNext()
		{
			if(!CanGoNext) return;

			switch(Model.CurrentState)
			{
				case ExportArticleGroupComponentState.ArticleSelection:
					await changeStateMachineTo(ExportArticleGroupComponentState.Attributes);
					break;

				case ExportArticleGroupComponentState.Attributes:
					await changeStateMachineTo(ExportArticleGroupComponentState.Save);
					break;

				case ExportArticleGroupComponentState.Save:
					// Processing is set and rendered before the export starts, so the progress
					// text shows and Cancel signals the token instead of closing.
					await changeStateMachineTo(ExportArticleGroupComponentState.Processing);
					await startExportAsync();
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private async Task changeStateMachineTo(ExportArticleGroupComponentState newState)
		{
			Model.CurrentState = newState;
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// On success the exported folder is opened and the wizard shows its result and waits for
		/// the user to close; cancellation closes the modal at once with a Cancel result; any other
		/// failure shows the error state, from which Previous leads back to Save.
		/// </summary>
		private async Task startExportAsync()
		{
			if(wantCancel.IsCancellationRequested)
			{
				wantCancel.Dispose();
				wantCancel = new CancellationTokenSource();
			}
			cancelRequested = false;

			try
			{
				ArticleGroupExportResult exportResult = await exportAsync(wantCancel.Token);
				Model.ProcessingException = null;
				Model.ExportResult = exportResult;
				Model.SuccessMessages = exportResult.Messages ?? Array.Empty<string>();
				openExportDestination(exportResult);
				cancelRequested = false;
				await changeStateMachineTo(ExportArticleGroupComponentState.FinishedSuccess);
			}
			catch(OperationCanceledException)
			{
				await changeStateMachineTo(ExportArticleGroupComponentState.UserCancelled);
				await coreClose(ExportArticleGroupComponentState.UserCancelled);
			}
			catch(Exception ex)
			{
				Model.ProcessingException = ex;
				Model.ErrorTitle = null;
				Model.ErrorText = ex.GetMessageIntelligent();
				cancelRequested = false;
				await changeStateMachineTo(ExportArticleGroupComponentState.FinishedError);
			}
		}

		/// <summary>
		/// The export information is built on the calling thread before the thread-pool work
		/// starts; the host culture is applied inside the task. Style caches are cleared only after
		/// an export that did not throw, while the preview server's URL rewrites are cleared in
		/// both cases. A null result becomes an InvalidOperationException and thus the error state.
		/// </summary>
		private async Task<ArticleGroupExportResult> exportAsync(CancellationToken cancellationToken)
		{
			ArticleGroupExportInformation information = createExportInformation(cancellationToken);
			
			ArticleGroupExportResult? result = null;
			await Task.Run(() =>
			{
				MainHost.Instance.ApplyCulture();
				try
				{
					cancellationToken.ThrowIfCancellationRequested();
					result = ArticleGroupExporter.Export(information);
					ArticleStylesCacheHelper.ClearCaches(true);
				}
				finally
				{
					MainHost.Instance.PreviewWebServer.ClearUrlRewrites();
				}
			}, cancellationToken);

			return result ?? throw new InvalidOperationException("Der Design-Block konnte nicht exportiert werden.");
		}

		/// <summary>
		/// The Cancelable polls the token and answers Break once cancellation is requested,
		/// otherwise Continue; the name is trimmed and a blank preview path is sent as null.
		/// </summary>
		private ArticleGroupExportInformation createExportInformation(CancellationToken cancellationToken)
		{
			var rootCategory = getSelectedRootCategory();
			var childCategory = getSelectedChildCategory();

			return new ArticleGroupExportInformation
			{
				Project = project,
				Cancelable = new Cancelable(_ => cancellationToken.IsCancellationRequested ? CancelMode.Break : CancelMode.Continue),
				PageID = page.ID,
				ArticleIDs = getSelectedArticleModels().Select(article => article.ArticleId).ToArray(),
				Attributes = getSelectedAttributeModels().Select(attribute => attribute.Attribute).ToArray(),
				Name = Model.Name.Trim(),
				Scope = Model.Scope,
				RootCategoryInternalName = rootCategory?.Category.InternalName,
				ChildCategoryInternalName = childCategory?.Category.InternalName,
				PreviewImageFilePath = string.IsNullOrWhiteSpace(Model.PreviewImageFilePath) ? null : new FileInfo(Model.PreviewImageFilePath)
			};
		}

		/// <summary>
		/// Opens the saved folder through the host only if the path is non-blank and the directory
		/// exists.
		/// </summary>
		private static void openExportDestination(ArticleGroupExportResult result)
		{
			if(!string.IsNullOrWhiteSpace(result.SavedAsFolderPath) && result.SavedAsFolderPath.SafeDirectoryExists())
			{
				MainHost.Instance.ShellExecute(result.SavedAsFolderPath);
			}
		}

		/// <summary>
		/// During processing the first click marks the request, re-renders so the texts switch,
		/// then signals the token; outside processing it closes the modal, with an Ok result only
		/// in FinishedSuccess.
		/// </summary>
		private async Task WizardCancel()
		{
			if(isProcessing)
			{
				if(cancelRequested) return;

				cancelRequested = true;
				await InvokeAsync(StateHasChanged);
				await wantCancel.CancelAsync();
			}
			else
			{
				await coreClose(Model.CurrentState);
			}
		}

		/// <summary>
		/// A close not made by an API call while processing is vetoed and turned into a cancel
		/// request, run fire-and-forget on the component's dispatcher; other closes proceed.
		/// </summary>
		private Task OnPopupClosing(PopupClosingEventArgs e)
		{
			if(e.CloseReason is not PopupCloseReason.ApiCall && isProcessing)
			{
				e.Cancel = true;
				BlazorFireAndForgetTaskRunner.Run(nameof(ExportArticleGroupComponent) + "." + nameof(WizardCancel), async _ =>
				{
					await InvokeAsync(WizardCancel);
				});
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// When the popup closed without coreClose having run, WizardCancel either requests
		/// cancellation or closes the modal.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if(!didOkOrCancel)
			{
				await WizardCancel();
			}
		}

		/// <summary>
		/// didOkOrCancel is set before closing so that later close or dispose handlers do nothing;
		/// only FinishedSuccess without a recorded exception yields Ok with the folder path and
		/// messages.
		/// </summary>
		private async Task coreClose(ExportArticleGroupComponentState state)
		{
			didOkOrCancel = true;
			ModalResult result = (state == ExportArticleGroupComponentState.FinishedSuccess && Model.ProcessingException == null)
				? ModalResult.Ok(new ExportArticleGroupComponentResult
				{
					SavedAsFolderPath = Model.ExportResult?.SavedAsFolderPath,
					Messages = Model.SuccessMessages
				})
				: ModalResult.Cancel();

			await BlazoredModal!.CloseAsync(result);
		}

		/// <summary>
		/// If the component is disposed without having closed, a running export is cancelled and
		/// the modal closed with a Cancel result before the token source is released.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if(!didOkOrCancel)
			{
				if(isProcessing)
				{
					await wantCancel.CancelAsync();
				}
				await coreClose(ExportArticleGroupComponentState.UserCancelled);
			}

			wantCancel.Dispose();
		}
	}
}
