using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Rendering.Macros;
using Zeta.VoyagerLibrary.Core.Common.IO;
using ZetaShortPaths;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Model.Traffic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Content.Traffic;
using NorvoFen.Main.App;

namespace NorvoFen.Main.Html.Helper.ImageLinkAdjustment
{
	internal static class ImageLinkHtmlEditingAdjuster
	{
		public static string AdjustImageLinks(string content, ImageLinkAdjustmentStartStopMode startStopEditMode,
												ImageLinkAdjustmentPathMode? pathMode = null)
		{
			// Null or empty content, or content with none of the link markers, comes back
			// unchanged. For Start, a null pathMode becomes the enum's default value.
			if (string.IsNullOrEmpty(content) || !doesContainImageLinks(content))
			{
				return content;
			}

			return startStopEditMode switch
			{
				ImageLinkAdjustmentStartStopMode.Start => doAdjustImageLinksStart(content, pathMode.GetValueOrDefault()),
				ImageLinkAdjustmentStartStopMode.Stop => doAdjustImageLinksStop(content),
				_ => throw new ArgumentOutOfRangeException(nameof(startStopEditMode), startStopEditMode, null),
			};
		}

		private static bool doesContainImageLinks(string content)
		{
			// When the preview server has no GetFileUrl, the empty string is searched for. That
			// always matches, so any non-empty content is then rewritten.
			return content.Contains("oid://image")
				|| content.Contains("file://")
				|| content.Contains(MainHost.Instance.PreviewWebServer.GetFileUrl ?? string.Empty);
		}

