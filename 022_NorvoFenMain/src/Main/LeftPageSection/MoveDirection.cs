/*
 * Direction for moving an item up or down in the page section.
 */
namespace NorvoFen.Main.Main.LeftPageSection {

	public enum MoveDirection {
		Up,
		Down
	}

}
