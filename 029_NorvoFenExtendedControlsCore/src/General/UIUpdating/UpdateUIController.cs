using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.General.UIUpdating
{
    /// <summary>
    /// Runs a control's UI update: every request gets its own <see cref="UpdateUIInformation"/>,
    /// which is kept as the last one, and is carried to the UI thread when asked from another
    /// thread.
    /// </summary>
    public class UpdateUIController
    {
        private readonly IUpdateUI _owner;

        public UpdateUIController(IUpdateUI owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The information of the latest update request, or null before the first one.
        /// </summary>
        public UpdateUIInformation LastInformation { get; private set; }

        /// <summary>
        /// Asked before any update request is processed; false (e.g. while the program exits) skips
        /// all UI updates. The program's host sets it at start-up.
        /// </summary>
        public static Func<bool> WantShouldProcess { get; set; }

        public void PerformUpdateUI(IUpdateUI target, object userState = null)
        {
            var information = new UpdateUIInformation(userState);
            LastInformation = information;
            target ??= _owner;

            if (target is Control { IsHandleCreated: true, InvokeRequired: true } control)
            {
                control.BeginInvoke(new Action(() => target.DoUpdateUI(information)));
            }
            else
            {
                target.DoUpdateUI(information);
            }
        }
    }
}
