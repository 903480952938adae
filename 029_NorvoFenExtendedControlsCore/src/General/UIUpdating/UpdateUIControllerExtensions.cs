namespace NorvoFen.ExtendedControls.Core.General.UIUpdating
{
    public static class UpdateUIControllerExtensions
    {
        /// <summary>
        /// True for the latest update request only (or a call with no request information), so
        /// an update that was overtaken by a newer one is skipped.
        /// </summary>
        public static bool ShouldProcess(this UpdateUIController controller, UpdateUIInformation information)
        {
            if (UpdateUIController.WantShouldProcess?.Invoke() == false) return false;
            return information == null || controller.LastInformation == null ||
                   information.Token == controller.LastInformation.Token;
        }
    }
}
