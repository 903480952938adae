/*
 * Callback given a page ID that returns a yes/no decision about inserting an omittable node.
 */
namespace NorvoFen.Main.Main.LeftPageSection {

	public delegate bool OmittableNodeInsertCheckerEvent(int pageID);

}
