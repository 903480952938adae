/*
 * Carries an optional caller state together with a new unique Guid token and the local creation
 * time of each instance.
 */
namespace NorvoFen.ExtendedControls.Core.General.UIUpdating
{
    public partial class UpdateUIInformation
    {
        public UpdateUIInformation(object userState = null)
        {
            UserState = userState;
            Token = Guid.NewGuid();
            CreatedAt = DateTime.Now;
        }

        public object UserState { get; }
        public Guid Token { get; }
        public DateTime CreatedAt { get; }
    }
}
