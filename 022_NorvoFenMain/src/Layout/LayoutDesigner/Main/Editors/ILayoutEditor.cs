/*
 * Contract for a layout editor: Initialize takes layout information, the AllowMarkAsUnmodified
 * choice and a force flag; the Notify methods pass on load, layout, variant and tab-switch events.
 */
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors {

	internal interface ILayoutEditor {

		void Initialize(LayoutEditorInformation information, AllowMarkAsUnmodified allowMarkAsUnmodified, bool force);

		void Refresh();

		void NotifyLoaded(bool force);

		void NotifyLayoutChanged(LayoutEditorInformation information);

		void NotifyVariantChanged();

		void NotifyAfterSwitchTo();

		void SelectCategory(string category);

	}

}
