using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;

namespace NorvoFen.HtmlSpider.MainConsole {
	/// <summary>
	/// Downloads a website from its start URL: every page and file of the same site that a page
	/// links to is fetched once and saved under the destination folder by its URL path; afterwards
	/// the links in the saved pages are pointed at the saved copies, so the folder works offline.
	/// </summary>
	internal sealed class WebsiteSpider {
		/// <summary>
		/// The elements and attributes whose URLs are followed.
		/// </summary>
		private static readonly (string Selector, string Attribute)[] linkAttributes = {
			("a[href]", "href"), ("area[href]", "href"), ("link[href]", "href"),
			("img[src]", "src"), ("script[src]", "src"), ("source[src]", "src"), ("iframe[src]", "src")
		};

		/// <summary>
		/// Paths that tell the CMS of a page without a generator tag.
		/// </summary>
		private static readonly (string Marker, string CmsType)[] cmsMarkers = {
			("/wp-content/", "WordPress"), ("/wp-includes/", "WordPress"),
			("/media/jui/", "Joomla"), ("/sites/default/files/", "Drupal")
		};

		private readonly ClientConnection _client;
		private readonly HtmlParser _parser = new HtmlParser();
		// Absolute URL (without fragment) to the saved file's path relative to the destination folder.
		private readonly Dictionary<string, string> _localPaths = new Dictionary<string, string>();
		private readonly List<(string RelativePath, Uri Url)> _pages = new List<(string, Uri)>();
		private int _fileCount;
		private bool _cmsTypeChecked;

		public WebsiteSpider(ClientConnection client) {
			_client = client;
		}

