/*
 * Interface for objects that update their UI; userState defaults to null.
 */
namespace NorvoFen.ExtendedControls.Core.General.UIUpdating
{
    public interface IUpdateUI
    {
        void DoUpdateUI(UpdateUIInformation information);

        void PerformUpdateUI(object userState = null);
    }
}
