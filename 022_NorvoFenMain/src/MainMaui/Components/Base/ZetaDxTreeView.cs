/*
 * Subclass of the DevExpress tree view that adds no members.
 */
using DevExpress.Blazor;

namespace NorvoFen.Main.MainMaui.Components.Base
{
	public sealed class ZetaDxTreeView : DxTreeView
	{
	}
}
