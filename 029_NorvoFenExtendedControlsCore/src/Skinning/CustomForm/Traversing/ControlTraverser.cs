/*
 * Callback type that takes a ControlTraverseInfo and returns nothing.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm.Traversing
{
    public delegate void ControlTraverser(ControlTraverseInfo traverseInfo);
}