		private static string doAdjustImageLinksStart(string content, ImageLinkAdjustmentPathMode pathMode)
		{
			var project = MainHost.Instance.Project;

			// Group 1 captures the object ID: word characters, slashes, $, German umlauts and ß,
			// dots, braces and hyphens. Links whose asset is not found stay unchanged.
			var matches = Regex.Matches(content, @"\boid://image/([\w/$ÖÄÜöäüß\.\{\}\-]+)", RegexOptions.IgnoreCase);
			foreach (Match match in matches)
			{
				var matchValues = match.GetEffectiveMatchGroups();
				var objectID = matchValues[1].Value;
				var asset = project.AssetManager.GetImageAssetByObjectID(objectID);
				if (!asset.IsNullOrEmpty())
				{
					string? replacement;
					switch (pathMode)
					{
						case ImageLinkAdjustmentPathMode.Absolute:
							{
								var path = project.SettingsGeneral.MediaWorkingCopyImagesFolder.FullName;
								path = path.Replace(@"\", "/");
								if (path.Substring(0, 2) == "//")
								{
									path = "/" + path;
								}
								else if (path.Length > 1 && path[1] == ':')
								{
									path = "/" + path;
								}
								replacement = ZspPathHelper.CombineVirtual("file://",
																		path.UrlEncode(),
																		asset.GetFileName(ImageFileVersion.Rendered).UrlEncode());
								break;
							}

						case ImageLinkAdjustmentPathMode.Relative:
							replacement = "../content/media/images/" + asset.GetFileName(ImageFileVersion.Rendered).UrlEncode();
							break;

						case ImageLinkAdjustmentPathMode.InternalServer:
							{
								var url = asset.GetFilePath(ImageFileVersion.Rendered);
								replacement = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(url);
								break;
							}

						default:
							throw new ArgumentOutOfRangeException(nameof(pathMode), pathMode, null);
					}

					// Every occurrence of this ID, plus the suffix pattern from
					// CheckAddGeneratedOidRX, is replaced at once, so a link used twice is
					// rewritten on its first match.
					var oidRxPattern = "oid://image/" + objectID.EscapeRXPattern() + RenderingObjectIDMacrosNew.CheckAddGeneratedOidRX(objectID);
					content = Regex.Replace(content, oidRxPattern, replacement ?? string.Empty, RegexOptions.IgnoreCase);
				}
			}

			return content;
		}

		private static string doAdjustImageLinksStop(string content)
		{
			var project = MainHost.Instance.Project;
			var patternsAndReplacements = getImagePathPatterns();
			// Reversing puts the preview-server patterns first and the working-copy folder
			// patterns after them; the relative ../content/media/images/ patterns are appended
			// last.
			patternsAndReplacements.Reverse();
			addImageRelativePathPatterns(patternsAndReplacements);
			foreach (var r in patternsAndReplacements)
			{
				var pattern = r.Pattern;
				var replacementPattern = r.ReplacementPattern;
				// Matches come from content as it was before this pattern's loop, so replacements
				// inside the loop do not change which matches are visited.
				var matches = Regex.Matches(content, pattern, RegexOptions.IgnoreCase);
				foreach (Match match in matches)
				{
					var matchValues = match.GetEffectiveMatchGroups();
					var fileName = matchValues[1].Value;
					var decodedFileName = PathHelper.UrlDecode(fileName);
					// Group 1 is URL-decoded and reduced to its file name, so %20 in a link finds
					// a file with a space. An unknown file aborts the whole rewrite with
					// ZpMainException.
					var asset = project.AssetManager.GetImageAssetByWorkingCopyFileName(decodedFileName.GetFileNameFromFilePath() ?? string.Empty);
					if (asset.IsNullOrEmpty())
					{
						throw new ZpMainException("Image asset with file name „" + decodedFileName + "“ was not found.");
					}
					var replacement = "oid://image/" + asset.ObjectID;

					// Preview-server patterns have no replacement pattern, so only the exact
					// matched text is replaced. The others rebuild their prefix with this file
					// name, replacing every spelling of that prefix at once. The trailing \b keeps
					// a.png from hitting a.png2.
					if (string.IsNullOrEmpty(replacementPattern))
					{
						var rx = match.Value.EscapeRXPattern() + @"\b";
						var rep = replacement.EscapeRXReplacement();
						content = Regex.Replace(content, rx, rep, RegexOptions.IgnoreCase);
					}
					else
					{
						var replaceRx = replacementPattern + fileName.EscapeRXPattern() + @"\b";
						var replaceRep = replacement.EscapeRXReplacement();
						content = Regex.Replace(content, replaceRx, replaceRep, RegexOptions.IgnoreCase);
					}
				}
			}

			return content.RemoveRandom();
		}

		private static List<PatternAndReplacement> getImagePathPatterns()
		{
			var result = new List<PatternAndReplacement>();
			var project = MainHost.Instance.Project;

			var mediaWorkingCopyImagesFolderPath = project.SettingsGeneral.MediaWorkingCopyImagesFolder.FullName;
			// The folder is normalised to backslashes with no leading or trailing separators:
			// C:\Site\Images\ becomes C:\Site\Images, and a UNC path loses its leading \\.
			mediaWorkingCopyImagesFolderPath = mediaWorkingCopyImagesFolderPath.TrimEnd(@"\/".ToCharArray());
			mediaWorkingCopyImagesFolderPath = mediaWorkingCopyImagesFolderPath.Replace("/", @"\");
			mediaWorkingCopyImagesFolderPath = mediaWorkingCopyImagesFolderPath.TrimStart('\\');

			string pathPatternBase = mediaWorkingCopyImagesFolderPath;
			pathPatternBase = pathPatternBase + @"\";
			// Each variant ends with a separator and turns the colon into [:\|], so a drive
			// written as C| matches too. The Xml variants start from the URL-encoded path.
			pathPatternBase = pathPatternBase.Replace(@"\", @"\\").EscapeRXPattern(@"\".ToCharArray());
			pathPatternBase = pathPatternBase.Replace(":", @"[:\|]");

			string pathPatternPlatformNeutral = mediaWorkingCopyImagesFolderPath;
			pathPatternPlatformNeutral = pathPatternPlatformNeutral.Replace(@"\", "/");
			pathPatternPlatformNeutral = pathPatternPlatformNeutral + "/";
			pathPatternPlatformNeutral = pathPatternPlatformNeutral.EscapeRXPattern(@"\".ToCharArray());
			pathPatternPlatformNeutral = pathPatternPlatformNeutral.Replace(":", @"[:\|]");

			string pathPatternXml = mediaWorkingCopyImagesFolderPath;
			pathPatternXml = pathPatternXml.Replace(@"\", "/");
			pathPatternXml = pathPatternXml.UrlEncode();
			pathPatternXml = pathPatternXml.Replace("/", @"\");
			pathPatternXml = pathPatternXml + @"\";
			pathPatternXml = pathPatternXml.Replace(@"\", @"\\").EscapeRXPattern(@"\".ToCharArray());
			pathPatternXml = pathPatternXml.Replace(":", @"[:\|]");

			string pathPatternPlatformNeutralXml = mediaWorkingCopyImagesFolderPath;
			pathPatternPlatformNeutralXml = pathPatternPlatformNeutralXml.Replace(@"\", "/");
			pathPatternPlatformNeutralXml = pathPatternPlatformNeutralXml.UrlEncode();
			pathPatternPlatformNeutralXml = pathPatternPlatformNeutralXml + "/";
			pathPatternPlatformNeutralXml = pathPatternPlatformNeutralXml.EscapeRXPattern(@"\".ToCharArray());
			pathPatternPlatformNeutralXml = pathPatternPlatformNeutralXml.Replace(":", @"[:\|]");

			string webRootFilePathPattern = NorvoFen.Main.AppHost.MainHost.Instance.PreviewWebServer.GetFileUrl.TrimEnd('/') + "/";
			webRootFilePathPattern = webRootFilePathPattern.EscapeRXPattern();

			string fileNamePattern = "(" + ProducerStringHelper.ValidFileNameCharactersGroup + "+)";
			string filePathPattern = "(" + ProducerStringHelper.GetValidFileNameCharactersGroup(":/") + "+)";

			result.Add(new PatternAndReplacement("(?:file://)*(?:\\\\|/)*" + pathPatternBase + fileNamePattern,
													"(?:file://)*(?:\\\\|/)*" + pathPatternBase));
			result.Add(new PatternAndReplacement("(?:file://)*(?:\\\\|/)*" + pathPatternPlatformNeutral + fileNamePattern,
													"(?:file://)*(?:\\\\|/)*" + pathPatternPlatformNeutral));
			result.Add(new PatternAndReplacement("(?:file://)*(?:\\\\|/)*" + pathPatternXml + fileNamePattern,
													"(?:file://)*(?:\\\\|/)*" + pathPatternXml));
			result.Add(new PatternAndReplacement("(?:file://)*(?:\\\\|/)*" + pathPatternPlatformNeutralXml + fileNamePattern,
													"(?:file://)*(?:\\\\|/)*" + pathPatternPlatformNeutralXml));

			result.Add(new PatternAndReplacement("(?:file://)*(?:\\\\|/)*" + webRootFilePathPattern + filePathPattern, null));
			result.Add(new PatternAndReplacement(webRootFilePathPattern + filePathPattern, null));

			return result;
		}

		private static void addImageRelativePathPatterns(ICollection<PatternAndReplacement> patterns)
		{
			string fileNamePattern = "(" + ProducerStringHelper.ValidFileNameCharactersGroup + "+)";
			// These undo the Relative path mode, in both forward-slash and backslash form.
			patterns.Add(new PatternAndReplacement(@"\.\./content/media/images/" + fileNamePattern, @"\.\./content/media/images/"));
			patterns.Add(new PatternAndReplacement(@"\.\.\\content\\media\\images\\" + fileNamePattern, @"\.\.\\content\\media\\images\\"));
		}

		private sealed class PatternAndReplacement
		{
			public PatternAndReplacement(string pattern, string? replacementPattern)
			{
				this.Pattern = pattern;
				this.ReplacementPattern = replacementPattern;
			}

			public string Pattern { get; }
			public string? ReplacementPattern { get; }
		}
	}
}
