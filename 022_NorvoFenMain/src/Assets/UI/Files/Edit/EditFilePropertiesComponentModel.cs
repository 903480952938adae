using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

namespace NorvoFen.Main.Assets.UI.Files.Edit;

/// <summary>
/// the model for the file properties edit component.
/// </summary>
public sealed class EditFilePropertiesComponentModel
{
	/// <summary>
	/// Null when no asset with the given id was found.
	/// </summary>
	public WebFileAsset? FileAsset { get; set; }
}
