namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm.Traversing
{
    /// <summary>
    /// Continue is the zero value, so a default instance means Continue.
    /// </summary>
    public enum ControlTraversalContinueType
    {
        Continue,
        Abort,

        /// <summary>Leaves out the control's children and goes on with its next sibling (what Abort does here).</summary>
        TraverseNextSilbling = Abort
    }
}
