/*
 * Runs the publishing dialog's remote-folder picker, proxy popup, live address checks and
 * per-server tracking of manual folder edits. The folder picker browses the server's root folder
 * and flattens the result into RemoteFolderTreeItem rows linked by ParentId. It then walks down to
 * the configured folder, loading children lazily. It leaves a pending path that
 * applyPendingRemoteFolderSelectionAsync later expands and selects in the tree control. Address
 * checks set an immediate state, then run a debounced DNS refresh whose results are dropped if
 * addressCheckVersion has moved on. A pending server-requirements check result is stored only
 * while its fingerprint still matches the current server and address.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.PublishingSettings;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Validation;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Publishing.FolderBrowsing;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Proxy;
using WwwHelper = NorvoFen.Main.Project.PublishingSettings.WwwHelper;

namespace NorvoFen.Main.Publishing.Configuration;

/// <summary>
/// Configures where a web project should be published.
/// </summary>
public sealed partial class ConfigurePublishingComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Saves the pending check result only if all four pending values are present and the
	/// fingerprint of the current server and address equals the stored one. A result gathered
	/// before the user changed server or address is therefore discarded silently.
	/// </summary>
	private void persistPendingServerRequirementsCheckResultIfCurrent(WebPublishingServer publishingServer)
	{
		if (pendingServerRequirementsCheckOutcome is null
			|| pendingServerRequirementsCheckOrigin is null
			|| pendingServerRequirementsCheckedUtc is null
			|| String.IsNullOrWhiteSpace(pendingServerRequirementsCheckFingerprint)
			)
		{
			return;
		}

		// Same address rule as BrowseRemoteFoldersAsync: producer hosting uses the project's
		// stored address; otherwise the trimmed user input is passed through MakeRealWwwAddress.
		string wwwAddress = IsProducerHosting
			? Project.SettingsGeneral.WwwAddress
			: WwwHelper.MakeRealWwwAddress(Model.WwwAddressInput.Trim());

		string currentFingerprint = PublishingStatusInfoHelper.CreateFingerprint(publishingServer, wwwAddress);

		if (!String.Equals(currentFingerprint, pendingServerRequirementsCheckFingerprint, StringComparison.Ordinal))
			return;

		Project.SettingsPublishing.StoreServerRequirementsCheckResult(
			pendingServerRequirementsCheckOutcome.Value,
			pendingServerRequirementsCheckOrigin.Value,
			pendingServerRequirementsCheckedUtc.Value,
			pendingServerRequirementsCheckFingerprint
			);
	}

	/// <summary>
	/// Copies one of the two proxy setting sets into the shared proxyEditorModel. proxyPopupKind is
	/// remembered so that SaveProxyPopupAsync writes back to the same set.
	/// </summary>
	private async Task OpenProxyPopupAsync(ProxyPopupKind kind)
	{
		proxyPopupKind = kind;

		switch (kind)
		{
			case ProxyPopupKind.FtpFamily:
				proxyEditorModel.UseProxy = Model.UseProxy;
				proxyEditorModel.ProxyType = Model.ProxyType;
				proxyEditorModel.ProxyName = Model.ProxyName;
				proxyEditorModel.ProxyPort = Model.ProxyPort;
				proxyEditorModel.ProxyUserName = Model.ProxyUserName;
				proxyEditorModel.ProxyPassword = Model.ProxyPassword;
				break;

			case ProxyPopupKind.ProducerHosting:
				proxyEditorModel.UseProxy = Model.ProducerHostingUseProxy;
				// The producer-hosting set has no proxy type of its own, so the editor is always
				// shown with Http.
				proxyEditorModel.ProxyType = ProxyType.Http;
				proxyEditorModel.ProxyName = Model.ProducerHostingProxyName;
				proxyEditorModel.ProxyPort = Model.ProducerHostingProxyPort;
				proxyEditorModel.ProxyUserName = Model.ProducerHostingProxyUserName;
				proxyEditorModel.ProxyPassword = Model.ProducerHostingProxyPassword;
				break;
		}

		showProxyPopup = true;
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Validation runs only when a proxy is enabled, and the type check only for the FTP family.
	/// Each failed check shows a warning and returns with the popup still open and the model
	/// untouched.
	/// </summary>
	private async Task SaveProxyPopupAsync()
	{
		if (proxyEditorModel.UseProxy)
		{
			if (proxyPopupKind == ProxyPopupKind.FtpFamily && proxyEditorModel.ProxyType == ProxyType.None)
			{
				await showSimpleWarningAsync("Bitte einen Proxy-Typ auswählen.");
				return;
			}

			if (String.IsNullOrWhiteSpace(proxyEditorModel.ProxyName))
			{
				await showSimpleWarningAsync("Bitte einen Proxy-Server angeben.");
				return;
			}

			if (proxyEditorModel.ProxyPort <= 0)
			{
				await showSimpleWarningAsync("Bitte einen gültigen Proxy-Port angeben.");
				return;
			}
		}

		// Any kind other than FtpFamily is written to the producer-hosting fields.
		if (proxyPopupKind == ProxyPopupKind.FtpFamily)
		{
			Model.UseProxy = proxyEditorModel.UseProxy;
			// With the proxy switched off, the type is stored as None, but name, port and
			// credentials are kept as entered.
			Model.ProxyType = proxyEditorModel.UseProxy ? proxyEditorModel.ProxyType : ProxyType.None;
			Model.ProxyName = proxyEditorModel.ProxyName;
			Model.ProxyPort = proxyEditorModel.ProxyPort;
			Model.ProxyUserName = proxyEditorModel.ProxyUserName;
			Model.ProxyPassword = proxyEditorModel.ProxyPassword;
		}
		else
		{
			Model.ProducerHostingUseProxy = proxyEditorModel.UseProxy;
			Model.ProducerHostingProxyName = proxyEditorModel.ProxyName;
			Model.ProducerHostingProxyPort = proxyEditorModel.ProxyPort;
			Model.ProducerHostingProxyUserName = proxyEditorModel.ProxyUserName;
			Model.ProducerHostingProxyPassword = proxyEditorModel.ProxyPassword;
		}

		showProxyPopup = false;
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// The basic configuration must validate before browsing, because browsing builds a live
	/// connection from the model. On failure only the validation summary is shown and no popup
	/// opens.
	/// </summary>
	private async Task OpenRemoteFolderBrowserAsync()
	{
		clearValidationMessages();
		bool basicValid = ValidateBasicConfiguration();
		if (!basicValid)
		{
			showValidationSummary = true;
			editContext?.NotifyValidationStateChanged();
			return;
		}

		// The popup is shown in busy state and rendered before the network call, so the status
		// text appears while the root listing loads.
		showRemoteFolderPopup = true;
		remoteFolderPopupBusy = true;
		remoteFolderPopupStatus = "Serverordner wird geladen.";
		remoteFolderPopupErrorMessage = String.Empty;
		remoteFolderPopupErrorDetails = String.Empty;
		remoteFolderTreeItems = new List<RemoteFolderTreeItem>();
		// Seeded from the current folder so that confirming without clicking a node keeps the
		// existing value.
		selectedRemoteFolderPath = normalizeRemoteFolderPath(Model.ServerFolder);
		await InvokeAsync(StateHasChanged);

		try
		{
			RemoteFolderBrowseResult browseResult = await BrowseRemoteFoldersAsync(String.Empty, allowRoot: true);
			if (browseResult.Error is not null)
			{
				remoteFolderPopupErrorMessage = browseResult.Error.Message.Trim();
				remoteFolderPopupErrorDetails = browseResult.Error.ToString();
				return;
			}

			List<RemoteFolderTreeItem> rootItems = new();
			// A null parentId marks top-level rows; child items the server delivered with the root
			// are flattened into the same list.
			AddRemoteFolderItems(rootItems, null, browseResult.Items);
			remoteFolderTreeItems = rootItems;

			// Loads each level down to the configured folder so it can be preselected once the
			// tree renders.
			await EnsureRemoteFolderPathLoadedAsync(selectedRemoteFolderPath);
		}
		catch (Exception ex)
		{
			remoteFolderPopupErrorMessage = ex.Message.Trim();
			remoteFolderPopupErrorDetails = ex.ToString();
		}
		finally
		{
			// Runs also on the early return after a browse error, so the popup never stays stuck
			// in busy state.
			remoteFolderPopupBusy = false;
			remoteFolderPopupStatus = String.Empty;
			await InvokeAsync(StateHasChanged);
		}
	}
	/// <summary>
	/// Walks the path one segment at a time from the root node. For "/www/site" the parts are "www"
	/// and "site". At each level it loads the current node's children if needed, then finds the
	/// child whose name matches case-insensitively. If a segment is missing, currentNode becomes
	/// null and the walk stops. The pending selection then keeps whatever
	/// LoadRemoteFolderChildrenAsync last set, which is the deepest parent loaded.
	/// </summary>
	private async Task EnsureRemoteFolderPathLoadedAsync(string folderPath)
	{
		string normalizedPath = normalizeRemoteFolderPath(folderPath);
		if (remoteFolderTreeItems.Count <= 0)
			return;

		if (String.IsNullOrWhiteSpace(normalizedPath) || normalizedPath == "/")
		{
			// An empty or root path selects the first row, which after a root browse is the top
			// node.
			pendingRemoteFolderSelectionPath = remoteFolderTreeItems.FirstOrDefault()?.FolderPath ?? "/";
			return;
		}

		// Prefers a node whose path is exactly "/", otherwise the first top-level row.
		RemoteFolderTreeItem? currentNode =
			remoteFolderTreeItems.FirstOrDefault(node =>
				String.Equals(node.FolderPath, "/", StringComparison.OrdinalIgnoreCase))
			?? remoteFolderTreeItems.FirstOrDefault(node => node.ParentId is null);
		string[] parts = normalizedPath.Trim('/').Split('/', StringSplitOptions.RemoveEmptyEntries);

		for (int index = 0; index < parts.Length; index++)
		{
			string part = parts[index];

			if (currentNode is null)
				break;

			if (currentNode.CanLoadChildren && !currentNode.ChildrenLoaded)
				await LoadRemoteFolderChildrenAsync(currentNode);

			// Lookup by Id still works after a load, because the reloaded parent is a copy with
			// the same Id.
			currentNode = remoteFolderTreeItems.FirstOrDefault(node =>
				node.ParentId == currentNode.Id
				&& String.Equals(node.Name, part, StringComparison.OrdinalIgnoreCase));
		}

		if (currentNode is not null)
		{
			pendingRemoteFolderSelectionPath = currentNode.FolderPath;
		}
	}

	/// <summary>
	/// Exceptions are not caught here; OpenRemoteFolderBrowserAsync and
	/// HandleRemoteFolderSelectionChanged catch them. The list is rebuilt by removing the parent
	/// and its direct children, then re-adding a flagged copy of the parent followed by the fresh
	/// children.
	/// </summary>
	private async Task LoadRemoteFolderChildrenAsync(RemoteFolderTreeItem parentNode)
	{
		remoteFolderPopupBusy = true;
		remoteFolderPopupStatus = $"Unterordner von „{parentNode.Name}“ werden geladen.";
		await InvokeAsync(StateHasChanged);

		try
		{
			RemoteFolderBrowseResult browseResult =
				await BrowseRemoteFoldersAsync(parentNode.FolderPath, allowRoot: false);
			if (browseResult.Error is not null)
			{
				remoteFolderPopupErrorMessage = browseResult.Error.Message.Trim();
				remoteFolderPopupErrorDetails = browseResult.Error.ToString();
				return;
			}

			List<RemoteFolderTreeItem> childItems = new();
			AddRemoteFolderItems(childItems, parentNode.Id, browseResult.Items);

			List<RemoteFolderTreeItem> updatedItems = remoteFolderTreeItems
				.Where(node => node.ParentId != parentNode.Id && node.Id != parentNode.Id)
				.ToList();
			// Record copy: when the server returns no subfolders, CanLoadChildren turns false so
			// the node stops offering expansion.
			updatedItems.Add(parentNode with
			{
				ChildrenLoaded = true,
				CanLoadChildren = childItems.Count > 0
			});
			updatedItems.AddRange(childItems);
			remoteFolderTreeItems = updatedItems;

			// Makes the tree keep the loaded parent expanded and selected on the next apply.
			pendingRemoteFolderSelectionPath = parentNode.FolderPath;
		}
		finally
		{
			remoteFolderPopupBusy = false;
			remoteFolderPopupStatus = String.Empty;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Nodes are loaded on selection, not on expansion. A click while another load is running only
	/// changes the selection.
	/// </summary>
	private async Task HandleRemoteFolderSelectionChanged(TreeViewNodeEventArgs args)
	{
		if (args.NodeInfo?.DataItem is not RemoteFolderTreeItem treeItem)
			return;

		selectedRemoteFolderPath = treeItem.FolderPath;

		if (treeItem.CanLoadChildren && !treeItem.ChildrenLoaded && !remoteFolderPopupBusy)
		{
			try
			{
				await LoadRemoteFolderChildrenAsync(treeItem);
			}
			catch (Exception ex)
			{
				remoteFolderPopupErrorMessage = ex.Message.Trim();
				remoteFolderPopupErrorDetails = ex.ToString();
				await InvokeAsync(StateHasChanged);
			}
		}
	}

	/// <summary>
	/// Needs both a pending path and a rendered tree reference. The pending path is cleared before
	/// use so each request is applied only once. Expand, select and expand again all match the path
	/// case-insensitively.
	/// </summary>
	private async Task applyPendingRemoteFolderSelectionAsync()
	{
		if (pendingRemoteFolderSelectionPath is null || remoteFolderTree is null)
			return;

		string selectedPath = pendingRemoteFolderSelectionPath;
		pendingRemoteFolderSelectionPath = null;

		try
		{
			remoteFolderTree.ExpandToNode(node =>
				node.DataItem is RemoteFolderTreeItem treeItem
				&& String.Equals(treeItem.FolderPath, selectedPath, StringComparison.OrdinalIgnoreCase));
			remoteFolderTree.SelectNode(node =>
				node.DataItem is RemoteFolderTreeItem treeItem
				&& String.Equals(treeItem.FolderPath, selectedPath, StringComparison.OrdinalIgnoreCase));
			remoteFolderTree.SetNodeExpanded(node =>
				node.DataItem is RemoteFolderTreeItem treeItem
				&& String.Equals(treeItem.FolderPath, selectedPath, StringComparison.OrdinalIgnoreCase),
				true);
		}
		catch
		{
			// Die TreeView-Auswahl ist nur Komfort.
		}

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Also records a manual change under the current server's key.
	/// </summary>
	private async Task ConfirmRemoteFolderSelectionAsync()
	{
		if (String.IsNullOrWhiteSpace(selectedRemoteFolderPath))
			return;

		setServerFolder(selectedRemoteFolderPath, markManualChange: true);
		showRemoteFolderPopup = false;
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// In UI test mode, fixed fixture data replaces the network call. Otherwise a browse controller
	/// is built from the current model and address. Errors come back through controller.FailedError
	/// rather than as exceptions, and a null listing becomes an empty array.
	/// </summary>
	private async Task<RemoteFolderBrowseResult> BrowseRemoteFoldersAsync(
		string startFolder,
		bool allowRoot,
		CancellationToken cancellationToken = default)
	{
		if (TryBrowseRemoteFoldersInUiTestMode(startFolder, allowRoot, out FolderBrowseResultItem[]? uiTestItems))
		{
			return new RemoteFolderBrowseResult(uiTestItems, null);
		}

		MainHost.Instance.ApplyCulture();
		WebPublishingServer publishingServer = buildPublishingServerFromModel();
		string wwwAddress = IsProducerHosting
			? Project.SettingsGeneral.WwwAddress
			: WwwHelper.MakeRealWwwAddress(Model.WwwAddressInput.Trim());
		ConnectionFolderBrowseController controller = new(
			MainHost.Instance,
			publishingServer,
			new SimpleWwwAddressHolder(wwwAddress),
			new HybridPublishingWebRequestAbstractor());

		FolderBrowseResultItem[] items = await controller.BrowseAsync(
			startFolder,
			null,
			allowRoot,
			cancellationToken: cancellationToken).ConfigureAwait(false);

		return new RemoteFolderBrowseResult(items ?? Array.Empty<FolderBrowseResultItem>(), controller.FailedError);
	}

	/// <summary>
	/// Each row gets a fresh 32-digit GUID as its id. The display name falls back to the last path
	/// segment, then to the path itself. Rows are added depth-first, so every parent precedes its
	/// children.
	/// </summary>
	private void AddRemoteFolderItems(
		List<RemoteFolderTreeItem> target,
		string? parentId,
		System.Collections.Generic.IEnumerable<FolderBrowseResultItem> items)
	{
		foreach (FolderBrowseResultItem item in items ?? Array.Empty<FolderBrowseResultItem>())
		{
			string nodeId = Guid.NewGuid().ToString("N");
			FolderBrowseResultItem[] childItems = item.ChildItems ?? Array.Empty<FolderBrowseResultItem>();
			string folderPath = normalizeRemoteFolderPath(item.FolderPath);
			string displayName = String.IsNullOrWhiteSpace(item.FolderName)
				? getRemoteFolderDisplayName(folderPath)
				: item.FolderName.Trim();

			target.Add(new RemoteFolderTreeItem(
				nodeId,
				parentId,
				String.IsNullOrWhiteSpace(displayName) ? folderPath : displayName,
				folderPath,
				CanLoadChildren: item.HasChildFolders || childItems.Length > 0,
				ChildrenLoaded: childItems.Length > 0));

			if (childItems.Length > 0)
				AddRemoteFolderItems(target, nodeId, childItems);
		}
	}

	/// <summary>
	/// Returns true whenever the fixture is enabled, even with an empty listing. Traced through the
	/// picker, the root browse yields "/" already loaded, with "ui-test-site" expandable and
	/// "ui-test-empty" not expandable. Selecting "ui-test-site" then loads the leaves "assets" and
	/// "pages". Any other path yields nothing.
	/// </summary>
	private static bool TryBrowseRemoteFoldersInUiTestMode(
		string startFolder,
		bool allowRoot,
		[NotNullWhen(true)] out FolderBrowseResultItem[]? items)
	{
		items = null;
		if (!isRemoteFolderBrowserUiTestFixtureEnabled())
			return false;

		string normalizedStartFolder = normalizeRemoteFolderPath(startFolder);
		items = normalizedStartFolder switch
		{
			"/" => allowRoot
				? new[]
				{
					new FolderBrowseResultItem(
						"/",
						"/",
						HasChildFolders: true,
						ChildItems: new[]
						{
							new FolderBrowseResultItem("ui-test-site", "/ui-test-site", HasChildFolders: true, ChildItems: Array.Empty<FolderBrowseResultItem>()),
							new FolderBrowseResultItem("ui-test-empty", "/ui-test-empty", HasChildFolders: false, ChildItems: Array.Empty<FolderBrowseResultItem>())
						})
				}
				: new[]
				{
					new FolderBrowseResultItem(
						"ui-test-site",
						"/ui-test-site",
						HasChildFolders: true,
						ChildItems: Array.Empty<FolderBrowseResultItem>()),
					new FolderBrowseResultItem(
						"ui-test-empty",
						"/ui-test-empty",
						HasChildFolders: false,
						ChildItems: Array.Empty<FolderBrowseResultItem>())
				},
			"/ui-test-site" => new[]
			{
				new FolderBrowseResultItem(
					"assets",
					"/ui-test-site/assets",
					HasChildFolders: false,
					ChildItems: Array.Empty<FolderBrowseResultItem>()),
				new FolderBrowseResultItem(
					"pages",
					"/ui-test-site/pages",
					HasChildFolders: false,
					ChildItems: Array.Empty<FolderBrowseResultItem>())
			},
			_ => Array.Empty<FolderBrowseResultItem>()
		};
		return true;
	}

	/// <summary>
	/// Requires UI test mode plus a true value from one of three command-line keys or, failing
	/// those, the environment variable.
	/// </summary>
	private static bool isRemoteFolderBrowserUiTestFixtureEnabled()
	{
		if (!ProducerCommandLineInfo.Current.WantUiTestMode)
			return false;

		string? value = getUiTestValue(
			"uitest-publishing-remote-folder-fixture",
			"uitestpublishingremotefolderfixture",
			"ui-test-publishing-remote-folder-fixture")
			?? Environment.GetEnvironmentVariable("ZP_UI_TEST_PUBLISHING_REMOTE_FOLDER_FIXTURE");
		return isTrueSwitchValue(value);
	}

	/// <summary>
	/// Returns the first non-blank value in key order, or null.
	/// </summary>
	private static string? getUiTestValue(params string[] keys)
	{
		foreach (string key in keys)
		{
			string? value = ProducerCommandLineInfo.Current.GetValue(key, null);
			if (!String.IsNullOrWhiteSpace(value))
				return value;
		}

		return null;
	}

	/// <summary>
	/// Only "true", "1", "yes" and "on", compared through EqualsNoCase, count as on; blank or
	/// anything else is off.
	/// </summary>
	private static bool isTrueSwitchValue(string? value)
	{
		if (String.IsNullOrWhiteSpace(value))
			return false;

		return value.EqualsNoCase("true")
			|| value.EqualsNoCase("1")
			|| value.EqualsNoCase("yes")
			|| value.EqualsNoCase("on");
	}

	/// <summary>
	/// Each call bumps addressCheckVersion so older refreshes discard their results. The immediate
	/// states render at once, and the DNS refresh is fire-and-forget. The web address is checked
	/// only without producer hosting, and the server name only for the FTP family.
	/// </summary>
	private void ScheduleAddressChecks()
	{
		int version = ++addressCheckVersion;
		wwwAddressDnsState = calculateImmediateAddressState(
			Model.WwwAddressInput,
			WwwHelper.IsValidEnteredWwwAddress,
			!IsProducerHosting);
		serverNameDnsState = calculateImmediateAddressState(
			Model.ServerName,
			WwwHelper.IsValidEnteredFtpAddress,
			IsFtpFamily);
		_ = refreshAddressChecksAsync(version);
	}

	/// <summary>
	/// Unknown when the field is disabled or blank, Invalid when the format fails, otherwise
	/// Checking until DNS answers.
	/// </summary>
	private static PublishAddressEvaluationState calculateImmediateAddressState(
		string? value,
		Func<string, bool> validator,
		bool enabled)
	{
		if (!enabled || String.IsNullOrWhiteSpace(value))
			return PublishAddressEvaluationState.Unknown;

		if (!validator(value.Trim()))
			return PublishAddressEvaluationState.Invalid;

		return PublishAddressEvaluationState.Checking;
	}

	private async Task refreshAddressChecksAsync(int version)
	{
		// Debounce: several keystrokes within 350 ms leave only the last version to run the
		// lookups.
		await Task.Delay(350);

		if (version != addressCheckVersion)
			return;

		// Offline, the immediate states stay as they are, so a field can remain in Checking.
		if (!InternetConnectionChecker.IsConnectedToInternet(false))
		{
			await InvokeAsync(StateHasChanged);
			return;
		}

		string wwwAddress = Model.WwwAddressInput.Trim();
		string serverName = Model.ServerName.Trim();
		bool? wwwResolved = null;
		bool? serverResolved = null;

		if (!IsProducerHosting && !String.IsNullOrWhiteSpace(wwwAddress) && WwwHelper.IsValidEnteredWwwAddress(wwwAddress))
		{
			bool resolved = await Task.Run(() => doDnsQuery(getDomainFromUrl(wwwAddress)));
			wwwResolved = resolved;
		}

		if (IsFtpFamily && !String.IsNullOrWhiteSpace(serverName) && WwwHelper.IsValidEnteredFtpAddress(serverName))
		{
			bool resolved = await Task.Run(() => doDnsQuery(serverName));
			serverResolved = resolved;
		}

		await InvokeAsync(() =>
		{
			// Checked again because lookups may take long enough for newer input to arrive.
			if (version != addressCheckVersion)
				return;

			wwwAddressDnsState = resolveCompletedAddressState(
				wwwAddress,
				WwwHelper.IsValidEnteredWwwAddress,
				!IsProducerHosting,
				wwwResolved);
			serverNameDnsState = resolveCompletedAddressState(
				serverName,
				WwwHelper.IsValidEnteredFtpAddress,
				IsFtpFamily,
				serverResolved);

			StateHasChanged();
		});
	}

	/// <summary>
	/// Like calculateImmediateAddressState, but uses the DNS outcome: no lookup gives Unknown,
	/// success gives Valid and failure gives Invalid. The value is already trimmed by the caller.
	/// </summary>
	private static PublishAddressEvaluationState resolveCompletedAddressState(
		string value,
		Func<string, bool> validator,
		bool enabled,
		bool? dnsResolved)
	{
		if (!enabled || String.IsNullOrWhiteSpace(value))
			return PublishAddressEvaluationState.Unknown;

		if (!validator(value))
			return PublishAddressEvaluationState.Invalid;

		if (dnsResolved is null)
			return PublishAddressEvaluationState.Unknown;

		return dnsResolved.Value ? PublishAddressEvaluationState.Valid : PublishAddressEvaluationState.Invalid;
	}

	private bool doDnsQuery(string domain)
	{
		if (String.IsNullOrWhiteSpace(domain))
			return false;

		if (dnsResultCache.TryGetValue(domain, out bool cachedResult))
			return cachedResult;

		if (IPAddress.TryParse(domain, out IPAddress? address))
		{
			bool result = address.AddressFamily is AddressFamily.InterNetwork or AddressFamily.InterNetworkV6
				&& !address.Equals(IPAddress.None)
				&& !address.Equals(IPAddress.IPv6None);
			dnsResultCache[domain] = result;
			return result;
		}

		try
		{
			string asciiHost = new IdnMapping().GetAscii(domain);
			System.Net.Dns.GetHostEntry(asciiHost);
			dnsResultCache[domain] = true;
			return true;
		}
		catch
		{
			dnsResultCache[domain] = false;
			return false;
		}
	}

	private static string getDomainFromUrl(string rawUrl)
	{
		if (String.IsNullOrWhiteSpace(rawUrl))
			return rawUrl;

		string sourceUrl = rawUrl.Trim();
		if (sourceUrl.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
		{
			sourceUrl = "http://" + sourceUrl;
		}
		else if (!sourceUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
			&& !sourceUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
		{
			sourceUrl = "http://" + sourceUrl;
		}

		return new Uri(sourceUrl, UriKind.Absolute).Host;
	}

	private void setServerFolder(string value, bool markManualChange)
	{
		Model.ServerFolder = value;

		if (markManualChange)
			MarkServerFolderAsManuallyChangedForCurrentServer();
	}

	/// <summary>
	/// True if the key was recorded in this session or the project's dynamic settings hold a true
	/// value under it.
	/// </summary>
	private bool HasServerFolderBeenManuallyChangedForCurrentServer()
	{
		if (!TryGetCurrentServerFolderChangeKey(out string? key) || key is null)
			return false;

		return manuallyChangedServerFolderKeys.Contains(key)
			|| Project.SettingsDynamic[key].ToBoolean();
	}

	/// <summary>
	/// Records only in the in-memory set; does nothing when not FTP family or when the server name
	/// is blank.
	/// </summary>
	private void MarkServerFolderAsManuallyChangedForCurrentServer()
	{
		if (!TryGetCurrentServerFolderChangeKey(out string? key) || key is null)
			return;

		manuallyChangedServerFolderKeys.Add(key);
	}

	/// <summary>
	/// Keyed by server name, so a manual folder edit applies only to the server it was made for.
	/// </summary>
	private bool TryGetCurrentServerFolderChangeKey([NotNullWhen(true)] out string? key)
	{
		if (!IsFtpFamily || String.IsNullOrWhiteSpace(Model.ServerName))
		{
			key = null;
			return false;
		}

		key = getServerFolderChangeKey(Model.ServerName);
		return true;
	}

	/// <summary>
	/// Replaces the server name only if it is blank or still equals what deduceServerName gave for
	/// the previous address. A name the user typed themselves is kept.
	/// </summary>
	private void synchronizeSuggestedServerName(string? previousWwwAddress, string currentWwwAddress)
	{
		if (!IsFtpFamily)
			return;

		string formerSuggestedServerName = deduceServerName(previousWwwAddress);
		if (String.IsNullOrWhiteSpace(Model.ServerName)
			|| String.Equals(Model.ServerName.Trim(), formerSuggestedServerName, StringComparison.OrdinalIgnoreCase))
		{
			Model.ServerName = deduceServerName(currentWwwAddress);
		}
	}
}