		public void Run(string downloadUrl, string destinationFolderPath) {
			if (!Uri.TryCreate(downloadUrl, UriKind.Absolute, out var startUrl) || !isHttp(startUrl)) {
				throw new ArgumentException($"The download URL '{downloadUrl}' is not an absolute http or https URL");
			}
			if (string.IsNullOrEmpty(destinationFolderPath)) {
				throw new ArgumentException("No destination folder given");
			}
			Directory.CreateDirectory(destinationFolderPath);

			using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) }) {
				var queue = new Queue<Uri>();
				var seen = new HashSet<string> { key(startUrl) };
				queue.Enqueue(startUrl);

				while (queue.Count > 0) {
					var url = queue.Dequeue();
					try {
						download(http, url, startUrl, destinationFolderPath, queue, seen);
					} catch (Exception ex) when (!(ex is ClientExitRequestedException)) {
						var message = $"Could not download '{url}': {ex.GetBaseException().Message}";
						// Without the start page there is no website; a broken link further on is skipped.
						if (url == startUrl) {
							throw new Exception(message, ex);
						}
						_client.Log(message);
					}
				}
			}

			foreach (var page in _pages) {
				pointLinksToLocalFiles(destinationFolderPath, page.RelativePath, page.Url);
			}

			_client.Log($"Finished: {_pages.Count} pages and {_fileCount} files in '{destinationFolderPath}'.");
		}

		private void download(HttpClient http, Uri url, Uri startUrl, string destinationFolderPath, Queue<Uri> queue, HashSet<string> seen) {
			using (var response = http.GetAsync(url).GetAwaiter().GetResult()) {
				if (!response.IsSuccessStatusCode) {
					throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}");
				}

				var finalUrl = response.RequestMessage?.RequestUri ?? url;
				var bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				var mediaType = response.Content.Headers.ContentType?.MediaType;
				var isPage = mediaType == "text/html" || mediaType == "application/xhtml+xml";

				var relativePath = localRelativePath(finalUrl, isPage);
				var filePath = Path.Combine(destinationFolderPath, relativePath.Replace('/', Path.DirectorySeparatorChar));
				Directory.CreateDirectory(Path.GetDirectoryName(filePath));
				File.WriteAllBytes(filePath, bytes);
				_localPaths[key(url)] = relativePath;
				_localPaths[key(finalUrl)] = relativePath;

				if (!isPage) {
					_fileCount++;
					_client.Log($"File {url} -> {relativePath}");
					return;
				}

				// A folder URL and its index page are saved once.
				if (!_pages.Any(p => p.RelativePath == relativePath)) {
					_pages.Add((relativePath, finalUrl));
				}
				_client.Log($"Page {url} -> {relativePath}");

				var document = _parser.ParseDocument(new MemoryStream(bytes));
				if (!_cmsTypeChecked) {
					_cmsTypeChecked = true;
					var cmsType = detectCmsType(document);
					if (!string.IsNullOrEmpty(cmsType)) {
						_client.NotifyCmsTypeDetected(cmsType);
					}
				}

				foreach (var link in links(document, finalUrl)) {
					if (isSameSite(link.Url, startUrl) && seen.Add(key(link.Url))) {
						queue.Enqueue(new Uri(key(link.Url)));
					}
				}
			}
		}

		/// <summary>
		/// Rewrites the links of a saved page that lead to saved files into relative links.
		/// </summary>
		private void pointLinksToLocalFiles(string destinationFolderPath, string pageRelativePath, Uri pageUrl) {
			var filePath = Path.Combine(destinationFolderPath, pageRelativePath.Replace('/', Path.DirectorySeparatorChar));
			var document = _parser.ParseDocument(new MemoryStream(File.ReadAllBytes(filePath)));

			var changed = false;
			foreach (var link in links(document, pageUrl)) {
				if (!_localPaths.TryGetValue(key(link.Url), out var targetRelativePath)) {
					continue;
				}

				var localLink = relativeLink(pageRelativePath, targetRelativePath) + link.Url.Fragment;
				if (link.Element.GetAttribute(link.Attribute) != localLink) {
					link.Element.SetAttribute(link.Attribute, localLink);
					changed = true;
				}
			}
			if (!changed) {
				return;
			}

			// The relative links are relative to the page itself.
			document.QuerySelector("base[href]")?.Remove();
			// Written without a byte order mark, as pages come.
			File.WriteAllBytes(filePath, encodingOf(document).GetBytes(document.ToHtml()));
		}

		private static IEnumerable<(IElement Element, string Attribute, Uri Url)> links(IDocument document, Uri pageUrl) {
			var baseHref = document.QuerySelector("base[href]")?.GetAttribute("href");
			var baseUrl = baseHref != null && Uri.TryCreate(pageUrl, baseHref.Trim(), out var b) ? b : pageUrl;

			foreach (var (selector, attribute) in linkAttributes) {
				foreach (var element in document.QuerySelectorAll(selector)) {
					var raw = element.GetAttribute(attribute)?.Trim();
					if (!string.IsNullOrEmpty(raw) && Uri.TryCreate(baseUrl, raw, out var url) && isHttp(url)) {
						yield return (element, attribute, url);
					}
				}
			}
		}

		private static string detectCmsType(IDocument document) {
			var generator = document.QuerySelectorAll("meta[name][content]")
				.FirstOrDefault(m => string.Equals(m.GetAttribute("name"), "generator", StringComparison.OrdinalIgnoreCase))
				?.GetAttribute("content")?.Trim();
			if (!string.IsNullOrEmpty(generator)) {
				return generator;
			}

			var html = document.DocumentElement.OuterHtml;
			return cmsMarkers.FirstOrDefault(m => html.IndexOf(m.Marker, StringComparison.OrdinalIgnoreCase) >= 0).CmsType;
		}

		/// <summary>
		/// The path under the destination folder: the URL's path, "index.html" for a folder, ".html"
		/// added to a page without it, and a short hash of the query before the extension.
		/// </summary>
		private static string localRelativePath(Uri url, bool isPage) {
			var segments = url.AbsolutePath.Split('/').Skip(1).Select(s => safeName(Uri.UnescapeDataString(s))).ToList();
			if (segments.Count == 0 || segments[segments.Count - 1].Length == 0) {
				segments.Add("index.html");
			}
			segments = segments.Where(s => s.Length > 0).ToList();

			var name = segments[segments.Count - 1];
			var extension = Path.GetExtension(name);
			if (isPage && !extension.Equals(".html", StringComparison.OrdinalIgnoreCase) && !extension.Equals(".htm", StringComparison.OrdinalIgnoreCase)) {
				name += ".html";
				extension = ".html";
			}
			if (url.Query.Length > 1) {
				using (var sha1 = SHA1.Create()) {
					var hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(url.Query));
					name = name.Substring(0, name.Length - extension.Length) + "_" + BitConverter.ToString(hash, 0, 4).Replace("-", "").ToLowerInvariant() + extension;
				}
			}
			segments[segments.Count - 1] = name;

			return string.Join("/", segments);
		}

		private static string safeName(string segment) {
			if (segment == "." || segment == "..") {
				return "_";
			}

			var invalid = Path.GetInvalidFileNameChars().Concat("<>:\"/\\|?*").ToArray();
			return new string(segment.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
		}

		/// <summary>
		/// The link from one saved file to another, both given relative to the destination folder.
		/// </summary>
		private static string relativeLink(string fromRelativePath, string toRelativePath) {
			var from = fromRelativePath.Split('/');
			var to = toRelativePath.Split('/');

			var common = 0;
			while (common < from.Length - 1 && common < to.Length - 1 && from[common] == to[common]) {
				common++;
			}

			var parts = Enumerable.Repeat("..", from.Length - 1 - common).Concat(to.Skip(common).Select(Uri.EscapeDataString));
			return string.Join("/", parts);
		}

		private static Encoding encodingOf(IDocument document) {
			try {
				return Encoding.GetEncoding(document.CharacterSet);
			} catch (ArgumentException) {
				return new UTF8Encoding(false);
			}
		}

		private static bool isHttp(Uri url) {
			return url.Scheme == Uri.UriSchemeHttp || url.Scheme == Uri.UriSchemeHttps;
		}

		private static bool isSameSite(Uri url, Uri startUrl) {
			return Uri.Compare(url, startUrl, UriComponents.SchemeAndServer, UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// The URL without its fragment: one page, however often it is linked.
		/// </summary>
		private static string key(Uri url) {
			return url.GetComponents(UriComponents.HttpRequestUrl, UriFormat.UriEscaped);
		}
	}
}
