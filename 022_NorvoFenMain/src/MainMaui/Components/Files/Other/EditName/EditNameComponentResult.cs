/*
 * The name popup's Ok payload, carrying the name that was entered.
 */
using DevExpress.XtraTreeList.Nodes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.EditName
{
	public sealed class EditNameComponentResult
	{
		public string? Name { get; set; }
	}
}
