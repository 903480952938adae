using System;
using System.Runtime.InteropServices;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

public partial class DevExpressXtraFormBase
{
    /// <summary>An exception is on its way out of this thread (the form closes because of it): nothing is persisted then.</summary>
    protected bool IsThrowing => Marshal.GetExceptionPointers() != IntPtr.Zero;
}
