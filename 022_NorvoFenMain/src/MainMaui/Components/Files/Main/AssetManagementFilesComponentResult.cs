/*
 * Empty payload that the file-management popup returns as its Ok result.
 */
using DevExpress.XtraTreeList.Nodes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.Main.MainMaui.Components.Files.Main
{
	public sealed class AssetManagementFilesComponentResult
	{
	}
}
