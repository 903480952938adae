/*
 * Clears a project's internal publish and render job queues, or marks pages that need a build as
 * built, but only after explicit confirmation. ClearInternalLists checks the confirmation flag,
 * the scope and the IDs before the project is opened. Then, inside the OpenProject callback, it
 * takes a full snapshot, clears the selected lists and takes a second snapshot, so the result
 * reports counts from before and after. The clear step reuses the job and page objects loaded by
 * the first snapshot, so IDs are matched against the lists as they stood at that moment. One
 * warnings list collects the fixed scope notes and the per-ID "not found" messages, and the result
 * returns that list in two places.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System;
using System.Collections.Generic;
using System.Linq;

using Zeta.VoyagerLibrary.Core.Common;

using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public sealed partial class ProjectReadService
{
	/// <summary>
	/// Null or empty ids mean the whole list selected by scope. The three validation steps below
	/// throw ArgumentException before OpenProject is called, so a refused request never reaches the
	/// project.
	/// </summary>
	public InternalListsClearResult ClearInternalLists(
		string projectPath,
		string scope = "all",
		long[]? ids = null,
		bool confirmClearInternalState = false)
	{
		// This check comes first, so no scope or ID parsing happens without confirmation.
		if (!confirmClearInternalState)
		{
			throw new ArgumentException("Das Leeren interner Listen benötigt confirmClearInternalState=true, weil Publish-/Render-Jobs oder Seiten-Build-Status dauerhaft als erledigt markiert werden.", nameof(confirmClearInternalState));
		}

		InternalListsScope parsedScope = ParseInternalListsScope(scope);
		IReadOnlyList<long> requestedIds = NormalizeInternalListIds(ids);
		// This check runs after normalization; a list of only non-positive IDs is already rejected
		// there. One ID list cannot be applied across all three lists because job IDs
		// and page IDs are separate number spaces.
		if (parsedScope == InternalListsScope.All && requestedIds.Count > 0)
		{
			throw new ArgumentException("ids darf bei scope=all nicht gesetzt werden. Bitte scope=publish, scope=render oder scope=pages verwenden.", nameof(ids));
		}

		return OpenProject(projectPath, ReadOnlyMode.ReadWriteWithBackup, true,
			(project, resolvedProjectPath) =>
			{
				// maxItemsPerList null turns off truncation. The clear step needs the complete
				// loaded lists to match IDs and to count what a full clear removes.
				InternalListsSnapshot before = CreateInternalListsSnapshot(project, resolvedProjectPath, maxItemsPerList: null);
				// The list is created before the clear step so that missing-ID warnings land after
				// the fixed scope notes.
				List<string> warnings = CreateInternalListsClearWarnings(parsedScope);
				InternalListsClearCountsInfo cleared = ClearInternalListsCore(project, parsedScope, requestedIds, before, warnings);
				// This snapshot reloads everything from the project, so After shows what actually
				// remains rather than what the clear step counted.
				InternalListsSnapshot after = CreateInternalListsSnapshot(project, resolvedProjectPath, maxItemsPerList: null);

				// A list is named here only when its cleared count is positive. For example,
				// scope=publish with ids [7] and no job 7 gives an empty list, and the mutation
				// flag is false. A full clear of an already empty queue also reports no effect.
				List<string> effects = new();
				if (cleared.PublishJobs > 0)
				{
					effects.Add("PublishFileOperationJob");
				}
				if (cleared.RenderJobs > 0)
				{
					effects.Add("RenderFileOperationJob");
				}
				if (cleared.DirtyPages > 0)
				{
					effects.Add("PageBuildState");
				}

				// Scope is the parsed enum name in lower case, so an input of "publish_jobs" is
				// reported as "publish". RequestedIds is the sorted, deduplicated list that the
				// clear actually used.
				return new InternalListsClearResult(
					AutomationServerDiscovery.CreateMetadata(
						"zp_internal_lists_clear",
						"Clears internal publish/render queues or marks dirty page build states as built after explicit confirmation.",
						[
							"Call zp_internal_lists_get to verify the remaining internal state.",
							"Run zp_build_website when local output should be regenerated after clearing render jobs or dirty page flags.",
							"Run zp_publish_preflight_check before publishing if publish jobs were cleared."
						],
						[
							"zp_internal_lists_get",
							"zp_build_website",
							"zp_publish_preflight_check",
							"zp_publish_website",
							"zp_error_diagnose",
							"zp_usage_guide"
						],
						[
							"Clearing queues does not copy/delete local output files and does not upload anything.",
							"Clearing render delete jobs can leave stale generated files until a full rebuild or manual cleanup.",
							"Only currently listed dirty pages are marked built when scope=pages."
						],
						false),
					after.Project,
					new AutomationMutationInfo(
						"clear_internal_lists",
						effects.Count > 0,
						effects,
						warnings),
					Scope: parsedScope.ToString().ToLowerInvariant(),
					RequestedIds: requestedIds.ToArray(),
					Before: before.Summary,
					After: after.Summary,
					Cleared: cleared,
					Warnings: warnings);
			});
	}

	/// <summary>
	/// Loads all three lists in full, then maps at most maxItemsPerList entries of each into
	/// response records. Counts always come from the full lists. Truncated is true if any one list
	/// lost entries: with a limit of 2 and 5 publish jobs, 2 are returned, the count is 5 and
	/// Truncated is true. The unmapped full lists are kept as well for the clear step.
	/// </summary>
	private static InternalListsSnapshot CreateInternalListsSnapshot(WebProject project, string resolvedProjectPath, int? maxItemsPerList)
	{
		IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Publishing.PublishFileOperationJobInfo> allPublishJobs = LoadPublishInternalJobs(project);
		IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationJobInfo> allRenderJobs = LoadRenderInternalJobs(project);
		IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage> allDirtyPages = LoadDirtyPages(project);

		// int.MaxValue makes Take pass every item through when no limit is given.
		int limit = maxItemsPerList ?? int.MaxValue;
		PublishInternalJobInfo[] publishJobs = allPublishJobs.Take(limit).Select(MapPublishInternalJob).ToArray();
		RenderInternalJobInfo[] renderJobs = allRenderJobs.Take(limit).Select(MapRenderInternalJob).ToArray();
		DirtyPageInfo[] dirtyPages = allDirtyPages.Take(limit).Select(MapDirtyPage).ToArray();
		bool truncated = allPublishJobs.Count > publishJobs.Length || allRenderJobs.Count > renderJobs.Length || allDirtyPages.Count > dirtyPages.Length;

		return new InternalListsSnapshot(
			BuildProjectInfo(project, resolvedProjectPath),
			new InternalListsSummaryInfo(
				PublishJobCount: allPublishJobs.Count,
				RenderJobCount: allRenderJobs.Count,
				DirtyPageCount: allDirtyPages.Count,
				PublishJobsReturned: publishJobs.Length,
				RenderJobsReturned: renderJobs.Length,
				DirtyPagesReturned: dirtyPages.Length,
				Truncated: truncated,
				MaxItemsPerList: maxItemsPerList,
				GeneratedUtc: DateTime.UtcNow),
			publishJobs,
			renderJobs,
			dirtyPages,
			allPublishJobs,
			allRenderJobs,
			allDirtyPages);
	}

	/// <summary>
	/// Ordering by date and then by ID keeps jobs that share a date in a stable order. When
	/// DataQuerier is null, ExecuteTable is not called and an empty list is returned, as it is for
	/// a null table. Each row becomes a job object bound to the project and filled by Load.
	/// </summary>
	private static IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Publishing.PublishFileOperationJobInfo> LoadPublishInternalJobs(WebProject project)
	{
		System.Data.DataTable? table = project.DataQuerier?.ExecuteTable(
			"""
				SELECT *
					FROM [PublishFileOperationJob]
					ORDER BY [Date] ASC, [ID] ASC
				""",
			new NorvoFen.Data.Caching.DataCacheInformation("PublishFileOperationJob"));
		if (table is null)
		{
			return Array.Empty<NorvoFen.RuntimeBusinessLogic.Publishing.PublishFileOperationJobInfo>();
		}

		List<NorvoFen.RuntimeBusinessLogic.Publishing.PublishFileOperationJobInfo> jobs = new();
		foreach (System.Data.DataRow row in table.Rows)
		{
			NorvoFen.RuntimeBusinessLogic.Publishing.PublishFileOperationJobInfo job = new(project);
			job.Load(row);
			jobs.Add(job);
		}

		return jobs;
	}

	/// <summary>
	/// The manager is disposed when the method returns. ToArray forces the jobs to be read while it
	/// is still open.
	/// </summary>
	private static IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationJobInfo> LoadRenderInternalJobs(WebProject project)
	{
		using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationManager manager = new(project, NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);
		return manager.GetAllDirtyJobsForGui().ToArray();
	}

	/// <summary>
	/// Walks every page regardless of active or dirty mode, across all stores, and skips null
	/// entries. A page counts as dirty if either its preview state or its output state is
	/// NeedsBuild, so a page that only needs a preview build is included.
	/// </summary>
	private static IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage> LoadDirtyPages(WebProject project)
	{
		return project.PageManager.GetAllPagesDeep(
				NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageActiveMode.All,
				NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageDirtyMode.All,
				NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All)
			.Where(page => page is not null)
			.Select(page => page!)
			.Where(page => page.PreviewBuildState == NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageBuildState.NeedsBuild
				|| page.OutputBuildState == NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageBuildState.NeedsBuild)
			.ToArray();
	}

	/// <summary>
	/// Enums become their names, optional text goes through NormalizeOptionalText and the job date
	/// through ToNullableUtc.
	/// </summary>
	private static PublishInternalJobInfo MapPublishInternalJob(NorvoFen.RuntimeBusinessLogic.Publishing.PublishFileOperationJobInfo job)
	{
		return new PublishInternalJobInfo(
			job.ID,
			job.OperationType.ToString(),
			NormalizeOptionalText(job.RelativePath),
			ToNullableUtc(job.Date),
			job.OriginalType.ToString(),
			job.OriginalID,
			job.OriginalSubType,
			job.ProjectFolderID,
			NormalizeOptionalText(job.UserReadableName),
			job.IsPublishingAsset,
			job.IsShopJob,
			job.IsServerBackendJob,
			job.IsWebFontJob);
	}

	/// <summary>
	/// Unlike publish jobs, render jobs carry two relative paths. The output flavor is null when
	/// the job has no StoreInformation.
	/// </summary>
	private static RenderInternalJobInfo MapRenderInternalJob(NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationJobInfo job)
	{
		return new RenderInternalJobInfo(
			job.ID,
			job.OperationType.ToString(),
			NormalizeOptionalText(job.RelativePath1),
			NormalizeOptionalText(job.RelativePath2),
			job.StoreInformation?.OutputFlavor.ToString(),
			ToNullableUtc(job.Date),
			job.OriginalType.ToString(),
			job.OriginalID,
			job.OriginalSubType,
			job.ProjectFolderID,
			NormalizeOptionalText(job.UserReadableName),
			job.IsPublishingAsset,
			job.IsShopJob,
			job.IsServerBackendJob,
			job.IsWebFontJob,
			job.IsBasedOnBundle,
			job.IsSqliteShopDB);
	}

	/// <summary>
	/// A missing ModifyDate reaches ToNullableUtc as default(DateTime).
	/// </summary>
	private static DirtyPageInfo MapDirtyPage(NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage page)
	{
		return new DirtyPageInfo(
			page.ID,
			NormalizeOptionalText(page.Name),
			NormalizeOptionalText(page.TreePath),
			page.ProjectFolderID,
			page.IsActive,
			page.OutputBuildState == NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageBuildState.NeedsBuild,
			page.PreviewBuildState == NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageBuildState.NeedsBuild,
			page.OutputBuildState.ToString(),
			page.PreviewBuildState.ToString(),
			ToNullableUtc(page.ModifyDate ?? default));
	}

	/// <summary>
	/// Each enabled clear receives the same ID list. Because ClearInternalLists rejects IDs with
	/// scope=all, a non-empty ID list only ever meets one list here. Lists that are not selected
	/// report 0.
	/// </summary>
	private static InternalListsClearCountsInfo ClearInternalListsCore(WebProject project, InternalListsScope scope, IReadOnlyList<long> requestedIds, InternalListsSnapshot before, ICollection<string> warnings)
	{
		bool clearPublish = scope is InternalListsScope.All or InternalListsScope.Publish;
		bool clearRender = scope is InternalListsScope.All or InternalListsScope.Render;
		bool clearPages = scope is InternalListsScope.All or InternalListsScope.Pages;

		int publishJobs = clearPublish ? ClearPublishJobs(project, before.PublishJobObjects, requestedIds, warnings) : 0;
		int renderJobs = clearRender ? ClearRenderJobs(project, before.RenderJobObjects, requestedIds, warnings) : 0;
		int dirtyPages = clearPages ? ClearDirtyPages(project, before.DirtyPageObjects, requestedIds, warnings) : 0;

		return new InternalListsClearCountsInfo(publishJobs, renderJobs, dirtyPages);
	}

	/// <summary>
	/// Without IDs, ClearCacheAll empties the queue, and the returned count is the job count from
	/// the before snapshot, not a count measured afterwards. With IDs, only listed matches are
	/// deleted one by one. For example, requested [3, 9] against listed jobs [3, 4] deletes job 3,
	/// returns 1 and warns about 9.
	/// </summary>
	private static int ClearPublishJobs(WebProject project, IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Publishing.PublishFileOperationJobInfo> jobs, IReadOnlyCollection<long> requestedIds, ICollection<string> warnings)
	{
		if (requestedIds.Count == 0)
		{
			PublishFileOperationManager.ClearCacheAll(project);
			return jobs.Count;
		}

		NorvoFen.RuntimeBusinessLogic.Publishing.PublishFileOperationJobInfo[] matched = jobs.Where(job => requestedIds.Contains(job.ID)).ToArray();
		foreach (NorvoFen.RuntimeBusinessLogic.Publishing.PublishFileOperationJobInfo job in matched)
		{
			job.Delete();
		}

		AddMissingIdWarnings("PublishFileOperationJob", requestedIds, matched.Select(job => (long)job.ID), warnings);
		return matched.Length;
	}

	/// <summary>
	/// Follows the same two paths as ClearPublishJobs, using the render manager's ClearCacheAll and
	/// per-job Delete.
	/// </summary>
	private static int ClearRenderJobs(WebProject project, IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationJobInfo> jobs, IReadOnlyCollection<long> requestedIds, ICollection<string> warnings)
	{
		if (requestedIds.Count == 0)
		{
			NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationManager.ClearCacheAll(project);
			return jobs.Count;
		}

		NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationJobInfo[] matched = jobs.Where(job => requestedIds.Contains(job.ID)).ToArray();
		foreach (NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationJobInfo job in matched)
		{
			job.Delete();
		}

		AddMissingIdWarnings("RenderFileOperationJob", requestedIds, matched.Select(job => job.ID), warnings);
		return matched.Length;
	}

	/// <summary>
	/// Collects distinct page IDs: all listed pages when no IDs are given, otherwise only the
	/// listed ones that were requested. For example, requested [5, 6, 8] with dirty pages 5 and 8
	/// marks [5, 8], returns 2 and warns about 6. A single SetPagesBuilt call covers all stores.
	/// When nothing matches, SetPagesBuilt is not called and 0 is returned.
	/// </summary>
	private static int ClearDirtyPages(WebProject project, IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage> pages, IReadOnlyCollection<long> requestedIds, ICollection<string> warnings)
	{
		int[] pageIdsToMark = requestedIds.Count == 0
			? pages.Select(page => page.ID).Distinct().ToArray()
			: pages.Where(page => requestedIds.Contains(page.ID)).Select(page => page.ID).Distinct().ToArray();

		// Missing-ID warnings only make sense for explicit IDs; a full clear has nothing to miss.
		if (requestedIds.Count > 0)
		{
			AddMissingIdWarnings("dirty page", requestedIds, pageIdsToMark.Select(id => (long)id), warnings);
		}

		if (pageIdsToMark.Length == 0)
		{
			return 0;
		}

		project.DependencyManager.SetPagesBuilt(pageIdsToMark, StoreInformation.All, "AutomationServer hat interne Seiten-Build-Status explizit geleert.");
		return pageIdsToMark.Length;
	}

	/// <summary>
	/// The HashSet makes each membership check constant time. Warnings come out in ascending ID
	/// order. A requested ID that appears twice would warn twice, but the IDs reaching here are
	/// already distinct.
	/// </summary>
	private static void AddMissingIdWarnings(string listName, IEnumerable<long> requestedIds, IEnumerable<long> matchedIds, ICollection<string> warnings)
	{
		HashSet<long> matched = new(matchedIds);
		foreach (long id in requestedIds.Where(id => !matched.Contains(id)).OrderBy(id => id))
		{
			warnings.Add($"{listName}-ID {id} wurde in der aktuellen internen Liste nicht gefunden.");
		}
	}

	/// <summary>
	/// Null and an empty array both give an empty list, which means the whole list: for [],
	/// ids.Length is 0, so the check below does not throw. For example, [5, 0, 5, 2] becomes [2,
	/// 5], and [0, -2] throws.
	/// </summary>
	private static IReadOnlyList<long> NormalizeInternalListIds(long[]? ids)
	{
		if (ids is null)
		{
			return Array.Empty<long>();
		}

		// Zero and negative IDs are dropped silently, duplicates are merged and the result is
		// sorted. An array of only non-positive IDs is rejected so it cannot behave like no IDs
		// at all and clear the whole selected list.
		long[] normalized = ids.Where(id => id > 0).Distinct().OrderBy(id => id).ToArray();
		if (ids.Length > 0 && normalized.Length == 0)
		{
			throw new ArgumentException("ids enthält keine gültige positive ID.", nameof(ids));
		}

		return normalized;
	}

	/// <summary>
	/// Blank or null input means "all". Otherwise the input is trimmed, hyphens and underscores are
	/// removed and the result is compared in lower case. "Publish-Jobs" becomes "publishjobs" and
	/// maps to Publish, and "dirty_pages" maps to Pages. Anything unmatched throws.
	/// </summary>
	private static InternalListsScope ParseInternalListsScope(string scope)
	{
		string normalized = string.IsNullOrWhiteSpace(scope)
			? "all"
			: scope.Trim().Replace("-", string.Empty).Replace("_", string.Empty);

		return normalized.ToLowerInvariant() switch
		{
			"all" => InternalListsScope.All,
			"publish" or "publishing" or "publishjobs" or "publishingjobs" => InternalListsScope.Publish,
			"renderjobs" or "render" or "rendering" or "renderingjobs" => InternalListsScope.Render,
			"dirtypages" or "page" or "pages" => InternalListsScope.Pages,
			_ => throw new ArgumentException("scope muss all, publish, render oder pages sein.", nameof(scope)),
		};
	}

	/// <summary>
	/// The first note is always present, and each selected list adds one more in the order render,
	/// publish, pages. Scope all therefore yields four entries, and a single scope yields two.
	/// </summary>
	private static List<string> CreateInternalListsClearWarnings(InternalListsScope scope)
	{
		List<string> warnings =
		[
			"Interne Listen werden nur geleert oder als gebaut markiert; es werden keine lokalen Ausgabedateien erzeugt, gelöscht oder hochgeladen."
		];

		if (scope is InternalListsScope.All or InternalListsScope.Render)
		{
			warnings.Add("Render-Delete-Jobs können nach dem Leeren nicht mehr automatisch veraltete lokale Ausgabedateien löschen.");
		}
		if (scope is InternalListsScope.All or InternalListsScope.Publish)
		{
			warnings.Add("Publish-Jobs werden aus der Warteschlange entfernt, ohne Dateien auf den Zielserver zu übertragen.");
		}
		if (scope is InternalListsScope.All or InternalListsScope.Pages)
		{
			warnings.Add("Dirty-Seiten werden als gebaut markiert; bei Zweifel sollte danach ein vollständiger Build ausgeführt werden.");
		}

		return warnings;
	}
}
