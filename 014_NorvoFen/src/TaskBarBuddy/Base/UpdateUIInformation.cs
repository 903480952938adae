/*
 * An immutable holder for the optional user state handed to DoUpdateUI overrides.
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
