using Blazored.Modal;
using Blazored.Modal.Services;
using System.Threading.Tasks;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned
{
	/// <summary>
	/// Provides helper methods for showing the "check orphaned file assets" wizard.
	/// </summary>
	/// <remarks>
	/// This helper encapsulates the Blazor modal invocation and uses a reference-counting guard
	/// to protect against re-entrancy while a dialog might still be open.
	/// </remarks>
	public static class CheckOrphanedFileAssetsWizardComponentHelper
	{
		/// <summary>
		/// Shows the "check orphaned file assets" wizard dialog.
		/// </summary>
		/// <remarks>
		/// - Uses a <see cref="ModalRefCountGuard"/> wrapper to avoid re-entrant / concurrent modal launches.
		/// - Displays the dialog with a custom layout (<see cref="ModalOptions"/>).
		/// </remarks>
		/// <param name="modal">The Blazored ModalService.</param>
		public static async Task ShowCheckOrphanedFileAssetsWizardComponentIntelli(this IModalService modal)
		{
			// Thin public entry point; all modal handling, including the re-entrancy guard, lives
			// in the private overload below.
			await ShowCheckOrphanedFileAssetsWizardComponent(modal);
		}

		private static async Task ShowCheckOrphanedFileAssetsWizardComponent(this IModalService modal)
		{
			// The guard wraps the whole show-and-await sequence, so the count covers the time
			// until the dialog's result arrives, not just the launch.
			await ModalRefCountGuard.GuardCallAsync<ModalResult>
				(
					async () =>
					{
						var options = new ModalOptions
						{
							UseCustomLayout = true
						};

						var parameters = new ModalParameters();

						var fullModalReference = modal.Show<CheckOrphanedFileAssetsWizardComponent>(string.Empty, parameters, options);
						// Completes only when the dialog closes, so the awaiting caller is held
						// until then.
						var result = await fullModalReference.Result;
						return result;
					}
				);
		}
	}
}
