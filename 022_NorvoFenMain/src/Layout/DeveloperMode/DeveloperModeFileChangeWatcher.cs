/*
 * Watches the project's image, font, layout and variant folders and reports each relevant file
 * change to the owning manager. Start builds one watcher per existing folder and records the scope
 * and kind it was added for. It then enables all of them. Events arrive on pool threads and are
 * filtered by the owner's pause flag, the ignore substrings and a lock check. They are then tagged
 * with the raising watcher's scope and kind and passed to NotifyChanged. The watcher list is the
 * state that Start, Shutdown and the handlers share, and changes to it and lookups in it happen
 * under its lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MoreLinq;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.DeveloperMode
{
    internal sealed partial class DeveloperModeFileChangeWatcher
    {
        /// <summary>
        /// Receives every accepted change through NotifyChanged and supplies the PauseAllWatchers
        /// flag that both handlers check first.
        /// </summary>
        private readonly DeveloperModeMainManager _owner;
        /// <summary>
        /// Project whose folder scopes, layout, variant and global attribute supply the watched
        /// folders and the ignore list.
        /// </summary>
        private readonly WebProject _project;

        /// <summary>
        /// Read once in the constructor, so later changes to the attribute only take effect for a
        /// new instance.
        /// </summary>
        private readonly string[] _splittedIgnoreSubStrings;

        /// <summary>
        /// Watchers with the scope and kind each was added for; the handlers find the raising
        /// watcher here to tag its events.
        /// </summary>
        private readonly List<FileSystemWatcherInfo> _watchers = new();
        public DeveloperModeFileChangeWatcher(DeveloperModeMainManager owner, WebProject project)
        {
            _owner = owner;
            _project = project;

            _splittedIgnoreSubStrings = getAttributeSplittedText("developer_mode_ignore_substrings");
        }

        public void Start()
        {
            // Disposes any watchers from an earlier Start, so calling Start twice does not leave
            // duplicate watchers raising events.
            Shutdown();

            // Create watched folders
            var searchContext = _project.Context.GetFolderScopeSearchContext(_project);
            var folderController = new FolderScopeController(searchContext);
            // Order matters: addWatcher drops a folder that overlaps one already added, so a
            // folder reached by two scopes is reported with the scope and kind of the first call
            // here.
            createAndAddWatchter(folderController, FolderScope.Variant, FolderKind.Images);
            createAndAddWatchter(folderController, FolderScope.Variant, FolderKind.Fonts);
            createAndAddWatchter(folderController, FolderScope.GlobalLayouts, FolderKind.Images);
            createAndAddWatchter(folderController, FolderScope.GlobalLayouts, FolderKind.Fonts);
            createAndAddWatchter(folderController, FolderScope.WorkingDirectory, FolderKind.Images);
            createAndAddWatchter(folderController, FolderScope.WorkingDirectory, FolderKind.Fonts);

            createAndAddWatchter(_project.GetLayout(false));
            createAndAddWatchter(_project.GetVariant(true));

            // Events are enabled only after every watcher is in the list, so a handler does not
            // run for a watcher that is not yet listed.
            _watchers.ForEach(w =>
            {
                var watcher = w.Watcher;
                if (watcher == null)
                    return;
                watcher.EnableRaisingEvents = true;
            });
        }

        private void createAndAddWatchter(NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout? layout)
        {
            if (layout != null)
            {
                var watcher = createWatcher(layout.BaseFolderPath);
                if (watcher != null)
                    addWatcher(watcher, FolderScope.Layout, FolderKind.Layout);
            }
        }

        private void createAndAddWatchter(LayoutVariant? variant)
        {
            if (variant != null)
            {
                var watcher = createWatcher(variant.BaseFolderPath);
                // Variant folders are tagged with the Layout scope too; only FolderKind.Variants
                // tells them apart from the layout folder.
                if (watcher != null)
                    addWatcher(watcher, FolderScope.Layout, FolderKind.Variants);
            }
        }

        private void createAndAddWatchter(FolderScopeController fsc, FolderScope fs, FolderKind fk)
        {
            // Each folder the controller returns for the scope and kind gets its own watcher; a
            // null result adds nothing.
            var folders = fsc.GetFolders(fs, fk, true);
            if (folders == null)
                return;

            folders.ForEach(f =>
            {
                var watcher = createWatcher(f);
                if (watcher != null)
                    addWatcher(watcher, fs, fk);
            });
        }

        private FileSystemWatcher? createWatcher(DirectoryInfo? folderPath)
        {
            // A null or nonexistent folder gives null, which the caller treats as nothing to
            // watch.
            if (folderPath is { Exists: true })
            {
                var result = createWatcher(folderPath.FullName);
                return result;
            }

            return null;
        }

        private void addWatcher(FileSystemWatcher watcher, FolderScope fs, FolderKind fk)
        {
            if (watcher == null)
                return;

            // Every watcher includes subdirectories, so nested folders would report the same file
            // twice; e.g. with C:\P\Layout registered, a new watcher for C:\P\Layout\Images, or
            // for the parent C:\P, is disposed and not added.
            if (_watchers.Any(w => w.Watcher?.Path.StartsWithNoCase(watcher.Path) == true)
                || _watchers.Any(w => watcher.Path.StartsWithNoCase(w.Watcher?.Path)))
            {
                watcher.Dispose();
                return;
            }

            // Events of earlier watchers may still read the list on pool threads, so it changes
            // only under its lock.
            lock (_watchers)
            {
                _watchers.Add(new FileSystemWatcherInfo
                {
                    Watcher = watcher,
                    FolderScope = fs,
                    FolderKind = fk
                });
            }
        }

        private FileSystemWatcher? createWatcher(string folderPath)
        {
            // Returns null for an empty path or a folder that does not exist at this moment.
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
                return null;

            // Create a new FileSystemWatcher and set its properties.
            var watcher = new FileSystemWatcher
            {
                Path = folderPath,
                IncludeSubdirectories = true,
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite,
                Filter = @"*.*"
            };

            // Add event handlers.
            watcher.Changed += OnChanged;
            // Created, Deleted and Changed share one handler; renames get their own because they
            // carry RenamedEventArgs.
            watcher.Created += OnChanged;
            watcher.Deleted += OnChanged;
            watcher.Renamed += OnRenamed;

            LogAndTraceHelper.LogInfo(@"Created file system watcher for path „" + folderPath + @"“.");
            return watcher;
        }

        public void Shutdown()
        {
            // Raising is switched off for every watcher before any is disposed, so fewer events
            // arrive while the list is emptied.
            _watchers.ForEach(w =>
            {
                var watcher = w.Watcher;
                if (watcher == null)
                    return;
                watcher.EnableRaisingEvents = false;
            });
            lock (_watchers)
            {
                // Removal and disposal happen under the same lock the handlers take, so a handler
                // sees its watcher either still listed or already gone.
                while (_watchers.Count > 0)
                {
                    var w = _watchers[0];
                    _watchers.RemoveAt(0);
                    w.Watcher?.Dispose();
                }
            }
        }

        // Define the event handlers.
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            // Paused or ignored paths are dropped before logging, so they leave no log entry.
            if (_owner.PauseAllWatchers || wantIgnore(e.FullPath))
                return;

            LogAndTraceHelper.LogInfo(@$"File „{e.Name}“ was {e.ChangeType}.");
            // A path that IsFileLocked reports as locked is logged but not forwarded.
            if (!e.FullPath.IsFileLocked())
            {
                // The watcher is missing when Shutdown removed it while the event was in flight;
                // the change is then dropped.
                FileSystemWatcherInfo? watcherInfo;
                lock (_watchers)
                    watcherInfo = _watchers.FirstOrDefault(w => source == w.Watcher);
                if (watcherInfo == null)
                    return;

                // The owner receives the path together with the scope and kind of the watcher that
                // raised the event.
                _owner.NotifyChanged(new FileChangedNotifyInfo
                {
                    FullPath = e.FullPath,
                    FolderScope = watcherInfo.FolderScope,
                    FolderKind = watcherInfo.FolderKind,
                    Name = e.Name,
                    ChangeType = e.ChangeType
                });
            }
        }

        private void OnRenamed(object source, RenamedEventArgs e)
        {
            if (_owner.PauseAllWatchers || wantIgnore(e.FullPath))
                return;

            LogAndTraceHelper.LogInfo(@$"File „{e.Name}“ was {e.ChangeType}.");
            // The ignore and lock checks and the forwarded values use the new path and name; the
            // old path from RenamedEventArgs is not passed on.
            if (!e.FullPath.IsFileLocked())
            {
                FileSystemWatcherInfo? watcherInfo;
                lock (_watchers)
                    watcherInfo = _watchers.FirstOrDefault(w => source == w.Watcher);
                if (watcherInfo == null)
                    return;

                _owner.NotifyChanged(new FileChangedNotifyInfo
                {
                    FullPath = e.FullPath,
                    FolderScope = watcherInfo.FolderScope,
                    FolderKind = watcherInfo.FolderKind,
                    Name = e.Name,
                    ChangeType = e.ChangeType
                });
            }
        }

        private string[] getAttributeSplittedText(string name)
        {
            // A null or unloaded project yields an empty ignore list; otherwise the global
            // attribute is read with an empty string as default.
            return !(_project?.IsLoaded == true)
                ? []
                : splitIgnoreSubStrings(_project.AttributeManager.GetGlobalAttribute(name, @""));
        }

        // A path is ignored when it contains one of the ignore substrings (case-insensitive).
        private bool wantIgnore(string path) =>
            _splittedIgnoreSubStrings.Any(sub => path.IndexOf(sub, StringComparison.OrdinalIgnoreCase) >= 0);

        private static string[] splitIgnoreSubStrings(string s)
        {
            if (string.IsNullOrEmpty(s))
                return [];

            // Example: " bin ; ;obj" splits into " bin ", " " and "obj", trimming gives "bin", ""
            // and "obj", and the blank entry is removed, leaving bin and obj.
            var splitted = s.Split(';', StringSplitOptions.RemoveEmptyEntries);
            return splitted.Select(sp => sp.Trim()).Where(sl => !string.IsNullOrEmpty(sl)).ToArray();
        }
    }
}
