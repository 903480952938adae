using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.Main.Tools
{
    /// <summary>
    /// Whether a form's DoUpdateUI is to do its work now.
    /// </summary>
    public static class UpdateUIInformationExtensions
    {
        /// <summary>
        /// False while updating the UI is switched off for the whole program.
        /// </summary>
        public static bool CanDoUpdateUI() => UpdateUIController.WantShouldProcess?.Invoke() != false;

        /// <summary>
        /// False when updating is switched off, or when a newer update request of the controller
        /// has overtaken this one.
        /// </summary>
        public static bool CanDoUpdateUI(this UpdateUIInformation information, UpdateUIController controller) =>
            controller.ShouldProcess(information);
    }
}
