/*
 * Edits a project folder's name and its bad-URL settings inside a Blazor form, and keeps a derived
 * complete folder path in the model. On the first parameter set it trims and caps the stored name,
 * builds the suggested folder-name list, and seeds the URL entry objects from the folder's stored
 * URL fields. A repeating timer started at initialization recomputes the path and re-renders about
 * once a second, and changing the name recomputes it at once. SaveChanges copies the URL entry
 * result back into the folder, and either dispose path releases the timer.
 */
namespace NorvoFen.Main.Pages.UI.ProjectFolderEditing.Content
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using System.Threading.Tasks;

	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.Forms;

	using DevExpress.Blazor;

	using ZetaShortPaths;

	using NorvoFen.Main.AppHost;
	using NorvoFen.Main.UI.Base;
	using NorvoFen.Main.UI.Helper;
	using NorvoFen.RuntimeBase.Sys;

	public sealed partial class ProjectFolderEditFileComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
	{
		const int FolderNameMaxLength = 255;

		[Parameter]
		public int ProjectFolderId { get; set; }

		[Parameter]
		public ProjectFolderEditComponentModel Model { get; set; }

		/// <summary>
		/// Writes are ignored when there is no folder; otherwise the value is trimmed and capped,
		/// and the path is recomputed only when the stored name actually changes.
		/// </summary>
		private string folderName
		{
			get { return Model?.ProjectFolder?.FolderName; }
			set
			{
				if (Model?.ProjectFolder is null) return;
				var v = LimitLength(value, FolderNameMaxLength);
				if (Model.ProjectFolder.FolderName != v)
				{
					Model.ProjectFolder.FolderName = v;
					updatePath();
				}
			}
		}

		[Inject]
		private NorvoFen.Main.Shell.MainWindow.Context.MainFormContext Context { get; set; }

		private BlazorComponentAssociatedTimer? CompleteFolderPathUpdateTimer;

		private NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.UrlEnterComponent? urlEnter;
		private NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterInformation? information;
		private NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult? result;

		/// <summary>
		/// Makes the one-time setup run only once, so later parameter updates do not reset the name
		/// cap, suggestion list or URL entry objects.
		/// </summary>
		bool _didInitiallyFill;
		/// <summary>
		/// Keeps a second call from starting while an earlier one is still awaiting its re-render,
		/// for example when the timer and OnParametersSetAsync overlap.
		/// </summary>
		bool _insideUpdateTimer;

		void updateUi()
		{
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			initiallyFill();

			await updateTimer_Elapsed();

			updateUi();
		}

		private void initiallyFill()
		{
			if (_didInitiallyFill) return;
			_didInitiallyFill = true;

			if (Model?.ProjectFolder is not null)
				Model.ProjectFolder.FolderName = LimitLength(Model.ProjectFolder.FolderName, FolderNameMaxLength);

			RebuildLists();

			// Both URL objects start from the same stored address, target and no-follow values;
			// ??= keeps any instance that already exists.
			information ??= new NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterInformation()
			{
				HasNoLinkButton = false,
				CanSelectPages = true,
				CanSelectArticles = false,
				CanSelectFileAssets = false,
				CanSelectImageAssets = false,
				CanSelectLinkAssets = false,
				CanEnterExternalUrl = true,
				CanEnterLinkTarget = false,

				Url = Model?.ProjectFolder?.BadUrlAddress,
				Target = Model?.ProjectFolder?.BadUrlTarget,
				NoFollow = Model?.ProjectFolder?.BadUrlNoFollow ?? false,
			};

			result ??= new NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult()
			{
				Url = Model?.ProjectFolder?.BadUrlAddress,
				Target = Model?.ProjectFolder?.BadUrlTarget,
				NoFollow = Model?.ProjectFolder?.BadUrlNoFollow ?? false,
			};
		}

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();

			CompleteFolderPathUpdateTimer ??= new BlazorComponentAssociatedTimer();
			// The callback routes through InvokeAsync so the path update runs on the component's
			// render context rather than the timer's thread.
			CompleteFolderPathUpdateTimer.CheckSetTimer(
				this,
				"ProjectFolderEditFileComponent: CompleteFolderPathUpdateTimer",
				TimeSpan.FromMilliseconds(1000), true,
				EventCallback.Factory.Create(this, async () =>
				{
					await InvokeAsync(updateTimer_Elapsed);
				}));
		}

		private async Task updateTimer_Elapsed()
		{
			if (_insideUpdateTimer) return;
			_insideUpdateTimer = true;
			try
			{
				updatePath();
				await InvokeAsync(StateHasChanged);
			}
			finally
			{
				_insideUpdateTimer = false;
			}
		}

		public void CheckIsValid(ValidationMessageStore validationMessages)
		{

		}

		public void SaveChanges()
		{
			if (Model?.ProjectFolder is not null)
			{
				// If no result object exists, NoFollow falls back to false.
				Model.ProjectFolder.BadUrlAddress = ProducerStringHelper.Trim(result?.Url);
				Model.ProjectFolder.BadUrlTarget = ProducerStringHelper.Trim(result?.Target);
				Model.ProjectFolder.BadUrlNoFollow = result?.NoFollow ?? false;
			}
		}

		private void updatePath()
		{
			if (Model is not null)
			{
				// Leading and trailing whitespace is removed first, then leading slashes, so "
				// /docs" becomes "docs".
				var tempFolderName = Model.ProjectFolder?.FolderName?.Trim().TrimStart('/');
				var result = MainHost.Instance.Project.PageManager.GetVirtualPageFolderPath(Model.ProjectFolder, Model.ProjectFolder?.RootFolderName, tempFolderName);

				// Forces exactly one trailing slash: "/a/b//" becomes "/a/b/", and a null path
				// becomes "/".
				result = (result?.TrimEnd('/') ?? "") + "/";
				Model.CompleteFolderPath = result;
			}
		}

		public void RebuildLists()
		{
			if (Model is not null)
			{
				List<string> folderNameList1 =
					MainHost.Instance.Project.PageManager.GetDistinctEnteredFolderNames().ToList();

				// The folder's own name, turned into an ID with "-" and lowercased, is offered as
				// a suggestion.
				var temp1 = ProducerStringHelper.MakeValidObjectID(Model.ProjectFolder?.Name, "-")?.ToLowerInvariant();
				if (!string.IsNullOrEmpty(temp1))
				{
					folderNameList1.Add(temp1);
				}

				// Removes duplicates and sorts; the parent-path entries added below come after
				// this step, so they sit at the end unsorted.
				List<string> folderNameList2 = folderNameList1
					.Distinct()
					.OrderBy(x => x)
					.ToList();

				List<string> tempList = new List<string>();
				// Walks up the parent pages and stops at null or an empty page. Names are
				// collected child-first, so the list is reversed: parents A > B > C give "a/b/c".
				RuntimeBusinessLogic.Webbing.Pages.WebPage? temp2 = Model?.ProjectFolder?.ParentPage;
				while (temp2 is not null &&
					   !RuntimeBase.Model.EmptyHelper.IsNullOrEmpty(temp2))
				{
					var folderNameTemp = ProducerStringHelper.MakeValidObjectID(temp2.Name, "-")?.ToLowerInvariant();
					if (!string.IsNullOrEmpty(folderNameTemp))
					{
						tempList.Add(folderNameTemp);
					}
					temp2 = temp2.ParentPage;
				}
				tempList.Reverse();

				// Make sure the URL contains a slash at the start.
				var completeParentURL = string.Join("/", tempList.ToArray());
				// With no parents the join is empty and becomes "/".
				if (!completeParentURL.StartsWith("/"))
				{
					completeParentURL = "/" + completeParentURL;
				}

				if (!string.IsNullOrEmpty(completeParentURL))
				{
					folderNameList2.Add(completeParentURL);

					if (!string.IsNullOrEmpty(temp1))
					{
						// Suggests the folder's own ID placed under the parent path, e.g. "/a/b"
						// plus "docs".
						var temp = ZspPathHelper.CombineVirtual(completeParentURL, temp1);
						if (temp is not null)
							folderNameList2.Add(temp);
					}
				}

				if (Model is not null)
					Model.FolderNameList = folderNameList2;
			}
		}

		void IDisposable.Dispose()
		{
			CompleteFolderPathUpdateTimer?.Dispose();
		}

		async ValueTask IAsyncDisposable.DisposeAsync()
		{
			if (CompleteFolderPathUpdateTimer is not null)
			{
				await CompleteFolderPathUpdateTimer.DisposeAsync();
				// Cleared so a later synchronous Dispose finds nothing left to release.
				CompleteFolderPathUpdateTimer = null;
			}
		}

		private static string LimitLength(string text, int maxLength)
		{
			// Trims first; a null or empty result is returned as it is, and a 300-character name
			// keeps its first 255 characters.
			text = ProducerStringHelper.Trim(text);
			if (string.IsNullOrEmpty(text)) return text;
			if (text.Length > maxLength) return text.Substring(0, maxLength);
			return text;
		}
	}
}
