/*
 * Yes/No switch passed to ILayoutEditor.Initialize about marking content unmodified.
 */
namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors {

	internal enum AllowMarkAsUnmodified {
		Yes,
		No
	}

}
