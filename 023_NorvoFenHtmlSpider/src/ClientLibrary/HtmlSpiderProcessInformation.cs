/*
 * Settings and callbacks for one run. The executable folder is used to locate the tool, while the
 * URL, log folder and destination go into the parameters file. The progress, error and
 * CMS-detection hooks are optional, and returning false from the CMS-detection hook cancels the
 * run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorvoFen.HtmlSpider.ClientLibrary {
	public sealed class HtmlSpiderProcessInformation {
		public Action<Dictionary<string, string>> ProgressAction { get; set; }
		public Action<Exception> NotifyAboutException { get; set; }
		public Func<string, Task<bool>> NotifyAboutCmsTypeDetected { get; set; }
		public string ExecutableFolderPath { get; set; } = string.Empty;
		public string DownloadUrl { get; set; } = string.Empty;
		public string LogFolderLocation { get; set; } = string.Empty;
		public string DestinationFolderPath { get; set; } = string.Empty;
	}
}
