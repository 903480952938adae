/*
 * Holds the values the settings dialog edits and a result object that is handed back to the
 * caller. Clone copies a model through a JSON round trip. Validate is the model-level check called
 * by the dialog's validation handler.
 */
using Newtonsoft.Json;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Websites.UI.ExtendedSettings;

/// <summary>
/// A plain property bag. The dialog's tabs read it and write to it directly. The string properties
/// have no initialiser, so they stay null until something assigns them.
/// </summary>
public sealed class ExtendedWebSettingsComponentModel
{
	public bool UserCanChangeLayout { get; set; }
	public bool UseShop { get; set; }
	public bool GenerateRssFeed { get; set; }
	public bool ApacheUrlRewrite { get; set; }
	public bool MonitorProject { get; set; }

	public bool AutoLoginEnabled { get; set; }

	public string AutoLoginUser { get; set; }

	public bool IsCloudMode { get; set; } = false;

	public bool IsLockMode { get; set; } = false;

	/// <summary>
	/// Stored as an int with no range enforced here.
	/// </summary>
	public int MaxOriginalImageWidth { get; set; }
	public ImageCompressionType DefaultImageCompression { get; set; }

	public bool CleanupArticleTextsHtml { get; set; }

	public bool CompressCssFiles { get; set; } = false;

	public bool CompressJavaScriptFiles { get; set; } = false;

	public bool CompressJavaScriptInline { get; set; } = false;

	public bool CompressCssInline { get; set; } = false;

	public bool CompressHtmlFiles { get; set; } = false;

	/// <summary>
	/// Kept as a raw string, not converted to an encoding object. It is carried unchanged through
	/// Clone.
	/// </summary>
	public string RawWrittenTextFileEncoding { get; set; }

	public bool WriteTextFilesWithBomIfApplicable { get; set; } = false;
}

public static class ExtendedWebSettingsComponentModelExtensions
{
	/// <summary>
	/// Newtonsoft serialises every public property and reads them back into a new instance, which
	/// gives an independent copy. Only public properties with setters survive the round trip. Enum
	/// values such as DefaultImageCompression are written as numbers by default.
	/// </summary>
	public static ExtendedWebSettingsComponentModel Clone(this ExtendedWebSettingsComponentModel model)
	{
		var json = JsonConvert.SerializeObject(model);
		var val = JsonConvert.DeserializeObject<ExtendedWebSettingsComponentModel>(json)!;
		return val;
	}

	public static void Validate(this ExtendedWebSettingsComponentModel model)
	{
	}
}

/// <summary>
/// Returned inside ModalResult.Ok when the dialog is confirmed. The tabs receive this same instance
/// as ModalResults.
/// </summary>
public sealed class ExtendedWebSettingsComponentResult
{
	public bool WantShopActivate { get; set; }
	public bool WantShopDeactivate { get; set; }
	public bool NeedsRebuild { get; set; }
	public string NeedsRebuildReason { get; set; }
}
