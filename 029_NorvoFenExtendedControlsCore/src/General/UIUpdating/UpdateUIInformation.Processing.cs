namespace NorvoFen.ExtendedControls.Core.General.UIUpdating
{
    public partial class UpdateUIInformation
    {
        /// <summary>
        /// Whether this update request is still the controller's latest (asked from the request's side,
        /// as the forms' DoUpdateUI overrides ask it), so an update that a newer one overtook is skipped.
        /// </summary>
        public bool CanDoUpdateUI(UpdateUIController controller) => controller.ShouldProcess(this);
    }
}
