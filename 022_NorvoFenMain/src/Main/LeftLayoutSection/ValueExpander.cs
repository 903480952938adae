using System;
using System.Text.RegularExpressions;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Macros;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Main.LeftLayoutSection
{
	public static class ValueExpander
	{
		// Public API
		// =============================================

		#region ExpandImageOidsAndTheLike()

		/// <summary>
		/// Replaces image oids with the preview link url.
		/// </summary>
		public static string ExpandImageOidsAndTheLike(string text)
		{
			if (string.IsNullOrEmpty(text))
				return text;

			if (! text.Contains("oid://image/"))
				return text;

			var project = MainHost.Instance.Project;
			// Just for fast results during editing...

			foreach (Match match in Regex.Matches(text, @"\boid://image/([\w/$ÖÄÜöäüß\.\{\}\-]+)", RegexOptions.IgnoreCase))
			{
				var img = match.GetEffectiveMatchGroups()[1].Value;
				var asset = project.AssetManager.GetImageAssetByObjectID(img);
				if (asset != null)
				{
					// The preview file is preferred, with the original as fallback. When neither
					// exists, the oid stays in the text as it is.
					var path = asset.GetFilePath(ImageFileVersion1.Preview);
					if (! System.IO.File.Exists(path))
						path = asset.GetFilePath(ImageFileVersion1.Original);

					if (System.IO.File.Exists(path))
					{
						var url = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(path);

						// The ID is escaped so that dots and braces match literally, and the
						// pattern from CheckAddGeneratedOidRX for this ID is appended. Replace
						// then rewrites every occurrence at once, so a repeated ID is handled by
						// its first match.
						var expr = @"oid://image/" + img.EscapeRXPattern() + RenderingObjectIDMacrosNew.CheckAddGeneratedOidRX(img);
						text = Regex.Replace(text, expr, url, RegexOptions.IgnoreCase);
					}
				}
			}

			return text;
		}

		#endregion
	}
}
