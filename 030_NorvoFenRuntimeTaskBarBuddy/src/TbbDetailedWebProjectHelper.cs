/*
 * Keeps the list of monitored project folders as one semicolon-separated string under the key
 * projects in TbbDetailedSettings. Each public method reads the list through AllProjectsToMonitor.
 * Changes are written back as a complete new list. Paths are passed through SetBackSlashEnd(…,
 * false) and compared without regard to case. Entries under the temp directory are dropped both on
 * read and on write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;
using NorvoFen.RuntimeBase.Collections;

namespace NorvoFen.RuntimeTaskBarBuddy
{
	public class TbbDetailedWebProjectHelper
	{
		private string _applicationTitle;
		
		public TbbDetailedWebProjectHelper(string applicationTitle)
		{
			this._applicationTitle = applicationTitle;
		}
		
		public void EnsureProjectMonitored(string projectFolderPath)
		{
			LogAndTraceHelper.LogInfo($"A. Entering EnsureProjectMonitored: '{projectFolderPath}'.");

			if (string.IsNullOrWhiteSpace(projectFolderPath)) return;

			LogAndTraceHelper.LogInfo($"B. EnsureProjectMonitored: '{projectFolderPath}'.");

			// Only folders that exist can be added. Removal has no such check, so a deleted folder
			// can still be unmonitored.
			if (!Directory.Exists(projectFolderPath))
			{
				LogAndTraceHelper.LogInfo($"B2. EnsureProjectMonitored: '{projectFolderPath}' does not exist. Exiting.");
				return;
			}
			
			LogAndTraceHelper.LogInfo($"C. EnsureProjectMonitored: '{projectFolderPath}'.");
			
			// Normalizing here makes the input match the stored form, so "C:\Web\Site\" and
			// "c:\web\site" find the same entry.
			projectFolderPath = normalize(projectFolderPath)!;
			
			string[]? projectsPaths = AllProjectsToMonitor;
			LogAndTraceHelper.LogInfo($"D. EnsureProjectMonitored: '{projectFolderPath}'. {projectsPaths?.Length} projects to monitor.");
			
			// The getter always returns an array, so the null test does not block adding. The new
			// path is appended only when no case-insensitive match exists.
			if (projectsPaths != null && projectsPaths.None(p => p.EqualsNoCase(projectFolderPath)))
			{
				LogAndTraceHelper.LogInfo($"E. EnsureProjectMonitored: Adding '{projectFolderPath}' to monitoring list.");
				List<string> list = projectsPaths.ToList();
				list.Add(projectFolderPath);
				AllProjectsToMonitor = list.ToArray();
				LogAndTraceHelper.LogInfo($"F. EnsureProjectMonitored: Added '{projectFolderPath}' to monitoring list.");
			}
			else
			{
				LogAndTraceHelper.LogInfo($"G. EnsureProjectMonitored: '{projectFolderPath}' is already in monitoring list.");
			}
		}
		
		public void EnsureProjectUnmonitored(string projectFolderPath)
		{
			if (string.IsNullOrWhiteSpace(projectFolderPath)) return;
			
			projectFolderPath = normalize(projectFolderPath)!;

			string[]? projectsPaths = AllProjectsToMonitor;
			if (projectsPaths != null && projectsPaths.Any(p => p.EqualsNoCase(projectFolderPath)))
			{
				// Also drops empty entries while rewriting, so the stored string never keeps gaps
				// from earlier data.
				IEnumerable<string> strings = projectsPaths.Where(p => !string.IsNullOrEmpty(p) && !p.EqualsNoCase(projectFolderPath));
				AllProjectsToMonitor = strings.ToArray();
			}
		}
		
		public void EnsureProjectMonitoredOrUnmonitored(string projectFolderPath, bool monitor)
		{
			if (monitor)
			{
				this.EnsureProjectMonitored(projectFolderPath);
			}
			else
			{
				this.EnsureProjectUnmonitored(projectFolderPath);
			}
		}
		
		public bool IsProjectMonitored(string projectFolderPath)
		{
			if (string.IsNullOrWhiteSpace(projectFolderPath)) return false;
			
			projectFolderPath = normalize(projectFolderPath)!;
			
			string[]? projectsPaths = AllProjectsToMonitor;
			return projectsPaths != null && projectsPaths.Any(p => p.EqualsNoCase(projectFolderPath));
		}

		private static string? normalize(string? projectFolderPath)
		{
			if (string.IsNullOrWhiteSpace(projectFolderPath)) return null;

			projectFolderPath = ZspPathHelper.SetBackSlashEnd(projectFolderPath!, false);

			return projectFolderPath;
		}

		public string[] AllProjectsToMonitor
		{
			get
			{
				TbbDetailedSettings settings = new TbbDetailedSettings(_applicationTitle);
				// An empty fallback means a missing key gives an empty list.
				string? value = settings.GetValue(@"projects", string.Empty);
				value ??= string.Empty;
				string[] paths = value.Split(';');
				
				// Example: the stored text "C:\A;;D:\B" splits into three parts. The empty middle
				// part is removed, which leaves two paths.
				return removeTemp(paths.Select(normalize).Where(p => !string.IsNullOrWhiteSpace(p))!).ToArray();
			}
			set
			{
				TbbDetailedSettings settings = new TbbDetailedSettings(_applicationTitle);
				// A null value is stored as an empty list. Temp paths are filtered before
				// normalizing, and empty results are removed before joining with ";".
				settings.SetValue(@"projects", string.Join(@";", removeTemp(value ?? Array.Empty<string>()).Select(normalize)
					.Where(p => !string.IsNullOrEmpty(p))));
			}
		}

		private static IEnumerable<string> removeTemp(IEnumerable<string> strings)
		{
			DirectoryInfo temp = ZspIOHelper.GetTempDirectory();

			// Matches the temp directory's full path as a case-insensitive prefix.
			return strings?.Where(s => !s.StartsWithNoCase(temp.FullName)) ?? Array.Empty<string>();
		}
	}
}
