namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm.Traversing
{
    /// <summary>
    /// Continue is the zero value, so a default instance means Continue.
    /// </summary>
    public enum ControlTraversalContinueType
    {
        Continue,
        Abort
    }
}
