/*
 * Immutable wrapper for an optional state object handed to DoUpdateUI.
 */
namespace NorvoFen.TaskBarBuddy.Base
{
	public sealed class UpdateUIInformation
	{
		public UpdateUIInformation(object userState = null)
		{
			UserState = userState;
		}

		public object UserState { get; }
	}
}
