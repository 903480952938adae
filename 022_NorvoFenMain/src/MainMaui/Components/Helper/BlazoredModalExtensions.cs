using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Helper;

public static class BlazoredModalExtensions
{
	/// <summary>
	///     Gets the data of the specified type from the modal result
	/// </summary>
	/// <typeparam name="T">
	///     The type to get the data for. If the data is not of the specified type,
	///     the default value is returned
	/// </typeparam>
	/// <param name="modalResult"> The modal result</param>
	/// <returns> The data from the modal result, if it is of the specified type; otherwise the default value</returns>
	public static T? GetData<T>(this ModalResult modalResult)
	{
		// Null result or data of another type yields default(T).
		return modalResult?.Data is T data ? data : default;
	}

	/// <summary>
	/// Cancelling a modal that is already torn down throws ObjectDisposedException; that case is
	/// logged and ignored, other exceptions propagate.
	/// </summary>
	public static async Task SafeCancelAsync(this BlazoredModalInstance modal)
	{
		if (modal is null)
		{
			return;
		}

		try
		{
			await modal.CancelAsync();
		}
		catch (ObjectDisposedException ex)
		{
			LogAndTraceHelper.LogWarn(ex, "Ignoriere Fehler beim Canceln von Modal: " + ex.Message);
		}
	}

	/// <summary>
	/// Same as the overload above, passing payload as the cancellation data.
	/// </summary>
	public static async Task SafeCancelAsync<TPayload>(this BlazoredModalInstance modal, TPayload payload)
	{
		if (modal is null)
		{
			return;
		}

		try
		{
			await modal.CancelAsync(payload);
		}
		catch (ObjectDisposedException ex)
		{
			LogAndTraceHelper.LogWarn(ex, "Ignoriere Fehler beim Canceln von Modal: " + ex.Message);
		}
	}
}
