/*
 * Converts Unsplash API photo models into tile gallery items and builds the connection settings
 * for the Unsplash REST manager. Its log output goes to the application's central logger. The
 * selection component calls GetServerInformation once per page load and TransformToTile once per
 * returned photo.
 */
using System;

using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper;
using NorvoFen.Main.Assets.UI.Images.TileGallery;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Sys;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.FromUnsplash;

/// <summary>
/// Handles Unsplash Api Transform Stuff.
/// </summary>
public static class UnsplashApiModelHelper
{
	/// <summary>
	/// Should we show UnsplashDescription In Tiles?
	/// </summary>
	public static bool ShowUnsplashDescriptionsInTiles { get; set; }
	
	/// <summary>
	/// Get Server Information. Not NULL.
	/// </summary>
	/// <returns></returns>
	public static ServerInformation GetServerInformation()
	{
		// A new instance is built each call and takes the web proxy current at that moment.
		return new ServerInformation()
		{
			Proxy = WebServiceManager.Current.WebProxy,
			LoggingSink = new MyLoggingSink()
		};
	}

	/// <summary>
	/// Transform to Tile.
	/// </summary>
	/// <param name="model"></param>
	/// <returns></returns>
	public static TileItem TransformToTile(this UnsplashPhoto model)
	{
		// The subtitle is computed only when the static flag is set; otherwise tiles carry no
		// subtitle.
		var subtitle = ShowUnsplashDescriptionsInTiles ? GetDescriptionForSubtitle(model) : null;

		// The string photo id is hashed into the int id the gallery needs, and the photo is kept
		// in Tag so that selections can be mapped back. The image URL adds parameters to the raw
		// URL's query asking for a 400-pixel-wide, quality-70 rendition.
		return new TileItem
		{
			Id = ProducerStringHelper.ComputeStableHashCode(model.Id),
			Title = model.User.Name,
			Subtitle = subtitle,
			ImageUrl = model.Urls.Raw + "&auto=format&q=70&w=400",
			Tag = model
		};
	}

	/// <summary>
	/// Falls back to the alt description when the description is blank. Trimmed text over 80
	/// characters is cut to 77 plus "...", e.g. 100 characters become 80.
	/// </summary>
	private static string? GetDescriptionForSubtitle(UnsplashPhoto model)
	{
		var candidate = model.Description;
		if (string.IsNullOrWhiteSpace(candidate))
		{
			candidate = model.AltDescription;
		}

		if (string.IsNullOrWhiteSpace(candidate))
		{
			return null;
		}

		candidate = candidate.Trim();
		return candidate.Length > 80 ? candidate.Substring(0, 77) + "..." : candidate;
	}

	/// <summary>
	/// Forwards messages to LogCentral. Info text that is null becomes empty, and warnings and
	/// errors get a marker prefix.
	/// </summary>
	internal sealed class MyLoggingSink : ISimpleLoggingSink
	{
		public void LogInfo(string message)
		{
			LogCentral.Current.LogInfo(message ?? "");
		}

		public void LogWarn(string message)
		{
			LogCentral.Current.LogWarn("⚠️ " + message);
		}

		public void LogError(string message)
		{
			LogCentral.Current.LogError("🛑 " + message);
		}
	}
}
