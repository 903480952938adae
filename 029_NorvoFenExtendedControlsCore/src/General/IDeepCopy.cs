/*
 * Implementers return a deep copy of themselves, typed as object.
 */
namespace NorvoFen.ExtendedControls.Core.General;


public interface IDeepCopy
{
    object CreateDeepCopy();
}
