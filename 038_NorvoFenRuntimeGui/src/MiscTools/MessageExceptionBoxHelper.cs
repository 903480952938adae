using System.Windows.Forms;

namespace NorvoFen.RuntimeGui.MiscTools;

/// <summary>
/// Finds a <see cref="MessageBoxException"/> inside other exceptions (inner exceptions, the
/// exceptions of an AggregateException), so that the exception handler shows its message box
/// instead of reporting a fault.
/// </summary>
public static class MessageExceptionBoxHelper
{
	public static bool IsMessageBoxPossible(Exception exception) => find(exception) != null;

	/// <summary>
	/// The values of the message box; the values given stay when there is none.
	/// </summary>
	public static void ExtractMessageBoxInfos(Exception exception, ref MessageBoxIcon icon, ref MessageBoxButtons buttons, ref string message, ref bool useApplicationMainFormForOwner)
	{
		var mbe = find(exception);
		if (mbe == null) return;

		icon = mbe.Icon;
		buttons = mbe.Buttons;
		message = mbe.Message;
	}

	private static MessageBoxException? find(Exception? exception)
	{
		while (exception != null)
		{
			if (exception is MessageBoxException mbe) return mbe;
			if (exception is AggregateException ae)
			{
				foreach (var inner in ae.InnerExceptions)
				{
					var found = find(inner);
					if (found != null) return found;
				}
				return null;
			}
			exception = exception.InnerException;
		}
		return null;
	}
}
