using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.FromUnsplash;

/// <summary>
/// Helps you with Unsplash image selection.
/// </summary>
internal static class UnsplashImageSelectHelper
{
	/// <summary>
	/// Defaults to true when no value has been stored, so the service is allowed unless explicitly
	/// turned off.
	/// </summary>
	public static bool CanUseUnsplash => PersistanceHelper.RestoreValue("imageSelect.allowUnsplash").ToBoolean(true);
}
