/*
 * Watches the current layout's base folder and raises LayoutFileWasChanged for file changes, but
 * only when developer mode is active. Initialize must run before any watching starts, because the
 * event filters read the ignore substrings it loads. CheckStartWatching replaces all existing
 * watchers with one for the new layout. Watcher events arrive on pool threads. Each event is
 * dropped while the ignore counter is above zero, when its path contains an ignore substring, or
 * when the file is locked. Otherwise the handler finds the raising watcher's entry under the list
 * lock and adds that entry's folder scope and kind to the notification.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Layout.DeveloperMode;
using NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;
using NorvoFen.Main.Layout.DeveloperMode.Helper;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBusinessLogic.Common.SiteStructure.Folders;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;

internal sealed partial class LayoutFileChangesNotificationController {
	/// <summary>
	/// Holds the active watchers with their folder scope and kind. The list is also the lock object
	/// shared by the event handlers and StopWatching.
	/// </summary>
	private readonly List<FileSystemWatcherInfo> _watchers = [];
	private NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout _layout;
	private LayoutEditorInformation _information;
	private string[] _splittedIgnoreSubStrings;

	/// <summary>
	/// The ignore substrings are read once here. If the web project is missing or not loaded, the
	/// list stays empty and no path is ignored.
	/// </summary>
	public void Initialize(LayoutEditorInformation information) {
		_information = information;
		_splittedIgnoreSubStrings = getAttributeSplittedText("developer_mode_ignore_substrings");
	}

	public void NotifyLoaded() {
	}

	/// <summary>
	/// Outside developer mode this call does nothing, so any watchers that already exist keep
	/// running.
	/// </summary>
	public void CheckStartWatching(NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout layout) {
		if (DeveloperModeSwitchController.IsDeveloperModeActive) {
			StopWatching();
			_layout = layout;
			startWatching();
		}
	}

	/// <summary>
	/// Raising is switched off on every watcher first, so no new events start. Only then are the
	/// watchers removed from the front of the list and disposed, under the lock.
	/// </summary>
	public void StopWatching() {
		_watchers.ForEach(w => {
			if (w.Watcher != null) {
				w.Watcher.EnableRaisingEvents = false;
			}
		});
		lock (_watchers) {
			while (_watchers.Count > 0) {
				FileSystemWatcherInfo lastWatcher = _watchers[0];
				_watchers.RemoveAt(0);
				lastWatcher.Watcher?.Dispose();
			}
		}
	}

	public event EventHandler<LayoutFileChangedNotifyInfoEventArgs> LayoutFileWasChanged;

	/// <summary>
	/// New watchers start with raising off and are enabled only after they are in the list. An
	/// event can therefore always find its own entry.
	/// </summary>
	private void startWatching() {
		StopWatching();
		createAndAddWatchter(_layout);
		_watchers.ForEach(w => {
			if (w.Watcher != null) {
				w.Watcher.EnableRaisingEvents = true;
			}
		});
	}

	/// <summary>
	/// With a null layout, or a base folder that does not exist, no watcher is added and nothing is
	/// watched.
	/// </summary>
	private void createAndAddWatchter(NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout layout) {
		if (layout != null) {
			var watcher = createWatcher(layout.BaseFolderPath);
			if (watcher != null) {
				addWatcher(watcher, FolderScope.Base, FolderKind.InstalledResourceFolder);
			}
		}
	}

	private void addWatcher(FileSystemWatcher watcher, FolderScope fs, FolderKind fk) {
		if (watcher == null) {
			return;
		}
		// Watchers include subdirectories, so a path that is a case-insensitive prefix of an
		// existing path, or has one as a prefix, would report duplicate events. For example, if
		// C:\L is watched, a new watcher for C:\L\css is disposed.
		if (_watchers.Any(w => w.Watcher != null && w.Watcher.Path.StartsWithNoCase(watcher.Path)) || _watchers.Any(w => watcher.Path.StartsWithNoCase(w.Watcher?.Path))) {
			// nothing to do!
			watcher.Dispose();
			return;
		}
		// Events of earlier watchers may still read the list on pool threads, so it changes only
		// under its lock.
		lock (_watchers) {
			_watchers.Add(new FileSystemWatcherInfo { Watcher = watcher, FolderScope = fs, FolderKind = fk });
		}
	}

	private FileSystemWatcher createWatcher(DirectoryInfo folderPath) {
		return createWatcher(folderPath.FullName);
	}

	private FileSystemWatcher createWatcher(string folderPath) {
		if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath)) {
			return null;
		}
		// Reports file-name, directory-name and last-write changes for every file in the folder
		// and all its subfolders.
		FileSystemWatcher watcher = new FileSystemWatcher {
			Path = folderPath,
			IncludeSubdirectories = true,
			NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite,
			Filter = "*.*"
		};
		watcher.Changed += OnChanged;
		watcher.Created += OnChanged;
		watcher.Deleted += OnChanged;
		watcher.Renamed += OnRenamed;
		LogAndTraceHelper.LogInfo("Created file system watcher for path „" + folderPath + "“.");
		return watcher;
	}

	/// <summary>
	/// Handles the Changed, Created and Deleted events.
	/// </summary>
	private void OnChanged(object source, FileSystemEventArgs e) {
		if (IgnoreFileChanges || wantIgnore(e.FullPath)) {
			return; // no debug info!
		}

		LogAndTraceHelper.LogInfo($"File „{e.Name}“ was {e.ChangeType}.");

		// A file still locked by another process is skipped, and this change is not reported.
		if (e.FullPath.IsFileLocked()) {
			return;
		}

		// The raising watcher is missing when it was already removed from the list, for example by
		// a StopWatching running at the same time; the change is then dropped.
		FileSystemWatcherInfo w;
		lock (_watchers) {
			w = _watchers.FirstOrDefault(w2 => source == w2.Watcher);
		}
		if (w == null) {
			return;
		}
		notifyChanged(new FileChangedNotifyInfo { FullPath = e.FullPath, FolderScope = w.FolderScope, FolderKind = w.FolderKind, Name = e.Name, ChangeType = e.ChangeType });
	}

	private void notifyChanged(FileChangedNotifyInfo info) {
		LayoutFileWasChanged?.Invoke(this, new LayoutFileChangedNotifyInfoEventArgs(info));
	}

	/// <summary>
	/// A rename is filtered and reported by its new path only.
	/// </summary>
	private void OnRenamed(object source, RenamedEventArgs e) {
		if (IgnoreFileChanges || wantIgnore(e.FullPath)) {
			return; // no debug info!
		}

		LogAndTraceHelper.LogInfo($"File „{e.Name}“ was {e.ChangeType}.");

		if (e.FullPath.IsFileLocked()) {
			return;
		}

		FileSystemWatcherInfo w;
		lock (_watchers) {
			w = _watchers.FirstOrDefault(w2 => source == w2.Watcher);
		}
		if (w == null) {
			return;
		}
		notifyChanged(new FileChangedNotifyInfo { FullPath = e.FullPath, FolderScope = w.FolderScope, FolderKind = w.FolderKind, Name = e.Name, ChangeType = e.ChangeType });
	}

	/// <summary>
	/// The counter makes nested ignore scopes work. After two pushes and one pop, changes are still
	/// ignored.
	/// </summary>
	private int _ignoreFileChangesCounter;
	private bool IgnoreFileChanges => _ignoreFileChangesCounter > 0;

	public void PushIgnoreFileChanges() {
		_ignoreFileChangesCounter++;
	}

	public void PopIgnoreFileChanges() {
		_ignoreFileChangesCounter--;
		// Clamped at zero, so an extra pop does not need an extra push to balance it.
		_ignoreFileChangesCounter = Math.Max(0, _ignoreFileChangesCounter);
	}

	private string[] getAttributeSplittedText(string name) {
		if (_information?.WebProject == null ||
			!_information.WebProject.IsLoaded) {
			return [];
		}

		var att = _information.WebProject.AttributeManager.GetGlobalAttribute(name, "", true, true, false);
		return splitIgnoreSubStrings(att);
	}

	// A path is ignored when it contains one of the ignore substrings (case-insensitive).
	private bool wantIgnore(string path) =>
		_splittedIgnoreSubStrings.Any(sub => path.IndexOf(sub, StringComparison.OrdinalIgnoreCase) >= 0);

	/// <summary>
	/// Splits on semicolons, trims each part and drops empty ones. For example, "  .git ;
	/// ;node_modules" gives ".git" and "node_modules".
	/// </summary>
	private static string[] splitIgnoreSubStrings(string s) {
		if (string.IsNullOrEmpty(s)) {
			return [];
		}

		var x = s.Split([';'], StringSplitOptions.RemoveEmptyEntries);
		return x.Select(sp => sp.Trim()).Where(sl => !string.IsNullOrEmpty(sl)).ToArray();
	}
}
