/*
 * Form model whose Name is bound to the name popup's text box.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.EditName
{
	public sealed class EditNameComponentModel
	{
		public string? Name { get; set; }
	}
}
