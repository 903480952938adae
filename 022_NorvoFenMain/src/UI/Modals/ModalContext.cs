/*
 * Plain mutable counters; OpenDialogsCount is raised and lowered by the modal helpers.
 */
namespace NorvoFen.Main.UI.Modals;

public sealed class ModalContext
{
	public int OpenDialogsCount { get; set; }

	public int MainIndexLoadingPanelShowCount { get; set; }
}
