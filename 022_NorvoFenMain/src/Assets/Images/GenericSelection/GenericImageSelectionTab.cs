/*
 * Combinable bit flags for image selection tabs; All is 0x1 + 0x2 + 0x4 + 0x8 = 0xF, so it sets
 * every single-tab bit.
 */
using System;

namespace NorvoFen.Main.Assets.Images.GenericSelection {

	[Flags]
	public enum GenericImageSelectionTab {
		None = 0x0000,
		Computer = 0x0001,
		Online = 0x0002,
		Imported = 0x0004,
		Unsplash = 0x0008,
		All = 0x000F
	}

}
