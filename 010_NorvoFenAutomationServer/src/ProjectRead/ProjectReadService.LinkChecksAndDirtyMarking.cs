/*
 * Runs the runtime link checker on a project opened read-only, reads back link-check results
 * stored by earlier scans, and provides helpers that mark pages dirty after automation changes and
 * describe the follow-up work needed. CheckLinks validates its arguments, opens the project, and
 * either skips or runs the checker synchronously. It can persist the full result list, then maps
 * at most maxIssues items through MapLinkCheckIssue. The dirty-marking helpers funnel into two
 * paths: single pages, page IDs and asset usages go through MarkPagesDirtyForAutomation, while
 * shop and user-management changes go through MarkAllPagesDirtyForAutomation. An optional warnings
 * collection is shared along these paths; passing null suppresses both the failure warnings and
 * the project agent-instructions hint.
 */
#nullable enable

using System.Diagnostics;
using ModelContextProtocol;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
	/// <summary>
	/// Both argument checks run before the project is opened, so an invalid call fails without
	/// loading anything. Scan info reports two figures: the count of active pages that are
	/// currently dirty, and the total of active articles.
	/// </summary>
	public LinkCheckResult CheckLinks(string projectPath, bool checkInternalLinks = true, bool checkExternalLinks = false, bool persistResults = false, bool skipIfProjectWasNeverPublished = false, int maxIssues = 200, IProgress<ProgressNotificationValue>? progress = null, CancellationToken cancellationToken = default(CancellationToken))
	{
		// With both flags false there would be nothing to check, so the call is rejected.
		if (!checkInternalLinks && !checkExternalLinks)
		{
			throw new ArgumentException("Mindestens checkInternalLinks oder checkExternalLinks muss true sein.");
		}
		// The range is inclusive, so 1 and 1000 are accepted, while 0 or 1001 throw.
		if (maxIssues < 1 || maxIssues > 1000)
		{
			throw new ArgumentOutOfRangeException("maxIssues", maxIssues, "maxIssues muss zwischen 1 und 1000 liegen.");
		}
		progress?.Report(new ProgressNotificationValue
		{
			Progress = 0f,
			Message = "Linkprüfung: Projekt wird geöffnet."
		});
		return OpenProject(projectPath, ReadOnlyMode.ReadOnly, fullLoad: true, (WebProject project, string resolvedProjectPath) =>
		{
			// The start time and stopwatch are taken before the skip decision, so a skipped result
			// still reports its timestamps and a duration.
			DateTime utcNow = DateTime.UtcNow;
			Stopwatch stopwatch = Stopwatch.StartNew();
			LinkCheckingPersistanceManager linkCheckingPersistanceManager = new LinkCheckingPersistanceManager(project.BaseFolderPath);
			// The previous scan is restored before anything is persisted, so PreviousScan always
			// describes the state as it was before this call, even when persistResults overwrites
			// it later.
			LinkCheckingPersistanceData previous = linkCheckingPersistanceManager.TryRestore(importIfNotThere: false);
			// This controller has no environment and is used only to read the exclude wildcards
			// for the skipped result; it is replaced before a real scan.
			LinkCheckingController linkCheckingController = new LinkCheckingController(null, project);
			int count = project.PageManager.GetAllPageIDs(PageActiveMode.ActiveOnly, PageDirtyMode.DirtyOnly, StoreInformation.All).Count;
			int number = CountActiveArticles(project);
			// The skip path returns zero result and issue counts and an empty issue array, runs no
			// scan and writes no persisted data.
			if (skipIfProjectWasNeverPublished && !project.WasEverPublished)
			{
				stopwatch.Stop();
				DateTime utcNow2 = DateTime.UtcNow;
				return new LinkCheckResult(CreateLinkCheckMetadata("zp_link_check", !persistResults, checkExternalLinks), BuildProjectInfo(project, resolvedProjectPath), new LinkCheckScanInfo(checkInternalLinks, checkExternalLinks, persistResults, Success: true, Skipped: true, "Projekt wurde noch nie veröffentlicht; skipIfProjectWasNeverPublished=true hat die Linkprüfung übersprungen.", utcNow, utcNow2, stopwatch.ElapsedMilliseconds, project.WasEverPublished, linkCheckingController.ExcludeWildcardsCount, linkCheckingController.ExcludeWildcards, count, number, 0, 0, Truncated: false, CreatePreviousScanInfo(previous), null), Array.Empty<LinkCheckIssueInfo>(), CreateBackgroundJobAlternative("zp_link_check_start", "Start the same link check as a process-local background job and poll zp_automation_job_get until status is final."));
			}
			// The environment carries the progress reporter and cancellation token, so the checker
			// can report progress and stop when the caller cancels.
			AutomationLinkCheckerEnvironment automationLinkCheckerEnvironment = new AutomationLinkCheckerEnvironment(progress, cancellationToken);
			linkCheckingController = new LinkCheckingController(automationLinkCheckerEnvironment, project);
			LinkCheckingProcessResult linkCheckingProcessResult;
			try
			{
				// Cancellation is checked once more before the potentially long scan starts.
				cancellationToken.ThrowIfCancellationRequested();
				// The async Process call is blocked on with GetAwaiter().GetResult(), so a thrown
				// exception surfaces unwrapped rather than as an AggregateException. Failures that
				// Process reports through the result's Exception property become error info
				// instead of being thrown.
				linkCheckingProcessResult = linkCheckingController.Process(new LinkCheckingProcessInformation
				{
					CheckInternalHyperLinks = checkInternalLinks,
					CheckExternalHyperLinks = checkExternalLinks
				}).GetAwaiter().GetResult();
			}
			catch (OperationCanceledException)
			{
				throw;
			}
			// A null ResultItems is treated as an empty list, which gives zero issues and
			// Truncated false.
			List<ProgressInfo> list = linkCheckingProcessResult.ResultItems ?? new List<ProgressInfo>();
			// Persisting writes every result, not only the first maxIssues, so a later
			// zp_link_check_results_get can return issues this response truncated. It also runs
			// when Process reported an exception, storing IsCompleted false with whatever results
			// came back.
			if (persistResults)
			{
				linkCheckingPersistanceManager.Persist(new LinkCheckingPersistanceData
				{
					LastScanGenerator = "AutomationServer",
					IsCompleted = linkCheckingProcessResult.Exception == null,
					LastScanResults = list.ToArray()
				});
			}
			stopwatch.Stop();
			DateTime utcNow3 = DateTime.UtcNow;
			// Only the first maxIssues items are mapped. For example, 350 results with maxIssues
			// 200 give 200 issues, a total count of 350 and Truncated true.
			LinkCheckIssueInfo[] issues = list.Take(maxIssues).Select((ProgressInfo item) => MapLinkCheckIssue(project, item)).ToArray();
			// The type name falls back to Name when FullName is null. Success in the scan info is
			// true exactly when no exception was reported.
			LinkCheckErrorInfo error = ((linkCheckingProcessResult.Exception == null) ? null : new LinkCheckErrorInfo(linkCheckingProcessResult.Exception.GetType().FullName ?? linkCheckingProcessResult.Exception.GetType().Name, linkCheckingProcessResult.Exception.Message, linkCheckingProcessResult.Exception.ToString()));
			return new LinkCheckResult(CreateLinkCheckMetadata("zp_link_check", !persistResults, checkExternalLinks), BuildProjectInfo(project, resolvedProjectPath), new LinkCheckScanInfo(checkInternalLinks, checkExternalLinks, persistResults, error == null, Skipped: false, null, utcNow, utcNow3, stopwatch.ElapsedMilliseconds, project.WasEverPublished, linkCheckingController.ExcludeWildcardsCount, linkCheckingController.ExcludeWildcards, count, number, list.Count, issues.Length, list.Count > issues.Length, CreatePreviousScanInfo(previous), error), issues, CreateBackgroundJobAlternative("zp_link_check_start", "Start the same link check as a process-local background job and poll zp_automation_job_get until status is final."));
		});
	}

	/// <summary>
	/// Reads the stored scan without running the checker. It uses the same 1 to 1000 limit on
	/// maxIssues and the same truncation as CheckLinks.
	/// </summary>
	public LinkCheckPersistedResultsResult GetPersistedLinkCheckResults(string projectPath, int maxIssues = 200)
	{
		if (maxIssues < 1 || maxIssues > 1000)
		{
			throw new ArgumentOutOfRangeException("maxIssues", maxIssues, "maxIssues muss zwischen 1 und 1000 liegen.");
		}
		return OpenProject(projectPath, ReadOnlyMode.ReadOnly, fullLoad: true, (WebProject project, string resolvedProjectPath) =>
		{
			LinkCheckingPersistanceData linkCheckingPersistanceData = new LinkCheckingPersistanceManager(project.BaseFolderPath).TryRestore(importIfNotThere: false);
			// When no persisted data exists, the issues are empty and the scan info returned below
			// is null rather than a record with Exists false.
			ProgressInfo[] array = linkCheckingPersistanceData?.LastScanResults ?? Array.Empty<ProgressInfo>();
			LinkCheckIssueInfo[] issues = array.Take(maxIssues).Select((ProgressInfo item) => MapLinkCheckIssue(project, item)).ToArray();
			// The first next-step hint depends on whether stored data was found, either pointing
			// to a fresh scan or asking the caller to check is_too_old. The metadata is always
			// flagged as read-only.
			return new LinkCheckPersistedResultsResult(AutomationServerDiscovery.CreateMetadata("zp_link_check_results_get", "Returns the last persisted link-check results for this project without starting a new scan.", new string[2]
			{
				(linkCheckingPersistanceData == null) ? "Call zp_link_check when a fresh scan is required." : "Inspect scan.is_too_old before trusting the cached results.",
				"Call zp_link_check_start when internal and external checks may run longer than the MCP client timeout."
			}, new string[5]
			{
				"zp_link_check",
				"zp_link_check_start",
				"zp_project_info",
				"zp_pages_list",
				"zp_usage_guide"
			}, new string[2]
			{
				"Returns only persisted link-check data written by the main GUI, Task-Bar-Buddy, or AutomationServer scans with persistResults=true.",
				"Does not contact external URLs and does not validate whether the project changed after the saved scan."
			}, true), BuildProjectInfo(project, resolvedProjectPath), (linkCheckingPersistanceData == null) ? null : new LinkCheckPersistedScanInfo(Exists: true, linkCheckingPersistanceData.IsCompleted, linkCheckingPersistanceData.IsTooOld, ToNullableUtc(linkCheckingPersistanceData.LastScanDate), linkCheckingPersistanceData.LastScanGenerator, array.Length, issues.Length, array.Length > issues.Length, 24), issues);
		});
	}

	/// <summary>
	/// The readOnly flag is passed straight through; CheckLinks passes !persistResults, because
	/// persisting writes the link-check store. Only the limitation text depends on
	/// checkExternalLinks.
	/// </summary>
	private static AutomationToolResultMetadata CreateLinkCheckMetadata(string toolName, bool readOnly, bool checkExternalLinks)
	{
		string text = (checkExternalLinks ? "External HTTP/HTTPS links were enabled; the check may contact third-party servers and can be slow or environment-dependent." : "External HTTP/HTTPS links were disabled; the check is limited to stored internal project references.");
		return AutomationServerDiscovery.CreateMetadata(toolName, "Runs the runtime link checker against stored project pages and articles and returns broken internal references and optionally failing external URLs.", new string[3]
		{
			"Inspect scan.issue_count and issues before deciding whether build or publish should continue.",
			"Call zp_link_check_results_get later only when persistResults=true was used or the GUI/Task-Bar-Buddy has stored a scan.",
			"For large projects or external URL checks, prefer zp_link_check_start and poll zp_automation_job_get."
		}, new string[7]
		{
			"zp_link_check_start",
			"zp_link_check_results_get",
			"zp_project_search",
			"zp_pages_list",
			"zp_article_values_get",
			"zp_publish_preflight_check",
			"zp_usage_guide"
		}, new string[3]
		{
			text,
			"The checker reads stored page/article content; it does not render generated HTML output before scanning.",
			"External link failures can be transient and depend on network, proxy, robots/rate limits, and remote server behavior."
		}, readOnly);
	}

	/// <summary>
	/// Returns null when there was no earlier scan. A stored scan without a result array reports a
	/// count of 0.
	/// </summary>
	private static LinkCheckPreviousScanInfo? CreatePreviousScanInfo(LinkCheckingPersistanceData? previous)
	{
		if (previous != null)
		{
			return new LinkCheckPreviousScanInfo(Exists: true, previous.IsCompleted, previous.IsTooOld, ToNullableUtc(previous.LastScanDate), previous.LastScanGenerator, previous.LastScanResults?.Length ?? 0);
		}
		return null;
	}

	/// <summary>
	/// FillValues derives the page, article, names and descriptions from the raw item against the
	/// loaded project. CumulatedDescription is taken from the raw item itself.
	/// </summary>
	private static LinkCheckIssueInfo MapLinkCheckIssue(WebProject project, ProgressInfo item)
	{
		ProgressInfoCalculated progressInfoCalculated = ProgressInfoHelper.FillValues(item, project);
		return new LinkCheckIssueInfo(progressInfoCalculated.PageID, progressInfoCalculated.ArticleID, progressInfoCalculated.Name, progressInfoCalculated.Description, progressInfoCalculated.FullDescription, progressInfoCalculated.FullDescriptionIntelligent, item.CumulatedDescription, ToNullableUtc(progressInfoCalculated.LastScanDate), progressInfoCalculated.IsActive, progressInfoCalculated.IsInvisibleArea);
	}

	/// <summary>
	/// default(DateTime) stands for "not set" and becomes null. Other values pass through
	/// ToUniversalTime, which leaves a Utc kind unchanged and treats Local or Unspecified as local
	/// time.
	/// </summary>
	private static DateTime? ToNullableUtc(DateTime value)
	{
		if (!(value == default(DateTime)))
		{
			return value.ToUniversalTime();
		}
		return null;
	}

	/// <summary>
	/// Null entries in the flat page list are skipped, and the active-article counts are summed.
	/// For example, pages with 2, 0 and 3 active articles give 5.
	/// </summary>
	private static int CountActiveArticles(WebProject project)
	{
		return (from page in project.PageManager.GetAllPagesFlat().Where((WebPage? page) => page != null)
			select project.PageManager.GetArticles(page, PageActiveMode.ActiveOnly).Count).Sum();
	}

	/// <summary>
	/// A null page becomes an empty sequence, which leads to a null result with no page marked.
	/// </summary>
	private static AutomationMutationRefreshInfo? MarkPageDirtyForAutomation(WebProject project, WebPage? page, string reason, ICollection<string>? warnings = null, bool requiresPreviewSmoke = false)
	{
		return MarkPagesDirtyForAutomation(project, (page == null) ? Array.Empty<WebPage>() : new WebPage[1] { page }, reason, warnings, requiresPreviewSmoke);
	}

	private static AutomationMutationRefreshInfo? MarkPageIdsDirtyForAutomation(WebProject project, IEnumerable<int> pageIds, string reason, ICollection<string>? warnings = null, bool requiresPreviewSmoke = false)
	{
		// Non-positive IDs are dropped and duplicates are removed before lookup. The query is
		// lazy, and any null lookups are filtered out when MarkPagesDirtyForAutomation enumerates
		// it.
		IEnumerable<WebPage> pages = from pageId in pageIds.Where((int pageId) => pageId > 0).Distinct()
			select project.PageManager.GetPageByID(pageId);
		return MarkPagesDirtyForAutomation(project, pages, reason, warnings, requiresPreviewSmoke);
	}

	/// <summary>
	/// Each page is marked on its own, so one failure becomes a warning and does not stop the rest.
	/// The result lists only the IDs that were marked successfully.
	/// </summary>
	private static AutomationMutationRefreshInfo? MarkPagesDirtyForAutomation(WebProject project, IEnumerable<WebPage?> pages, string reason, ICollection<string>? warnings = null, bool requiresPreviewSmoke = false)
	{
		List<int> changedPageIds = new List<int>();
		StoreInformation storeInformation = CreateStoreInformation();
		// Null pages and pages with ID 0 or lower are ignored, and DistinctBy keeps the first page
		// for each ID, so no page is marked twice.
		foreach (WebPage item in from page in pages.Where((WebPage? page) => page != null && page.ID > 0).DistinctBy((WebPage page) => page.ID)
			select page)
		{
			try
			{
				// Every page is marked as possibly affecting the menu cache, whatever the change
				// was.
				project.DependencyManager.SetPageDirty(item, storeInformation, reason, WebDependencyManager.MenuCacheRelevance.MayInfluenceMenuCache);
				changedPageIds.Add(item.ID);
			}
			catch (Exception ex)
			{
				if (warnings != null)
				{
					warnings.Add($"Seite {item?.ID} konnte nicht dirty markiert werden: {ex.Message}");
				}
			}
		}
		// When nothing was marked, the method returns null and also skips the agent-instructions
		// hint.
		if (changedPageIds.Count == 0)
		{
			return null;
		}
		AddProjectAgentInstructionsMutationWarning(project, warnings);
		return new AutomationMutationRefreshInfo(OutputStateChanged: true, AllPagesChanged: false, changedPageIds, RequiresBuild: true, requiresPreviewSmoke, GetBuildRecommendedTools(requiresPreviewSmoke), "Betroffene Seiten wurden für Preview/Output als geändert markiert. Starte zp_build_website, wenn generierte Dateien aktualisiert werden sollen; nutze zp_preview_smoke oder zp_link_check bei HTML-, Überschriften-, Bild- oder Linkänderungen.");
	}

	/// <summary>
	/// Marks every page in a single call that either succeeds or fails as a whole. On failure it
	/// adds a warning and returns null. Callers can replace the default tool list and usage hint.
	/// </summary>
	private static AutomationMutationRefreshInfo? MarkAllPagesDirtyForAutomation(WebProject project, string reason, ICollection<string>? warnings = null, bool requiresPreviewSmoke = false, IReadOnlyList<string>? recommendedTools = null, string? usageHint = null)
	{
		try
		{
			project.DependencyManager.SetAllPagesDirty(reason, PageSetDirtyMode.All);
		}
		catch (Exception ex)
		{
			if (warnings != null)
			{
				warnings.Add("Alle Seiten konnten nicht dirty markiert werden: " + ex.Message);
			}
			return null;
		}
		AddProjectAgentInstructionsMutationWarning(project, warnings);
		return new AutomationMutationRefreshInfo(OutputStateChanged: true, AllPagesChanged: true, Array.Empty<int>(), RequiresBuild: true, requiresPreviewSmoke, recommendedTools ?? GetBuildRecommendedTools(requiresPreviewSmoke), usageHint ?? "Alle Seiten wurden für Preview/Output als geändert markiert. Starte zp_build_website, wenn Navigation, Seitenstruktur oder generierte Dateien aktualisiert werden sollen.");
	}

	/// <summary>
	/// With changed false, no pages are marked and null is returned. Shop changes always request a
	/// preview smoke check and use the shop tool list.
	/// </summary>
	private static AutomationMutationRefreshInfo? MarkShopOutputDirtyForAutomation(WebProject project, bool changed, ICollection<string>? warnings, string reason)
	{
		if (!changed)
		{
			return null;
		}
		return MarkAllPagesDirtyForAutomation(project, reason, warnings, requiresPreviewSmoke: true, ShopMutationRecommendedTools, "Shop-Daten wurden geändert und alle Seiten wurden für Preview/Output als geändert markiert. Prüfe den Shop-Zustand mit zp_shop_summary_get oder zp_shop_validate und starte zp_build_website, damit generierte Shop-Ausgabe aktualisiert wird.");
	}

	/// <summary>
	/// Follows the same pattern as the shop variant, but does not request a preview smoke check.
	/// </summary>
	private static AutomationMutationRefreshInfo? MarkUserManagementOutputDirtyForAutomation(WebProject project, bool changed, ICollection<string>? warnings, string reason)
	{
		if (!changed)
		{
			return null;
		}
		return MarkAllPagesDirtyForAutomation(project, reason, warnings, requiresPreviewSmoke: false, UserManagementMutationRecommendedTools, "Benutzerverwaltung oder Zugriffsschutz wurde geändert und alle Seiten wurden für Preview/Output als geändert markiert. Lese Benutzer/Gruppen bei Bedarf neu und starte zp_build_website, damit generierte Zugriffsschutz-Ausgabe aktualisiert wird.");
	}

	/// <summary>
	/// Marks no pages and reports OutputStateChanged false, but still adds the agent-instructions
	/// hint when a warnings collection is given.
	/// </summary>
	private static AutomationMutationRefreshInfo CreateBuildOnlyRefreshInfo(WebProject project, ICollection<string>? warnings, string usageHint, bool requiresBuild = true, bool requiresPreviewSmoke = false, IReadOnlyList<string>? recommendedTools = null)
	{
		AddProjectAgentInstructionsMutationWarning(project, warnings);
		return new AutomationMutationRefreshInfo(OutputStateChanged: false, AllPagesChanged: false, Array.Empty<int>(), requiresBuild, requiresPreviewSmoke, recommendedTools ?? GetBuildRecommendedTools(requiresPreviewSmoke, requiresBuild), usageHint);
	}

	/// <summary>
	/// Reports that neither a build nor a preview smoke check is needed, and uses the asset
	/// inventory tool list unless one is supplied.
	/// </summary>
	private static AutomationMutationRefreshInfo CreateAssetInventoryRefreshInfo(WebProject project, ICollection<string>? warnings, string usageHint, IReadOnlyList<string>? recommendedTools = null)
	{
		AddProjectAgentInstructionsMutationWarning(project, warnings);
		return new AutomationMutationRefreshInfo(OutputStateChanged: false, AllPagesChanged: false, Array.Empty<int>(), RequiresBuild: false, RequiresPreviewSmoke: false, recommendedTools ?? AssetInventoryRecommendedTools, usageHint);
	}

	/// <summary>
	/// No project is involved, so no agent-instructions hint is added. The default tool list is
	/// chosen by requiresBuild.
	/// </summary>
	private static AutomationMutationRefreshInfo CreateProjectCreationRefreshInfo(string usageHint, bool requiresBuild, bool requiresPreviewSmoke, IReadOnlyList<string>? recommendedTools = null)
	{
		return new AutomationMutationRefreshInfo(OutputStateChanged: false, AllPagesChanged: false, Array.Empty<int>(), requiresBuild, requiresPreviewSmoke, recommendedTools ?? (requiresBuild ? ProjectCreationRecommendedTools : ProjectCreationBuiltRecommendedTools), usageHint);
	}

	private static AutomationMutationRefreshInfo CreateRemoteShopBackendRefreshInfo(string usageHint)
	{
		return new AutomationMutationRefreshInfo(OutputStateChanged: false, AllPagesChanged: false, Array.Empty<int>(), RequiresBuild: false, RequiresPreviewSmoke: false, RemoteShopBackendRecommendedTools, usageHint);
	}

	/// <summary>
	/// There are four cases. No build and no smoke check gives an empty list. A smoke check without
	/// a build gives preview smoke plus link check. A build without a smoke check gives
	/// BuildRecommendedTools, and both give BuildPreviewRecommendedTools.
	/// </summary>
	private static IReadOnlyList<string> GetBuildRecommendedTools(bool requiresPreviewSmoke, bool requiresBuild = true)
	{
		if (!requiresBuild)
		{
			if (!requiresPreviewSmoke)
			{
				return Array.Empty<string>();
			}
			return ["zp_preview_smoke", "zp_link_check"];
		}
		if (!requiresPreviewSmoke)
		{
			return BuildRecommendedTools;
		}
		return BuildPreviewRecommendedTools;
	}

	/// <summary>
	/// Only file and image assets are resolved to the pages that use them. Any other type yields no
	/// IDs, and therefore a null result. Any exception, including one from the asset lookup,
	/// becomes a warning and a null result. The warnings collection must not be null here.
	/// </summary>
	private static AutomationMutationRefreshInfo? MarkAssetUsagePagesDirtyForAutomation(WebProject project, AssetType assetType, int assetId, string reason, ICollection<string> warnings, bool requiresPreviewSmoke = true)
	{
		try
		{
			IEnumerable<int> pageIds;
			if (assetType == AssetType.Files)
			{
				WebFileAsset webFileAsset = GetFileAsset(project, assetId, nameof(assetId));
				// The Cancelable always continues and the progress callback does nothing, so the
				// usage search runs to completion. Non-gotoable usages are excluded.
				pageIds = from usage in FileAssetUsageDeterminationController.GetUsages([webFileAsset], new Cancelable(_ => CancelMode.ContinueRun), delegate
					{
					}, includeNonGotoable: false)
					select usage.PageID;
			}
			else if (assetType == AssetType.Images)
			{
				WebImageAsset webImageAsset = GetImageAsset(project, assetId, nameof(assetId));
				pageIds = from usage in ImageAssetUsageDeterminationController.GetUsages([webImageAsset], new Cancelable(_ => CancelMode.ContinueRun), delegate
					{
					}, includeNonGotoable: false)
					select usage.PageID;
			}
			else
			{
				pageIds = Array.Empty<int>();
			}
			return MarkPageIdsDirtyForAutomation(project, pageIds, reason, warnings, requiresPreviewSmoke);
		}
		catch (Exception ex)
		{
			warnings.Add("Asset-Verwendungsseiten konnten nicht dirty markiert werden: " + ex.Message);
			return null;
		}
	}

	/// <summary>
	/// Each value is checked for an H1 element and for an img element, and each warning is
	/// requested at most once per call, however many values match.
	/// </summary>
	private static void AddHtmlMutationGuidanceWarnings(ICollection<string> warnings, params string?[] values)
	{
		if (values.Any(ContainsHtmlH1Element))
		{
			AddWarningIfMissing(warnings, "Der neue HTML-Inhalt enthält ein H1-Element. Prüfen Sie, ob die Seite oder das Layout bereits eine H1 ausgibt; für normale Artikelabschnitte ist H2 oder niedriger meist richtig.");
		}
		if (values.Any(ContainsHtmlImageElement))
		{
			AddWarningIfMissing(warnings, "Der neue HTML-Inhalt enthält ein img-Element. Für normale Bilder, Bilderalben oder Header-Bilder sollte bevorzugt ein semantisches Bild-/Bilderalbum-/Header-Widget verwendet werden.");
		}
	}

	/// <summary>
	/// "H1" is matched case-sensitively and "img" case-insensitively, which matches the warnings
	/// added above. Any other warning containing these strings also triggers a smoke check.
	/// </summary>
	private static bool RequiresPreviewSmokeFromWarnings(IEnumerable<string> warnings)
	{
		return warnings.Any((string warning) => warning.Contains("H1", StringComparison.Ordinal) || warning.Contains("img", StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// Returns false without adding anything when warnings is null, the base folder is missing, or
	/// no instruction files are found. Otherwise it requests the hint and returns true.
	/// </summary>
	private static bool AddProjectAgentInstructionsMutationWarning(WebProject project, ICollection<string>? warnings)
	{
		if (warnings == null)
		{
			return false;
		}
		DirectoryInfo baseFolderPath = project.BaseFolderPath;
		if (baseFolderPath == null || !baseFolderPath.Exists || FindProjectAgentInstructionFiles(baseFolderPath).Count == 0)
		{
			return false;
		}
		AddWarningIfMissing(warnings, "Projektlokale Agentenregeln wurden gefunden. Berücksichtigen Sie zp_project_agent_instructions_get vor fachlichen Inhalts-, Layout-, Widget-, Überschriften-, Bild- oder Asset-Entscheidungen.");
		return true;
	}
}
