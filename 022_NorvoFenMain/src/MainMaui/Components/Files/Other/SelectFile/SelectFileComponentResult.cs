/*
 * Carries the chosen file assets. File gives the first one, or null when Files is empty or null.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.SelectFile
{
	public sealed class SelectFileComponentResult
	{
		public WebFileAsset[] Files { get; set; } = [];

		public WebFileAsset File => Files?.Length > 0 ? Files[0] : null;
	}
}
